/*
 * Fans analytics events out to a fixed set of recorders. Init registers the Adjust, AppsFlyer,
 * Facebook, Dlog and local-server recorders once and initialises them in that order. Each Record
 * method then wraps the incoming LuaTable in a RecordData and hands that same instance to every
 * recorder. Custom events arrive as '='-separated strings and are parsed into key–value maps. The
 * App lifecycle methods forward straight to Lua.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Net.Sockets;
using SLua;

[SLua.CustomLuaClass]
public class EventRecordManager : CSingletonMonoBehaviour<EventRecordManager>
{
    #region Token

    #endregion

    public const int AchievedLevel = 7;

    public const string TutorialId = "8_4";

    /// <summary>
    /// The recorders Init registers; the m_isInit guard prevents duplicate registrations.
    /// </summary>
    List<EventRecorder> m_eventRecorderList = new List<EventRecorder>();

    private bool m_isInit;

    /// <summary>
    /// Nothing in this class sets this to false, so IsRecord depends only on m_isInit.
    /// </summary>
    private bool m_generalControll = true;

    /// <summary>
    /// Holds the most recent RecordData; each Record call replaces it.
    /// </summary>
    private RecordData m_tempData;

    #region Common Method
    public static EventRecordManager GetInstance()
    {
        //create cs script
        return Instance;
    }

    /// <summary>
    /// The Record methods return silently until Init has completed.
    /// </summary>
    private bool IsRecord()
    {
        return m_generalControll && m_isInit;
    }

    public void Init()
    {
        if (m_isInit)
        {
            Debug.LogError("EventRecordManager has inited!");
            return;
        }

        //Adjust
        m_eventRecorderList.Add(new EventRecorderAdjust());
        m_eventRecorderList.Add(new EventRecorderAppsFlyer());
        //公司数据统计
        m_eventRecorderList.Add(new EventRecorderFacebook());
        m_eventRecorderList.Add(new EventRecorderDlog());
        //内部数据统计
        m_eventRecorderList.Add(new EventRecordLocalSvr());

        // List order is the call order for every event. These loops have no exception handling, so
        // a recorder that throws stops the recorders after it from receiving that event.
        foreach (var item in m_eventRecorderList)
        {
            item.Init();
        }

        m_isInit = true;
    }

    /// <summary>
    /// Not gated by IsRecord. Before Init the list is empty, so this does nothing.
    /// </summary>
    public void SetUserId(string userId)
    {
        foreach (var item in m_eventRecorderList)
        {
            item.SetUserID(userId);
        }
    }
    #endregion

    #region Recorder Method
    public void RecordRecharge(LuaTable table)
    {
        if (!IsRecord())
        {
            return;
        }

        // One RecordData is shared by all recorders, so a value that one recorder pushes into it
        // is seen by the later ones.
        m_tempData = new RecordData(table);
        foreach (var item in m_eventRecorderList)
        {
            item.RecordRecharge(m_tempData);
        }
    }

    public void RecordPurchased(LuaTable table)
    {
        if (!IsRecord())
        {
            return;
        }

        m_tempData = new RecordData(table);
        foreach (var item in m_eventRecorderList)
        {
            item.RecordPurchased(m_tempData);
        }

    }

    public void RecordItemFlow(LuaTable table)
    {
        if (!IsRecord())
        {
            return;
        }
        m_tempData = new RecordData(table);
        foreach (var item in m_eventRecorderList)
        {
            item.RecordItemFlowEvent(m_tempData);
        }
    }

    public void RecordCurrencyFlow(LuaTable table)
    {
        if (!IsRecord())
        {
            return;
        }

        m_tempData = new RecordData(table);
        foreach (var item in m_eventRecorderList)
        {
            item.RecordCurrencyFlowEvent(m_tempData);
        }
    }

    public void RecordLogin(LuaTable table)
    {
        if (!IsRecord())
        {
            return;
        }

        m_tempData = new RecordData(table);
        foreach (var item in m_eventRecorderList)
        {
            item.RecordLogin(m_tempData);
        }
    }

    public void RecordCompletedRegistration(LuaTable table)
    {
        if (!IsRecord())
        {
            return;
        }

        m_tempData = new RecordData(table);
        foreach (var item in m_eventRecorderList)
        {
            item.RecordCompletedRegistration(m_tempData);
        }
    }

    public void RecordCompletedTutorial(LuaTable table)
    {
        if (!IsRecord())
        {
            return;
        }

        m_tempData = new RecordData(table);
        foreach (var item in m_eventRecorderList)
        {
            item.RecordCompletedTutorial(m_tempData);
        }
    }

    public void RecordAchievedLevel(LuaTable table)
    {
        if (!IsRecord())
        {
            return;
        }

        m_tempData = new RecordData(table);
        foreach (var item in m_eventRecorderList)
        {
            item.RecordAchievedLevel(m_tempData);
        }

    }

    public void RecordCostumEvent(string eventName, string eventValues)
    {
        // Parsing runs before the IsRecord check in the overload below, so a duplicate key makes
        // Dictionary.Add throw even while recording is off.
        var param = CSharpUtils.Split<string>(eventValues, '=');
        var paramMap = new Dictionary<string, string>();
        // A single part becomes the value under the event name itself; for example ("login", "ok")
        // gives {login: ok}.
        if (param.Count == 1)
        {
            paramMap.Add(eventName, param[0]);
        }
        else
        {
            // Parts are read as key, value pairs, and an odd trailing part is dropped because
            // Count / 2 rounds down. For example "a=b=c" gives {a: b}, and
            // "EventParam=x=EventParamValue=empty" gives {EventParam: x, EventParamValue: ""}. A
            // value containing '=' shifts every later pair.
            for (int i = 0; i < param.Count / 2; i++)
            {
                if (param[2 * i + 1] == "empty")
                    param[2 * i + 1] = string.Empty;
                paramMap.Add(param[2 * i], param[2 * i + 1]);
            }
        }
        RecordCostumEvent(eventName, paramMap);
    }

    public void RecordCostumEvent(string eventName, Dictionary<string, string> eventParams)
    {
        if (!IsRecord())
        {
            return;
        }

        foreach (var item in m_eventRecorderList)
        {

            item.RecordCostumEvent(eventName, eventParams);
        }
    }


    //只有eventId,EventParam不为空，事件 事件值，扩展参数可以为空
    public void CSRecordDLogCostumEvent(int eventId, string eventParam, string eventParamValue, string extStr1)
    {
        // Empty arguments become "empty" so the '='-joined string keeps its pair positions. For
        // example, ("", "x", "") yields "EventParam=empty=EventParamValue=x=extStr1=empty".
        eventParam = !string.IsNullOrEmpty(eventParam) ? eventParam : "empty";
        eventParamValue = !string.IsNullOrEmpty(eventParamValue) ? eventParamValue : "empty";
        extStr1 = !string.IsNullOrEmpty(extStr1) ? extStr1 : "empty";
        RecordCostumEvent(eventId.ToString(), "EventParam=" + eventParam + "=EventParamValue=" + eventParamValue + "=extStr1=" + extStr1);
    }

    /// <summary>
    /// Send Style Url 
    /// </summary>
    /// <param name="arg"></param>
    public void SendDlogUrlEvent(int type,float lastTime =-1f,int status =-1)
    {
        // With the default lastTime of -1, this is the time since startup plus one, but that case
        // is sent as an empty string below.
        float useTime = Time.realtimeSinceStartup-lastTime;

        // Only types above DlogUrlType.Default are recorded. For example, lastTime 2.5, status 200
        // and a current time of 4.0 send the type as the event name with
        // "EventParam=200=EventParamValue=1.5=extStr1=empty", and the parser turns "empty" back
        // into an empty string.
        if (type>(int)DlogUrlType.Default)
        {
            string styleRet = status.ToString();
            string usedTime = useTime.ToString();

            if (status == -1)
            {
                styleRet = string.Empty;
            }

            if (lastTime == -1f)
            {
                usedTime = string.Empty;
            }

            CSRecordDLogCostumEvent(type, styleRet, usedTime, string.Empty);
            Debug.LogFormat("**************发送记录URL访问的类型 {0} , 返回状态 {1} , 总共消耗时间 {2} ***********", ((DlogUrlType)type).ToString(), styleRet, usedTime);
        }
    }

    /// <summary>
    /// 当游戏退返回后台时
    /// </summary>
    /// <param name="arg"></param>
    public void AppOnStopMethod(string arg)
    {
        // The lifecycle forwards ignore arg and are not gated by IsRecord.
        CsharpCallLuaMgr.instance.Call("CallAppOnStop", null);
    }

    /// <summary>
    /// 游戏重启
    /// </summary>
    /// <param name="arg"></param>
    public void AppOnRestartMethod(string arg)
    {
        CsharpCallLuaMgr.instance.Call("CallAppOnRestart", null);
    }

    /// <summary>
    /// 当游戏退到后台时
    /// </summary>
    /// <param name="arg"></param>
    public void AppOnPauseMethod(string arg)
    {
        CsharpCallLuaMgr.instance.Call("CallAppOnPause", null);
    }

    #endregion
}
