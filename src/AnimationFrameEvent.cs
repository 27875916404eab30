/*
 * Adds timed callbacks to some of this object's animation clips and sends them on to sounds and
 * Lua. At Start, each clip with no events that is named Attack, Skill01, Skill02, Skill03 or Dead
 * gets two events: AnimationStart at time 0 and AnimationFinish at the clip's end, both carrying
 * the clip name. Unity calls those methods by name on this object. AnimationStart plays the hero
 * sound for that clip, and AnimationFinish passes the name to the Lua function stored by
 * SetAniFinishLuaFunc.
 */
using UnityEngine;

[SLua.CustomLuaClassAttribute]
public partial class AnimationFrameEvent : MonoBehaviour
{
    void Start()
    {
        m_Animator = GetComponent<Animator>();
        m_runtimeAnimatorController = m_Animator.runtimeAnimatorController;
        clips = m_runtimeAnimatorController.animationClips;
        for (int i = 0; i < clips.Length; i++)
        {
            // Clips with events already are skipped, so a clip that already has this pair of
            // events does not get a second pair.
            if (clips[i].events.Length == 0)
            {
                if (clips[i].name == "Attack" || clips[i].name == "Skill01" || clips[i].name == "Skill02"
                    || clips[i].name == "Skill03" || clips[i].name == "Dead")
                {
                    AnimationEvent aniEvent = new AnimationEvent();
                    // Unity finds the receiver by this exact name, so renaming AnimationFinish
                    // below silently stops the callback.
                    aniEvent.functionName = "AnimationFinish";
                    // The event fires at the clip's last moment; for a 1.5 s clip it fires at 1.5.
                    aniEvent.time = clips[i].length;
                    aniEvent.stringParameter = clips[i].name;


                    AnimationEvent aniEvent2 = new AnimationEvent();
                    aniEvent2.functionName = "AnimationStart";
                    aniEvent2.time = 0;
                    aniEvent2.stringParameter = clips[i].name;
                    clips[i].AddEvent(aniEvent);
                    clips[i].AddEvent(aniEvent2);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    ///  播放动画回调函数
    /// </summary>
    /// <param name="callback"></param>
    public void SetAniFinishLuaFunc(SLua.LuaFunction callback)
    {
        aniFinishLua = callback;
    }

    void AnimationFinish(string animationName)
    {
        // Finish events that fire before a Lua function is set are dropped.
        if (aniFinishLua != null)
            aniFinishLua.call(new object[] { animationName });
    }

    void AnimationStart(string animationName)
    {
        // Only the first matching branch runs; an unassigned audio field makes it play nothing,
        // and a clip named "Slash" is requested as "Slash.mp3".
        if (animationName == "Attack" && attackAudio)
            CSingletonMonoBehaviour<AudioMgr>.Instance.PlayHeroAudio(attackAudio.name + ".mp3");
        else if (animationName == "Skill01" && skillAudio1)
            CSingletonMonoBehaviour<AudioMgr>.Instance.PlayHeroAudio(skillAudio1.name + ".mp3");
        else if (animationName == "Skill02" && skillAudio2)
            CSingletonMonoBehaviour<AudioMgr>.Instance.PlayHeroAudio(skillAudio2.name + ".mp3");
        else if (animationName == "Skill03" && skillAudio3)
            CSingletonMonoBehaviour<AudioMgr>.Instance.PlayHeroAudio(skillAudio3.name + ".mp3");
        else if (animationName == "Dead" && deadAudio)
            CSingletonMonoBehaviour<AudioMgr>.Instance.PlayHeroAudio(deadAudio.name + ".mp3");
    }

}
