/*
 * Adds a finish callback to the animation clips named Attack, Skill, Dead1 and Dead2 that have no
 * events. A single event at the clip's end calls AnimationFinish with the clip name. That method
 * passes the name on to the Lua function stored by SetAniFinishLuaFunc, and it plays no sound.
 */
using UnityEngine;

[SLua.CustomLuaClassAttribute]
public partial class TroopFrameEvent : MonoBehaviour
{
    void Start()
    {
        m_Animator = GetComponent<Animator>();
        m_runtimeAnimatorController = m_Animator.runtimeAnimatorController;
        clips = m_runtimeAnimatorController.animationClips;
        for (int i = 0; i < clips.Length; i++)
        {
            // Clips that already have events are left alone, so a clip that has this event does
            // not get a second one.
            if (clips[i].events.Length == 0)
            {
                if (clips[i].name == "Attack" || clips[i].name == "Skill" || clips[i].name == "Dead1" || clips[i].name == "Dead2")
                {
                    AnimationEvent aniEvent = new AnimationEvent();
                    aniEvent.functionName = "AnimationFinish";
                    // The event fires at the clip's last moment; a 2 s clip reports at 2.
                    aniEvent.time = clips[i].length;
                    aniEvent.stringParameter = clips[i].name;
                    clips[i].AddEvent(aniEvent);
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
        // Finish events that fire before a callback is set are dropped.
        if (aniFinishLua != null)
            aniFinishLua.call(new object[] { animationName });
    }
}
