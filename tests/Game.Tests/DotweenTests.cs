/*
 * Each test starts a DOTween tween through LuaDoTween, either from Lua with the object's handle as
 * the global h or by calling it directly from C#. It then advances the engine by whole frames at
 * 30 a second and checks the object's transform, or the Lua globals its callbacks increment. The
 * engine is set up before each test and its loop is reset after.
 */
using System;
using DG.Tweening;
using SLua;
using UnityEngine;
using Xunit;

/// <summary>
/// The tweens the game's Lua starts through LuaDoTween, run on the engine's frames (30 a second), with Lua callbacks.
/// </summary>
public class DotweenTests : IDisposable
{
    public DotweenTests()
    {
        CSingletonMonoBehaviour<AppEngine>.Instance.InitEngine();
    }

    /// <summary>Runs Lua in the program's Lua state, with the object's handle as the global h.</summary>
    static void Lua(GameObject go, string code)
    {
        // The handle comes from the object index manager, so the Lua side reaches the object
        // through the same index the C# calls use.
        LuaSvr.mainState["h"] = Push(go);
        LuaSvr.mainState.doString(code);
    }

    public void Dispose()
    {
        EngineLoop.Reset();
    }

    static int Push(GameObject go)
    {
        return Singleton<ObjectIndexManager>.Instance.PushGameObject(go);
    }

    /// <summary>A Lua function counting its calls in the global of that name.</summary>
    static LuaFunction Counter(string name)
    {
        // The chunk returns the function itself; "x or 0" makes the first call start the count at
        // 1 when the global is still nil.
        return (LuaFunction)LuaSvr.mainState.doString("return function() " + name + " = (" + name + " or 0) + 1 end");
    }

    static int Calls(string name)
    {
        object n = LuaSvr.mainState[name];
        // Lua numbers come back as doubles, so they are converted; a global never set reads as nil
        // and counts as 0 calls.
        return n == null ? 0 : Convert.ToInt32(n);
    }

    static void Frames(int count)
    {
        EngineLoop.RunFrames(count);
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Allows for float rounding, and for frames not landing exactly on a tween's end: the
        // distance must stay under 0.01.
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void DOLocalMoveGetsThereInTimeThenCallsBackOnce()
    {
        GameObject go = new GameObject("hero");
        Lua(go, "local t = LuaDoTween.DOLocalMove(h, 30, -60, 0, 1, false, nil) LuaDoTween.MoveComponentEase(t, function() arrived = (arrived or 0) + 1 end)");

        // 15 frames is 0.5 s of the 1 s move, and the object is asserted halfway, at (15, -30).
        Frames(15);
        Near(new Vector3(15, -30, 0), go.transform.localPosition);
        // After 29 frames (just under 1 s) the callback has not run; by frame 31 it has run once,
        // and 30 more frames do not repeat it.
        Frames(14);
        Assert.Equal(0, Calls("arrived"));
        Frames(2);
        Near(new Vector3(30, -60, 0), go.transform.localPosition);
        Assert.Equal(1, Calls("arrived"));
        Frames(30);
        Assert.Equal(1, Calls("arrived"));
    }

    [Fact]
    public void SequenceWaitsTheIntervalMovesItsGroupsTogetherThenCallsBackOnceAllItsLoopsAreDone()
    {
        GameObject go = new GameObject("title");
        Lua(go, "LuaDoTween.DotweenSequence(0.5, 'DOLocalMoveX,' .. h .. ',12,1,0,DOLocalMoveY,' .. h .. ',6,1,0', 2, function() shown = (shown or 0) + 1 end)");

        // 12 frames (0.4 s) still falls inside the 0.5 s interval, so nothing has moved; at 1 s
        // both groups are half done, at (6, 3).
        Frames(12);
        Near(Vector3.zero, go.transform.localPosition);
        Frames(18);
        Near(new Vector3(6, 3, 0), go.transform.localPosition);
        Frames(30);
        Assert.Equal(0, Calls("shown"));
        Frames(45);
        Near(new Vector3(12, 6, 0), go.transform.localPosition);
        Assert.Equal(1, Calls("shown"));
        Frames(30);
        Assert.Equal(1, Calls("shown"));
    }

    [Fact]
    public void DOKillStopsTheObjectsTweenWhereItIs()
    {
        GameObject go = new GameObject("arrow");
        Lua(go, "LuaDoTween.DOLocalMoveX(h, 10, 1, false, function() hit = (hit or 0) + 1 end)");
        Frames(15);
        LuaSvr.mainState.doString("LuaDoTween.DOKill(h, false)");
        Vector3 stopped = go.transform.localPosition;
        Frames(30);

        Near(new Vector3(5, 0, 0), stopped);
        Assert.Equal(stopped, go.transform.localPosition);
        Assert.Equal(0, Calls("hit"));
    }

    [Fact]
    public void TweensWithoutAnEaseFollowOutQuad()
    {
        GameObject go = new GameObject("hero");
        LuaDoTween.DOLocalMove(Push(go), 40, 0, 0, 1f, false, null);
        Frames(15);

        // OutQuad gives 1 - (1 - 0.5)² = 0.75 at half time, and 0.75 × 40 = 30.
        Near(new Vector3(30, 0, 0), go.transform.localPosition);
    }

    [Fact]
    public void YoyoLoopsComeBackAndCallBackOnlyAfterTheLast()
    {
        GameObject go = new GameObject("button");
        LuaDoTween.DoYoyoScale(Push(go), 2, 2, 2, 0.5f, 2, Counter("bounced"));

        // Each leg takes 0.5 s. Frame 18 is 0.1 s into the way back: 2 - 0.2 × (2 - 1) = 1.8.
        Frames(18);
        Near(new Vector3(1.8f, 1.8f, 1.8f), go.transform.localScale);
        Assert.Equal(0, Calls("bounced"));
        Frames(14);
        Near(Vector3.one, go.transform.localScale);
        Assert.Equal(1, Calls("bounced"));
    }

    [Fact]
    public void TweensRunOnScaledTime()
    {
        GameObject go = new GameObject("hero");
        int index = Push(go);
        // At half speed, 30 frames give 0.5 s of tween time, so the 10-unit move stands at 5. A
        // time scale of 0 then freezes it.
        Time.timeScale = 0.5f;
        LuaDoTween.DOLocalMoveX(index, 10, 1f, false, null);
        Frames(30);
        Near(new Vector3(5, 0, 0), go.transform.localPosition);

        Time.timeScale = 0f;
        Frames(30);
        Near(new Vector3(5, 0, 0), go.transform.localPosition);
    }

    [Fact]
    public void DelayedTweenStartsFromWhereTheObjectIsWhenTheDelayEnds()
    {
        GameObject go = new GameObject("damage");
        // The 0.5 s delay is 15 frames. The position set at frame 6 still holds at frame 15; the
        // tween starts from y = 4, and at half time it stands at 4 + (10 - 4) / 2 = 7.
        LuaDoTween.DOLocalMoveY(Push(go), 10, 1f, false, null, false, 0.5f);
        Frames(6);
        go.transform.localPosition = new Vector3(0, 4, 0);
        Frames(9);
        Near(new Vector3(0, 4, 0), go.transform.localPosition);

        Frames(15);
        Near(new Vector3(0, 7, 0), go.transform.localPosition);
    }
}
