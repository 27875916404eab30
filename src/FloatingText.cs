/*
 * Stores a hidden serialized curve: value 0 at time 0, value 5 at time 3.
 */
using UnityEngine;

public class FloatingText : MonoBehaviour
{
    [SerializeField]
    [HideInInspector]
    public AnimationCurve floatingTextCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(3, 5));
}
