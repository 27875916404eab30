using UnityEngine;

/// <summary>
/// The demo's timing, spin and the two scales it swaps between while moving up and down.
/// </summary>
public partial class Transform_Demo : MonoBehaviour
{
    Transform xform;
    public float delay;
    public float duration;
    public float speed;
    public Vector3 rotate;
    public Vector3 bigScale;
    public Vector3 smallScale;
    bool moveForward;
}
