/*
 * Carries three public flags and a HasMakeChange property over a private field; Start is empty, so
 * the component acts on nothing itself.
 */
using UnityEngine;

public class IsSpecialInArab : MonoBehaviour {
    public bool ScaleDontReverse;
    public bool TextAlignForce;
    public bool PositionChange;

    private bool hasMakeChange = false;
    public bool HasMakeChange
    {
        get
        {
            return hasMakeChange;
        }
        set
        {
            hasMakeChange = value;
        }
    }
	void Start ()
    {
    }
}
