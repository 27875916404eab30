/*
 * Turns touch input into camera movement each frame. A one-finger drag orbits this transform
 * around the world origin: vertical motion pitches it about its own right axis within
 * angleRangeMin..angleRangeMax, and horizontal motion yaws it about world up. A two-finger pinch
 * moves the main camera one world unit along its forward axis per moving frame, kept between
 * minDis and maxDis from centerPos.
 */
using UnityEngine;
using DG.Tweening;

public partial class BattleSceneCameraController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                first = touch.position;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                // Any running DOTween tween on the main camera is completed at once so it does not
                // fight the drag.
                Camera.main.DOComplete();
                second = touch.position;
                Vector2 deltaDistance = second - first;

                // Each pixel of drag is 0.1 degree; at pitch 30 a 20 px upward drag gives 28, and
                // the pitch is applied only if 28 is in range.
                float xAngle = transform.localEulerAngles.x - deltaDistance.y * 0.1f;
                if (xAngle <= angleRangeMax && xAngle >= angleRangeMin)
                {
                    transform.RotateAround(Vector3.zero, transform.right, -deltaDistance.y * 0.1f);
                }
                transform.RotateAround(Vector3.zero, Vector3.up, deltaDistance.x * 0.1f);
                // The start point moves to the current point, so each frame rotates only by that
                // frame's motion.
                first = second;
            }
        }
        else if (Input.touchCount > 1)
        {
            Touch touch1 = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);

            // preDis is reset only when both fingers begin in the same frame; otherwise the last
            // stored distance is used.
            if (touch1.phase == TouchPhase.Began && Input.GetTouch(1).phase == TouchPhase.Began)
            {
                preDis = Vector2.Distance(touch1.position, touch2.position);
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                float dis = Vector2.Distance(touch1.position, touch2.position);
                float currDis = Vector3.Distance(transform.position, centerPos);
                // Fingers closing moves the camera back, and spreading moves it forward, by a
                // fixed step whatever the pinch size.
                if (dis < preDis)
                {
                    if (currDis < maxDis)
                        Camera.main.transform.Translate(Camera.main.transform.forward * -1, Space.World); ;
                }
                else
                {
                    if (currDis > minDis)
                        Camera.main.transform.Translate(Camera.main.transform.forward, Space.World);
                }

                preDis = dis;
            }
        }
    }
}
