/*
 * Replaces the plain Android login with Google Play Games authentication, then feeds the resulting
 * player id into the base HTTP account request; other calls still go to the Android activity.
 * Login and CheckGPGS share two flags: m_isAuthCalled records that the authentication callback
 * ran, and m_isTempIDCall records that CheckGPGS already sent a guest request. Whichever of the
 * two happens first suppresses the other's request. Purchases and product lists pass through to
 * Java and Lua.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;            // Message and Exception
using com.adjust.sdk;
using SLua;

[CustomLuaClass]
public class SDKInterfaceGoogle : SDKInterfaceAndroid
{
    /// <summary>
    /// Built once in the static constructor and reused by every Login call.
    /// </summary>
    static PlayGamesClientConfiguration config;
    static SDKInterfaceGoogle()
    {
        config =
    new PlayGamesClientConfiguration.Builder()
    .Build();
    }
    public SDKInterfaceGoogle()
    {
        // The base constructor has already set javaobj the same way; this assigns it again from
        // the current activity.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		using (jc)
        {
        	javaobj = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    public override void Login(LuaFunction callback)
    {
        luaFunc = callback;
        CsharpCallLuaMgr.instance.CallLuaFun("include(\"WaitingLayer\").startWait(99)");
        PlayGamesPlatform.InitializeInstance(config);
        // recommended for debugging:
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();

        try
        {
            if (PlayGamesPlatform.Instance.IsAuthenticated() == false)
            {
                // The callback arrives later. Until it does, CheckGPGS can still send a guest
                // request instead.
                Social.localUser.Authenticate((bool success) =>
                {
                    // If CheckGPGS already sent the request, a late callback returns here so that
                    // no second request goes out.
                    if(m_isTempIDCall)
                    {
                      return;
                    }
                    m_isAuthCalled = true;
                    if (success)
                    {
                        SetLoginType((int)GameConst.LoginType.Third);
                        Debug.Log("登录成功 " + Social.localUser.id);
						platformId = Social.localUser.id;
						// Underscores are stripped from the player id before it becomes
						// platformId; for example, "g_123" becomes "g123".
						platformId = platformId.Replace( "_", string.Empty);
						m_plattype = "0";
                        Debug.Log("登录成功platformId =  " + platformId); 
						EventRecordManager.GetInstance().CSRecordDLogCostumEvent((int)DlogUrlType.ClickLaunchAccount,"Type","1",string.Empty);

                    }
                    else
                    {
                        Debug.Log("登录失败,没有获得平台ID ");
                        // On failure the stored login type falls back to Default and both ids are
                        // cleared, so the request below goes out with an empty platformid and
                        // plattype.
                        SetLoginType((int)GameConst.LoginType.Default);
                        platformId = string.Empty;
                        m_plattype = string.Empty;
						EventRecordManager.GetInstance().CSRecordDLogCostumEvent((int)DlogUrlType.ClickLaunchAccount,"Type","0",string.Empty);
                    }
                    // Both outcomes send the request, so the Lua callback is reached through
                    // LoginResult either way.
                    SendLoginRequest();
                });
            }
            else
            { 
                Debug.LogError("Google登录流程错误");
                // When already authenticated, the request uses whatever platformId and m_plattype
                // are currently held, without refreshing them.
                SendLoginRequest();
            }
        }
        catch (Exception e)
        {
            Debug.LogError("登录认证报错 = " + e);
            SendLoginRequest();
        }

    }

    public override string GetUniqueIdentifier()
    {
        string id = SystemInfo.deviceUniqueIdentifier;
		if(id.Contains("00000000"))
		{
			id = SDKCall<string>("registGuestID");
		}
        return id;
    }

    /// <summary>
    /// Does nothing once the authentication callback has run. Otherwise it sets m_isTempIDCall so
    /// that a late callback returns early, sends the request with the current ids, records a
    /// tracking event and shows a toast.
    /// </summary>
    public void CheckGPGS()
    {
        if(m_isAuthCalled)
            return;
        Debug.LogError("网络问题或者没有安装google游戏");
        m_isTempIDCall = true;
        SendLoginRequest();
        AppsflyerMgr.TrackEvent("NetErrorOrDontHaveGooglePlayGameOnDevice",string.Empty);
        SDKCall("showToast",new string[]{"وربط الحساب google play game  حاليا في حالة زائر، يرجى تحميل"});
    }


    #region 兼容android，目前没有需求
    //自定义了数据登录接口
    public override void LoginCustom(string customData)
    {

    }

    public override void SwitchLogin()
    {


    }
    #endregion

    /// <summary>
    /// 是否支持登出
    /// </summary>
    public override bool Logout()
    {
        // Signs out of Play Games and reports success without consulting IsSupportLogout, which
        // returns false.
        PlayGamesPlatform.Instance.SignOut();
        return true;
    }

    /// <summary>
    /// 显示账号中心
    /// </summary>
    public override bool ShowAccountCenter()
    {
        if (IsSupportAccountCenter() == false)
        {
            return false;
        }
        SDKCall("showAccountCenter");
        return true;
    }

    /// <summary>
    /// //调用SDK退出
    /// </summary>
    public override bool SDKExit()
    {
        if (IsSupportExit() == false)
        {
            return false;
        }
        SDKCall("exit");
        return true;
    }

    /// <summary>
    /// 是否支持退出
    /// </summary>
    public override bool IsSupportExit()
    {
        return false;
    }


    /// <summary>
    /// 是否支持账号中心
    /// </summary>
    /// <returns><c>true</c> if this instance is support account center; otherwise, <c>false</c>.</returns>
    public override bool IsSupportAccountCenter()
    {
        // The account center is offered only while the Social local user is authenticated.
        return Social.localUser.authenticated;
    }

    /// <summary>
    /// 是否支持登出
    /// </summary>
    public override bool IsSupportLogout()
    {
        return false;
    }
	/// <summary>
	/// 内购接口
	/// </summary>
	/// <param name="jsonData">Purchase data.</param>
	public override void Pay(string jsonData)
	{
        
	}
	public override void Pay(string productId,int shopId,int playId,string verifyHttp)
	{
		Debug.Log("productId = "+productId+"shopId = "+shopId+"playId = "+playId+"verifyHttp = "+verifyHttp);
        // The verify URL is kept in payVerifyHttp and sent to Java in the same argument order as
        // the Android base. The call goes to javaobj directly, not through SDKCall's try/catch.
        payVerifyHttp = verifyHttp;
		javaobj.Call("purchase",productId,verifyHttp,shopId,playId);
    }

	/// <summary>
	/// 服务器将物品列表传回sdk
	/// </summary>
	/// <param name="info">Info.</param>
	public override void GetAllProductsInfoBack(string info)
	{
        Debug.Log("GetAllProductsInfoBack = " + info);
        // Product info reaches Lua only if Init registered a callback.
        if (allIAPInfoLuaFunc != null)
        {
            allIAPInfoLuaFunc.call(info);
        }
	}

	public override void PayProductCallback(string info)
	{

	}

    #region Push
    public override void RegisterForNotifications(LuaFunction luaFunc)
    {
        Debug.Log("RegisterForNotifications GCM");
        // The inherited RemoteNotificationTokenCallback later passes the push token to this stored
        // Lua function.
        pushTokenLuaFunc = luaFunc;
		javaobj.Call("registGCM", new string[]{"YOUR_GCM_SENDER_ID"});
    }
    #endregion Push

    public override string GetBundleVersion()
    {
        string jsonValue = javaobj.Call<string>("getBundleVersion");

        string[] njsonValue = System.Text.RegularExpressions.Regex.Split(jsonValue, "==", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        // The split is the same six-part "==" parse as in the Android base; any other part count
        // leaves the fields unchanged.
        if(njsonValue.Length == 6)
        {
            AppID = njsonValue[0];
            ChannelID = njsonValue[1];
            StoreLink = njsonValue[2];
            UpdLink = njsonValue[3];
            clientVer = njsonValue[4];
			checkVersion = njsonValue[5];
        }
        
        return jsonValue;
    }

}
