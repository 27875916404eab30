using UnityEngine;

/// <summary>
/// The data half of AnimationFrameEvent: the animator whose clips get the start and finish events,
/// the Lua finish callback and the hero sounds set on the prefab.
/// </summary>
public partial class AnimationFrameEvent
{
    private Animator m_Animator;
    private RuntimeAnimatorController m_runtimeAnimatorController;
    private AnimationClip[] clips;
    private SLua.LuaFunction aniFinishLua;

    public AudioClip attackAudio;
    public AudioClip skillAudio1;
    public AudioClip skillAudio2;
    public AudioClip skillAudio3;
    public AudioClip deadAudio;
}
