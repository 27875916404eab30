using UnityEngine;

/// <summary>
/// The troop's animator, its clips and the Lua function told when an animation finishes.
/// </summary>
public partial class TroopFrameEvent : MonoBehaviour
{
    Animator m_Animator;
    RuntimeAnimatorController m_runtimeAnimatorController;
    AnimationClip[] clips;
    SLua.LuaFunction aniFinishLua;
}
