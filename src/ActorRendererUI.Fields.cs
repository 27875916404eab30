using SLua;
using UnityEngine;

/// <summary>
/// The data half of ActorRendererUI: the Lua click callback, what the touch may do, and the
/// show camera's last ray and hit.
/// </summary>
public partial class ActorRendererUI
{
    private LuaFunction m_callBack;
    private bool m_isCheck;
    private bool m_enabledRotate;
    private bool m_enabledClick;
    private bool m_rayCastStart;
    private Camera showCamera;
    private Ray ray;
    private RaycastHit hitInfo;
    private float m_axisXMove;
}
