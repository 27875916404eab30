/*
 * Effect whose DestroyByOther and SetScale overrides do nothing.
 */
using UnityEngine;

public class InEffect : Effect
{
    public override void DestroyByOther()
    {
    }

    public override void SetScale(Vector3 scale)
    {
    }
}
