/*
 * An Effect that never despawns or rescales: both overrides do nothing.
 */
using UnityEngine;

public class InEffect : Effect
{
    public InEffect()
    {

    }

    public override void DestroyByOther()
    {
        
    }

    public override void SetScale( Vector3 scale )
	{

	}
}
