using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;

/// <summary>
/// The SDK layer's shared state and the platform calls each SDKInterface variant makes.
/// </summary>
public abstract partial class SDKInterface
{
    private static SDKInterface _instance;

    protected LuaFunction luaFunc;
    protected LuaFunction allIAPInfoLuaFunc;
    protected LuaFunction verifyLuaFunc;
    protected LuaFunction pushTokenLuaFunc;

    protected string platformId = string.Empty;
    protected string m_plattype = string.Empty;
    protected string m_ileadid = string.Empty;
    protected float m_lastTime;
    protected ClientAsyncHttp _httpClient;
    protected int tryLoginCount = 0;
    protected string token = string.Empty;
    protected string payVerifyHttp = string.Empty;

    // The Android activity the platform calls go to.
    protected AndroidJavaObject javaobj;

    // Google sign-in: whether it has answered, and whether the login went on without waiting for it.
    protected bool m_isAuthCalled;
    protected bool m_isTempIDCall;

    /// <summary>
    /// The player the purchases are made for.
    /// </summary>
    public int PlayId { get; set; }

    // The bundle's version fields, filled by GetBundleVersion the first time one is read.
    protected string ChannelID = string.Empty;
    protected string AppID = string.Empty;
    protected string StoreLink = string.Empty;
    protected string UpdLink = string.Empty;
    protected string checkVersion = string.Empty;
    protected string clientVer = string.Empty;

    public abstract void Init(LuaFunction allInfos, LuaFunction verify);
    public abstract void Login(LuaFunction callback);
    public abstract void LoginCustom(string customData);
    public abstract void SwitchLogin();
    public abstract bool Logout();
    public abstract bool ShowAccountCenter();
    public abstract bool SDKExit();
    public abstract bool IsSupportExit();
    public abstract bool IsSupportAccountCenter();
    public abstract bool IsSupportLogout();
    public abstract void Pay(string jsonData);
    public abstract void Pay(string productId, int shopId, int playId, string verifyHttp);
    public abstract void GetAllProductsInfoBack(string info);
    public abstract void PayProductCallback(string info);
    public abstract void RegisterForNotifications(LuaFunction luaFunc);
    public abstract void NotificationMessage(string message, int second, bool isRepeatDay);
    public abstract void CleanNotification();
    public abstract void RemoteNotificationTokenCallback(string _token);
    public abstract string GetNotifyPushToken();

    /// <summary>
    /// Fills the bundle's version fields (app id, channel, store and update links, client version, version
    /// check address) and gives them as the platform reported them.
    /// </summary>
    public abstract string GetBundleVersion();

    /// <summary>
    /// Logs in with this device's id alone, with no platform account.
    /// </summary>
    public void LoginUDID(LuaFunction callback)
    {
        CsharpCallLuaMgr.instance.CallLuaFun("include(\"WaitingLayer\").startWait(99)");
        luaFunc = callback;
        platformId = string.Empty;
        m_plattype = string.Empty;
        SendLoginRequest();
    }

    /// <summary>
    /// Logs in through the platform's sign-in (Google Play Games on Android).
    /// </summary>
    public void RequstGoogleLogin(LuaFunction callback)
    {
        Login(callback);
    }

    /// <summary>
    /// Where the orders paid for and not yet delivered are kept (UserDefault), one list a player.
    /// </summary>
    public string GetIssueKey()
    {
        return "IssueIDs" + PlayId;
    }

    /// <summary>
    /// Keeps an order's info (update) or drops it once the order was delivered.
    /// </summary>
    public void UpdateIssueIDs(string info, bool update)
    {
        List<string> issues = GetIssues();
        issues.Remove(info);
        if (update)
        {
            issues.Add(info);
        }
        UserDefault.getInstance().setStringForKey(GetIssueKey(), string.Join("\n", issues));
    }

    /// <summary>
    /// Hands every kept order to the verify callback again, so that an order paid for is still delivered.
    /// </summary>
    public void ReSendIssueOrder()
    {
        if (verifyLuaFunc == null)
        {
            return;
        }
        foreach (string info in GetIssues())
        {
            verifyLuaFunc.call(info);
        }
    }

    private List<string> GetIssues()
    {
        string kept = UserDefault.getInstance().getStringForKey(GetIssueKey(), string.Empty);
        return new List<string>(kept.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
    }
}
