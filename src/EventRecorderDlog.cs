/*
 * Sends analytics events to a Java-side DLogManager over Unity's Android bridge. Init gets the
 * Java object from the class's static instance method and initialises it with the device's unique
 * identifier. Each Record method then reads named fields from the RecordData and passes them
 * positionally to a static Java method. Custom events are reduced to three strings, EventParam,
 * EventParamValue and extStr1, before they reach CustomEventFlow.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventRecorderDlog : EventRecorder
{
    /// <summary>
    /// Stays null if the Java instance call returns null. Every event method checks it, so events
    /// are then dropped without error.
    /// </summary>
    private AndroidJavaObject m_activity;
    private AndroidJavaClass m_class;

    #region Event Init
    public override void Init()
    {
        Debug.Log("");
        // The using block disposes the AndroidJavaClass when it ends, and later calls go only
        // through m_activity.
        using (var c = m_class= new AndroidJavaClass("com.main.support.DLogManager"))
        {
            m_activity = m_class.CallStatic<AndroidJavaObject>("instance");

            if (m_activity != null)
            {
                 string uniqueIdentifier = SDKInterface.Instance.GetUniqueIdentifier();
                m_activity.CallStatic("InitDlog", uniqueIdentifier);
            }
        }
    }

    /// <summary>
    /// 注册事件 
    /// </summary>
    /// <param name="data"></param>
    public override void RecordCompletedRegistration(RecordData data)
    {
        string GameSvrId = data.GetValue<string>("GameSvrId");
        // Registration reads vUsersid, while RecordLogin reads vUserId.
        string vUsersid = data.GetValue<string>("vUsersid");
        string ZoneId = data.GetValue<string>("ZoneId");
        string extStrl = data.GetValue<string>("extStr1");
        if (m_activity != null)
        {
            m_activity.CallStatic("RegisterEvent", GameSvrId, vUsersid, ZoneId, extStrl);
        }
    }

    /// <summary>
    /// 登录事件
    /// </summary>
    /// <param name="data"></param>
    public override void RecordLogin(RecordData data)
    {
        // Only this method catches exceptions; the others let a failed read or Java call reach
        // EventRecordManager's loop.
        try
        {
            string GameSvrId = data.GetValue<string>("GameSvrId");
            string vUsersid = data.GetValue<string>("vUserId");
            string ZoneId = data.GetValue<string>("ZoneId");
            int Level = data.GetValue<int>("Level");
            // The role ID comes from the device identifier, not from the record.
            string RoleId = SDKInterface.Instance.GetUniqueIdentifier();
            string vGameUsersId = data.GetValue<string>("vGameUsersId");

            string band_flag = data.GetValue<string>("band_flag");
            int GuestFlag = data.GetValue<int>("GuestFlag");
            GlobalValue.DebugError("登录事件");
            if (m_activity != null)
            {
                // The fourteen arguments must match the Java method's parameter order. The user ID
                // fills three positions, the fifth is a literal 0, and three positions are empty
                // strings.
                m_activity.CallStatic("LoginEvent", GameSvrId, vUsersid, ZoneId, Level, 0, vUsersid, RoleId, vGameUsersId, vUsersid, string.Empty, band_flag, string.Empty, GuestFlag, string.Empty);
            }

        }
        catch (System.Exception ex)
        {
            GlobalValue.DebugError(ex.ToString());
        }
    }

    /// <summary>
    /// Not an EventRecorder hook, so EventRecordManager never calls it; callers pass the values
    /// directly.
    /// </summary>
    public void RecordLogout(string GameSvrId, string vUsersid, string ZoneId, int Level, int PlayerFriendNum, string RoleId, string extStrl)
    {
        if (m_activity != null)
        {
            m_activity.CallStatic("Logout", GameSvrId, vUsersid, ZoneId, Level, PlayerFriendNum, RoleId, extStrl);
        }
    }

    public override void RecordCurrencyFlowEvent(RecordData data)
    {
        int AfterMoney = data.GetValue<int>("AfterMoney");
        int iMoney = data.GetValue < int>("iMoney");
        int Reason = data.GetValue<int>("Reason");
        int SubReason = data.GetValue<int>("SubReason");
        int AddOrReduce = data.GetValue<int>("AddOrReduce");
        int iMoneyType = data.GetValue<int>("iMoneyType");
        int Level = data.GetValue<int>("Level");
        string extStrl = data.GetValue<string>("extStr1");

        if (m_activity != null)
        {
            // The argument order here and in ItemFlow and ItemMoneyFlow must match the Java
            // methods, because CallStatic passes arguments positionally.
            m_activity.CallStatic("CurrencyFlow", AfterMoney, iMoney, Reason, SubReason, AddOrReduce, iMoneyType, Level, extStrl);
        }
    }

    public override void RecordItemFlowEvent(RecordData data)
    {
        int iGoodsType = data.GetValue<int>("iGoodsType");
        int iGoodsId = data.GetValue<int>("iGoodsId");
        int AfterCount = data.GetValue<int>("AfterCount");
        int Count = data.GetValue<int>("Count");
        int Reason = data.GetValue<int>("Reason");
        int SubReason = data.GetValue<int>("SubReason");
        int AddOrReduce = data.GetValue<int>("AddOrReduce");
        string extStrl = data.GetValue<string>("extStr1");

        if (m_activity != null)
        {
            m_activity.CallStatic("ItemFlow", iGoodsType, iGoodsId, AfterCount, Count, Reason, SubReason, AddOrReduce, extStrl);
        }
    }

    public override void RecordPurchased(RecordData data)
    {
        int iGoodsType = data.GetValue<int>("iGoodsType");
        int iGoodsId = data.GetValue<int>("iGoodsId");
        int Count = data.GetValue < int>("Count");
        int iMoney = data.GetValue<int>("iMoney");
        int Level = data.GetValue<int>("Level");
        int iMoneyType = data.GetValue<int>("iMoneyType");
        string extStrl = data.GetValue<string>("extStr1");

        if (m_activity != null)
        {
            m_activity.CallStatic("ItemMoneyFlow", iGoodsType, iGoodsId, Count, iMoney, Level, iMoneyType, extStrl);
        }
    }

    /// <summary>
    /// 引导事件 
    /// </summary>
    /// <param name="data"></param>
    public override void RecordCompletedTutorial(RecordData data)
    {
        // The tutorial's EventId becomes the custom event name in decimal, so 12 becomes "12",
        // with an empty value and extra string.
        int eEventId = data.GetValue<int>("EventId");
        string eEventParam = data.GetValue<string>("EventParam");
        string eEventParamValue = string.Empty;
        string eExtStr1 = string.Empty;
        GlobalValue.DebugError("引导事件,EventId" + eEventId + ",EventParam" + eEventParam);
        RecordCostumEvent(eEventId.ToString(), eEventParam, eEventParamValue, eExtStr1);
    }

    /// <summary>
    /// Reached from EventRecordManager's custom events, including the strings parsed for
    /// CSRecordDLogCostumEvent and SendDlogUrlEvent.
    /// </summary>
    public override void RecordCostumEvent(string eventName, Dictionary<string, string> eventParams)
    {
           string eEventParam = string.Empty;
            string eEventParamValue = string.Empty;
            string eExtStr1 = string.Empty;
        // Keys other than these three are ignored and missing ones stay empty; for example
        // {EventParam: 200} sends "200", "" and "" after the name.
        if (eventParams.Count > 0)
        {
            if (eventParams.ContainsKey("EventParam"))
            {
                eEventParam = eventParams["EventParam"];
            }
            if (eventParams.ContainsKey("EventParamValue"))
            {
                eEventParamValue = eventParams["EventParamValue"];
            }

            if (eventParams.ContainsKey("extStr1"))
            {
                eExtStr1 = eventParams["extStr1"];
            }
        }
        RecordCostumEvent(eventName, eEventParam, eEventParamValue, eExtStr1);
    }
    
    /// <summary>
    /// eventID=引导值&&EventParam=参数1==参数2&&EventParamValue=参数1==参数2&& extStr1=参数 1 == 参数 2
    /// </summary>
    /// <param name="data"></param>
    public void RecordCostumEvent( string EventId, string EventParam, string EventParamValue, string extStrl)
    {
        if (m_activity !=null)
        {
            m_activity.CallStatic("CustomEventFlow", EventId, EventParam, EventParamValue, extStrl);
        }
    }
    #endregion

}
