using UnityEngine;

/// <summary>
/// The intro's camera paths (follow, then boss or up), the one playing, and the Lua callbacks.
/// </summary>
public partial class CameraPathController : MonoBehaviour
{
    public CameraPathAnimator followAni;
    public CameraPathAnimator bossAni;
    public CameraPathAnimator upAni;
    CameraPathAnimator curAni;
    bool isBoss;
    bool isBossStop;
    SLua.LuaFunction aniFinishLua;
    SLua.LuaFunction showIntroduce;
}
