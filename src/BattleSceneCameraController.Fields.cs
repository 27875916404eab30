using UnityEngine;

/// <summary>
/// The battle camera's touch state and its limits: the pitch range (localEulerAngles.x, 0 to 360)
/// and the distance range from centerPos that pinching keeps to.
/// </summary>
public partial class BattleSceneCameraController : MonoBehaviour
{
    // Touch position of the last drag frame, and of this one.
    Vector2 first;
    Vector2 second;
    public float angleRangeMax;
    public float angleRangeMin;
    // Finger distance of the last pinch frame.
    float preDis;
    public Vector3 centerPos;
    public float maxDis;
    public float minDis;
}
