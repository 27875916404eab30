/*
 * A lazily created, scene-persistent timing helper exposed to Lua through SLua. Lua code registers
 * per-frame callbacks under string keys, and Update calls them every frame. C# code can set one
 * delegate, which FixedUpdate calls each physics step. The remaining methods run actions as
 * coroutines after a delay, on the next frame or in a timed loop, and format seconds as minutes
 * and seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class MyTimeTool : MonoBehaviour  {

    private Action _fixedUpdateAction;

    private static MyTimeTool _instance;

    /// <summary>
    /// Keys stay in the dictionary after removal; LuaFunctionRemove only sets the value to null,
    /// and Update skips null values.
    /// </summary>
    public Dictionary<string, SLua.LuaFunction> m_luaUpdate = new Dictionary<string, LuaFunction>();

    private List<LuaFunction> m_luaUpdates = new List<LuaFunction>();

    /// <summary>
    /// On the first call this creates a GameObject named TimeTool and marks it DontDestroyOnLoad,
    /// so one instance survives scene loads.
    /// </summary>
    public static MyTimeTool GetInstance()
    {
        if (_instance == null)
        {
            var go = new GameObject("TimeTool");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<MyTimeTool>();
        }
        return _instance;
    }

    //执行Lua
    public void Update()
    {
        // Non-null callbacks are first copied into a snapshot list, so a callback that adds or
        // removes keys does not change the dictionary while it is being enumerated.
        m_luaUpdates.Clear();
        foreach (var pair in m_luaUpdate)
        {
            if (pair.Value != null)
            {
                m_luaUpdates.Add(pair.Value);
            }
        }

        foreach (var u in m_luaUpdates)
        {
            u.call();
        }
        
    }

    public void FixedUpdate()
    {
        if (FixedUpdateAction != null)
        {
            FixedUpdateAction();
        }
    }

    public void LateUpdate()
    {
       
    }

    /// <summary>
    /// Adding an existing key replaces its callback, so each key holds at most one.
    /// </summary>
    public void LuaUpdateAdd(string key, SLua.LuaFunction callback)
    {
        if (!m_luaUpdate.ContainsKey(key))
        {
            m_luaUpdate.Add(key, callback);
        }
        else
        {
            m_luaUpdate[key] = callback;
        }
    }
    public void LuaFunctionRemove( string key )
    {
        if( m_luaUpdate.ContainsKey(key))
        {
            m_luaUpdate[key] = null;
        }
    }


    public Coroutine DelayToExecute(MonoBehaviour mono,Action action,float delayTime)
    {
        // The coroutine runs on the given behaviour, so it stops if that behaviour's object is
        // disabled or destroyed.
        return mono.StartCoroutine(DelayToExecute(action,delayTime));
    }

    public IEnumerator DelayToExecute(Action action, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        if (action != null)
        {
            action.Invoke();
        }
    }

    

    public void LuaDelayToExcute(SLua.LuaFunction callBack,float delayTime)
    {
        StartCoroutine(DelayToExecute(() => { if (callBack != null) callBack.call(); }, delayTime));
    }
    
    public IEnumerator Do(Action action)
    {
        // Yielding 0 waits one frame before the action runs.
        yield return 0;
        if (action != null)
        {
            action.Invoke();
        }
    }

    public void LuaFuncDoNextFrame(LuaFunction callBack)
    {
        StartCoroutine(Do(() => { if (callBack != null) callBack.call(); }));
    }
    
    /// <summary>
    /// 协程方式循环执行，finishToDo在循环结束后调用，循环之前的延迟时间为DelayTime，循环中间定时执行的时间为LoopPerTime、循环的次数为loopAmount
    /// </summary>
    /// <param name="action"></param>
    /// <param name="LoopAmount"></param>
    /// <param name="LoopPerTime"></param>
    /// <param name="finishToDo"></param>
    /// <param name="DelayTime"></param>
    /// <returns></returns>
    public IEnumerator LoopToExecute(Action action,int LoopAmount,float LoopPerTime,Action finishToDo,float DelayTime = 0f)
    {
        // With a LoopAmount of 0 or less, the action never runs but finishToDo still does.
        // Example: a delay of 1 and 3 loops at 0.5 s run the action at about 1.5, 2.0 and 2.5 s.
        yield return new WaitForSeconds(DelayTime);
        int time = 0;
        while(time < LoopAmount)
        {
            yield return new WaitForSeconds(LoopPerTime);
            if (action != null)
            {
                action.Invoke();
            }
            time++;
        }
        if (finishToDo != null)
            finishToDo.Invoke();
    }

    public static string SecondToMinuteString(float second)
    {
        // Zero and negative inputs return 0:00. Example: 125.7 gives minute 2 and second
        // floor(5.7)=5, padded to 05, so the result is 2:05. An input of 60 gives 1:00.
        if (second <= 0)
        {
            return "0:00";
        }
        
        string minute = string.Empty;
        string sec = string.Empty;
        minute = Mathf.FloorToInt(second / 60).ToString();
        sec = Mathf.FloorToInt(second % 60).ToString();
        if (int.Parse(sec) == 0)
        {
            sec = "00";
        }else if (sec.Length == 1)
        {
            sec = "0" + sec;
        }

        return minute + ":" + sec;
    }

    /// <summary>
    /// The time the given number of frames take at the current frame time.
    /// </summary>
    public float GetTargetPoundTime(int frameCount)
    {
        // Example: 30 frames at a deltaTime of 0.02 s give 0.6 s.
        return frameCount * Time.deltaTime;
    }

    public Action FixedUpdateAction
    {
        get { return _fixedUpdateAction; }
        set { _fixedUpdateAction = value; }
    }
}
