/*
 * Plays camera path animations in sequence and reports the end to Lua. Start sets the current
 * animation to followAni at its beginning and hooks the events, so it must run before
 * SetLuaCallback, which stores the boss flag and callback and begins playback. When the follow
 * path ends, play moves to bossAni or upAni. When either of those finishes, Lua is called and the
 * touch camera controller is enabled.
 */
using UnityEngine;

#pragma warning disable 618, 649

[SLua.CustomLuaClassAttribute]
public partial class CameraPathController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        curAni = followAni;
        curAni.Seek(0);
        followAni.AnimationFinishedEvent += OnFollowAnimationFinished;
        followAni.AnimationPointReachedWithNumberEvent += OnFollowPointReachedByNumber;
        bossAni.AnimationPointReachedWithNumberEvent += OnBossPointReachedByNumber;
        upAni.AnimationFinishedEvent += OnAnimationFinished;
        bossAni.AnimationFinishedEvent += OnAnimationFinished;
    }

    /// <summary>
    /// 设置动画结束回调并开始播放镜头动画
    /// </summary>
    /// <param name="_isBoss"></param>
    /// <param name="callback"></param>
    public void SetLuaCallback(bool _isBoss, SLua.LuaFunction callback)
    {
        isBoss = _isBoss;
        aniFinishLua = callback;
        curAni.Play();
    }

    void OnFollowAnimationFinished()
    {
        curAni.Stop();
        if (isBoss)
            curAni = bossAni;
        else curAni = upAni;
        curAni.Play();
    }

    void OnBossPointReachedByNumber(int index)
    {
        if (index == 1)
        {
            // The boss path halts at point 1, sets isBossStop and asks Lua to show the
            // introduction.
            curAni.Pause();
            isBossStop = true;
            if (showIntroduce != null)
                showIntroduce.call();
        }
    }

    void OnFollowPointReachedByNumber(int index)
    {

    }

    void OnAnimationFinished()
    {
        if (aniFinishLua != null)
            aniFinishLua.call();

        // Hands control of the camera back to touch input.
        BattleSceneCameraController cameraCtrl = Camera.main.GetComponent<BattleSceneCameraController>();
        if (cameraCtrl)
            cameraCtrl.enabled = true;
    }
}
