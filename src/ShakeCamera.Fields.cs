using UnityEngine;

/// <summary>
/// The data half of ShakeCamera: the camera shaken, its rest position, the shake time left and how
/// far each frame's offset may reach.
/// </summary>
public partial class ShakeCamera
{
    public Transform camTransform;
    private Vector3 originalPos;
    public float shakeTime;
    public float shakeAmount = 0.1f;
    public bool isShakeCamera;
}
