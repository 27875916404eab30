/*
 * Runs as a lazily created singleton on a GameObject kept across scene loads. It calls Lua
 * per-frame callbacks registered by key, a C# fixed-update action, and coroutine-driven delayed,
 * next-frame and repeated calls. It also formats seconds as m:ss text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using UnityEngine;

[CustomLuaClass]
public partial class MyTimeTool : MonoBehaviour
{
	private System.Action _fixedUpdateAction;
	static MyTimeTool(){}

	/// <summary>
	/// 获取单例
	/// </summary>
	/// <returns>The instance.</returns>
	public static MyTimeTool GetInstance()
	{
		// Only the first call creates the "TimeTool" object; later calls return the same
		// component.
		if (_instance == null)
		{
			var go = new GameObject("TimeTool");
			DontDestroyOnLoad(go);
			_instance = go.AddComponent<MyTimeTool>();
		}
		return _instance;
	}
	public void Update()
	{
		//在开始之前清空上次的记录
		m_luaUpdates.Clear();
		// Callbacks run from a snapshot list rather than the dictionary. A callback that adds or
		// removes keys therefore changes only the dictionary, not the list being looped this
		// frame.
		foreach (var item in m_luaUpdate)
		{
			//在执行比较危险，需要检查是否被释放
			if (item.Value != null)
			{
				m_luaUpdates.Add(item.Value);
			}
		}

		//遍历Lua的每一帧回调
		foreach (var luaFunction in m_luaUpdates)
		{
			luaFunction.call();
		}
	}

	public System.Action FixedUpdateAction
	{
		get { return _fixedUpdateAction; }
		set { _fixedUpdateAction = value; }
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
	public void LuaUpdateAdd(string key, LuaFunction callback)
	{
		if (!m_luaUpdate.ContainsKey(key))
		{
			// Adding an existing key replaces its callback, so each key holds at most one
			// callback.
			m_luaUpdate.Add(key, callback);
		}
		else 
		{
			m_luaUpdate[key] = callback;
		}
	}

	public void LuaFunctionRemove(string key)
	{
		if (m_luaUpdate.ContainsKey(key))
		{
			// The entry is nulled rather than deleted, so Update skips it. A later LuaUpdateAdd
			// with the same key revives it.
			m_luaUpdate[key] = null;
		}
	}

	/// <summary>
	/// 延时执行 执行时间不精确，按照帧执行;
	/// </summary>
	/// <param name="delayTime">延时时间 单位 s</param>
	/// <returns></returns>
	public IEnumerator DelayToExecute(Action action,float delayTime)
	{
		// The returned IEnumerator does nothing until passed to StartCoroutine. WaitForSeconds
		// counts scaled game time and resumes on a frame, so the delay is rounded up to frame
		// boundaries.
		yield return new WaitForSeconds(delayTime);
		if (action != null)
			action();
	}
	public void LuaDelayToExcute(LuaFunction callBack, float delayTime)
	{
		StartCoroutine(DelayToExecute(()=>{
			if (callBack!=null)
				callBack.call();
		},delayTime));
	}
	/// <summary>
	/// 延后一帧执行
	/// </summary>
	/// <returns></returns>
	public IEnumerator Do(Action action)
	{
		// Yielding 0 suspends until the next frame.
		yield return 0;
		if (action != null)
			action();
	}

	public void LuaFuncDoNextFrame(LuaFunction callBack)
	{
		StartCoroutine(Do(()=>{
			if (callBack!=null)
				callBack.call();
		}));
	}
	/// <summary>
	/// 循环次数：执行方法，
	/// 结束处理，
	/// 延时时间 p0.延时执行 延时开始  ，p1.
	/// </summary>
	/// <param name="action"></param>
	/// <param name="LoopAmount"></param>
	/// <param name="LoopPerTime"></param>
	public IEnumerator LoopToExecute(Action action,int LoopAmount ,float LoopPerTime,Action finishToDo,float DelayTime = 0f)
	{
		// The first action fires after DelayTime plus one LoopPerTime. For example, with DelayTime
		// 2, LoopPerTime 1 and LoopAmount 3, the action runs at about 3, 4 and 5 seconds, and
		// finishToDo runs right after the third call. With LoopAmount 0 or less, finishToDo runs
		// just after the delay.
		yield return new WaitForSeconds(DelayTime);

		int time =0;
		while (time < LoopAmount)
		{
			yield return new WaitForSeconds(LoopPerTime);
			if (action != null)
				action();
			time ++;
		}
		if (finishToDo != null)
			finishToDo();
	}

	/// <summary>
	/// 秒字符转换成 分秒 形式
	/// </summary>
	/// <param name="second"></param>
	public static string SecondToMinuteString(float second)
	{
		// Zero or negative input gives "0:00".
		if (second <= 0)
		{
			return "0:" +"00";
		}
		string minuteString = string.Empty;
		string secodn = string.Empty;

		// Fractions are dropped. For example, 125.7 gives minute 2 and second 5, which is padded
		// to "2:05". An input of 60 gives "1:00".
		int minute = (int)(Mathf.FloorToInt(second)/60);
		minuteString = minute.ToString();
		secodn =  Mathf.FloorToInt(second%60).ToString();
		
		if (int.Parse(secodn) == 0)
		{
			secodn = "00";
		}
		//不足十取两位
		else if (secodn.Length == 1)
		{
			secodn = "0"+secodn;
		}
		return minuteString +":"+secodn;

	}
}
