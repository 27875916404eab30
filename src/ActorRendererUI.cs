/*
 * Lets a touch rotate or click an actor shown by a camera named ShowCamera. ResetRaycast turns
 * checking on and picks which gestures apply, and Update then raycasts the first touch against
 * layer 8 every frame. A touch that begins on this object's character-layer collider starts a drag
 * that rotates the model; lifting it calls the Lua callback when clicks are enabled.
 */
using SLua;
using System.Linq;
using UnityEngine;

public partial class ActorRendererUI : MonoBehaviour
{
    public void ReSetCallBack(LuaFunction callBack)
    {
        m_callBack = callBack;
    }

    public void ResetRaycast(bool isRotate, bool isClick)
    {
        m_isCheck = true;
        m_enabledRotate = isRotate;
        m_enabledClick = isClick;
    }

    public void Update()
    {
        if (m_isCheck)
        {
            CheckRayCast();
        }
    }

    public void CheckRayCast()
    {
        if (showCamera == null && m_isCheck)
        {
            showCamera = Camera.allCameras.ToList().Find(c => c.name == "ShowCamera");
           
        }

        // If no such camera exists, checking stops until ResetRaycast turns it on again.
        if (showCamera == null)
        {
            m_isCheck = false;
            return;
        }


        if (UnityEngine.Input.touches.Length == 0)
        {
            return;
        }
        ray = showCamera.ScreenPointToRay(UnityEngine.Input.touches[0].position);
        LayerMask mask = 1 << 8;

        if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, mask))
        {
            GlobalValue.DebugDrawLine(showCamera.transform.position, hitInfo.point, Color.red, 0f);
            if (UnityEngine.Input.touches[0].phase == TouchPhase.Began)
            {
                if (hitInfo.collider != null)
                {
                    if (hitInfo.collider.gameObject.layer == LayerMask.NameToLayer("character"))
                    {
                        if (hitInfo.transform == this.transform)
                        {
                            m_rayCastStart = true;
                        }
                    }
                }
            }
            if (m_rayCastStart)
            {
                if (UnityEngine.Input.touches[0].phase == TouchPhase.Ended)
                {
                    m_rayCastStart = false;

                    if (m_callBack != null && m_enabledClick)
                    {
                        m_callBack.call();
                    }
                }

                if (m_enabledRotate)
                {
                    // The horizontal pointer axis times 12 gives the degrees turned about the
                    // vertical axis, with the sign negated.
                    transform.RotateAround(transform.position, Vector3.up,
                    -Input.GetAxis("Mouse X") * 12);
                }


                // The total absolute horizontal movement builds up here across the drag.
                m_axisXMove += Mathf.Abs(Input.GetAxis("Mouse X"));
            }
        }
        else if (UnityEngine.Input.touches[0].phase == TouchPhase.Ended || UnityEngine.Input.touches[0].phase == TouchPhase.Canceled)
        {
            m_rayCastStart = false;
        }
    }
}
