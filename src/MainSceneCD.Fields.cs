using System;
using UnityEngine;

/// <summary>
/// The main city camera's state: the clamped target position, the pinch zoom range, the drag, press
/// and inertia state of the current touch, and the pan offset object with its visible range.
/// </summary>
public partial class MainSceneCD : MonoBehaviour, iScene, IEventReceiver
{
    float xPos;
    float yPos;
    float zPos;
    float ymin;
    float ymax;
    // Upper bound of the camera height before the x-dependent shift.
    const float YUp = 360;
    // Screen pixels to world units for GetPoint(Vector2).
    const float MovSpeed = 0.25f;

    CharacterController controller;

    /// <summary>
    /// Called with the object a tap hits; each handler checks the parent name and ignores objects it
    /// does not own.
    /// </summary>
    public Action<GameObject> ClickOnCallBack;

    // Field of view at start, and the range CameraChangeZoom eases back into: the pinch may
    // overshoot it by 5 degrees on each side (its hard limits are 23 and 43).
    public float defaultFieldOfView = 33f;
    public float maxFieldOfView = 38f;
    public float minFieldOfView = 28f;

    bool isMouseDrag;
    bool m_dragCheck;
    bool m_pressCheck;
    bool _scaleflag;
    // Inertia is running after a swipe.
    bool moveFalg;
    // The field of view is easing back down to maxFieldOfView, or up to minFieldOfView.
    bool upZoomFalg;
    bool downZoomFalg;
    /// <summary>
    /// Touch input moves the camera only while this is set; a tap glide clears it until it ends.
    /// </summary>
    public bool IsAllowToMove = true;

    // Finger travel of the current touch in pixels.
    float m_totalDis;
    // Inertia: starting speed (at most speedMax), speed lost per second, time since release.
    float curSpeedMax;
    public float speedMax = 2f;
    public float speedAdd = 4f;
    float timeSpeed;
    // Finger distance of the last pinch frame.
    float lastDist;
    // Pan offset per world unit the finger moves on the ground.
    public float MoveSpeed = 1f;

    // The pending long-press check of the current touch.
    Coroutine m_tempCoroutine;

    Vector2 Drag;
    Vector2 lastMousePos = Vector2.zero;
    Vector2 NewMousePos = Vector2.zero;
    // The last drag step, which the inertia continues.
    Vector3 endMoveDistance;

    /// <summary>
    /// The camera rig's offset that panning moves, kept inside the visible range (x and z).
    /// </summary>
    public GameObject ItemOffset;
    public float VisibleMinX = -40f;
    public float VisibleMaxX = 48f;
    public float VisibleMinY = -50f;
    public float VisibleMaxY = 20f;
}
