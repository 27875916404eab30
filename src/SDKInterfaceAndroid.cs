/*
 * Routes the shared SDK base to the Android activity. The constructor captures the current Unity
 * player activity, and most overrides forward to a Java method of the same name through SDKCall.
 * The login HTTP flow and stored ids come from the base class. GetBundleVersion fills the app,
 * channel, link and version fields, which the base getters fill on first read when they are empty.
 */
using System;            // Message and Exception
using UnityEngine;
using com.adjust.sdk;
using SLua;


[CustomLuaClass]
public class SDKInterfaceAndroid : SDKInterface
{
    public SDKInterfaceAndroid()
    {
        // javaobj must be set here because every SDKCall and Java-backed override below calls into
        // it.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		using (jc)
        {
        	javaobj = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    /// <summary>
    /// Any exception from the Java call is logged and swallowed, so callers get default(T): false
    /// for the capability checks and null for strings.
    /// </summary>
    public T SDKCall<T>(string method, params object[] param)
    {
        try
        {
            return javaobj.Call<T>(method, param);
        }
        catch (Exception e)
        {
            Debug.LogError (e);
        }
        return default(T);
    }

    public void SDKCall(string method, params object[] param)
    {
        try
        {
            javaobj.Call (method, param);
        }
        catch (Exception e)
        {
            Debug.LogError (e);
        }
    }
	//实时获取物品信息结果返回
	public override void Init(LuaFunction allInfos,LuaFunction verify)
	{
		allIAPInfoLuaFunc = allInfos;
        verifyLuaFunc = verify;
	}

    /// <summary>
    /// A user id already stored in UserDefault under platformId (or under the fallback key when
    /// platformId is empty) goes to Lua at once. Otherwise the base HTTP request runs, and
    /// LoginResult later calls luaFunc.
    /// </summary>
    public override void Login(LuaFunction callback)
    {
        luaFunc = callback;
        string userId = GetUserId(platformId);
        if (userId.Length > 0)
        {
            luaFunc.call(userId);
        }
        else
        {
            SendLoginRequest();
        }
    }

    /// <summary>
    /// An id containing eight zeros in a row is treated as unusable, and a guest id is requested
    /// from the Java side instead.
    /// </summary>
    public override string GetUniqueIdentifier()
    {
        string id = SystemInfo.deviceUniqueIdentifier;
        if (id.Contains("00000000"))
        {
            id = SDKCall<string>("registGuestID");
        }
        return id;
    }

    public override void LoginCustom(string customData)
    {
        SDKCall ("loginCustom", customData);
    }

    public override void SwitchLogin()
    {
		SDKCall("switchLogin");
    }

    public override bool Logout()
    {
        // This check and the matching ones in ShowAccountCenter and SDKExit skip the Java call and
        // return false when the support query says no, including when that query failed and
        // yielded false.
        if (IsSupportLogout() == false)
        {
            return false;
        }
        SDKCall("logout");
		return true;
    }

	public override bool ShowAccountCenter()
    {
        if (IsSupportAccountCenter() == false)
        {
            return false;
        }
		SDKCall("showAccountCenter");
		return true;
    }

	public override bool SDKExit()
    {
        if (IsSupportExit() == false)
        {
            return false;
        }
		SDKCall("exit");
		return true;
    }

	public override bool IsSupportExit()
    {
        return SDKCall<bool> ("isSupportExit");
    }

	/// <summary>
	/// 是否支持账号中心
	/// </summary>
	/// <returns><c>true</c> if this instance is support account center; otherwise, <c>false</c>.</returns>
	public override bool IsSupportAccountCenter()
    {
        return SDKCall<bool> ("isSupportAccountCenter");
    }

	public override bool IsSupportLogout()
    {
        return SDKCall<bool> ("isSupportLogout");
    }

	/// <summary>
	/// 内购接口
	/// </summary>
	/// <param name="jsonData">内购物品信息(包括商品）</param>
	public override void Pay(string jsonData)
	{
	}

	public override void Pay(string productId,int shopId,int playId,string verifyHttp)
	{
		Debug.Log ("SDKInterfaceAndroid pay");
		// Java receives productId, verifyHttp, shopId, playId in that order, which differs from
		// this method's parameter order.
		SDKCall("purchase",productId,verifyHttp,shopId,playId);
    }

	/// <summary>
	/// 服务器将物品列表传回sdk 服务器验证完成后
	/// </summary>
	/// <param name="info">Info.</param>
	public override void GetAllProductsInfoBack(string info)
	{
	}

	public override void PayProductCallback(string info)
	{

	}

    #region Push

    public override void RegisterForNotifications(LuaFunction luaFunc)
    {
        pushTokenLuaFunc = luaFunc;
    }

    public override void NotificationMessage(string message, int second, bool isRepeatDay)
    {
        SDKCall("addPush", message, second, isRepeatDay);
    }

    public override void CleanNotification()
    {
        Debug.Log("SDKInterfaceAndroid CleanNotification");
        SDKCall("removePush");
    }

    public override void RemoteNotificationTokenCallback(string _token)
    {
        // The token is kept for GetNotifyPushToken and passed to Adjust. It reaches Lua only if
        // RegisterForNotifications stored a callback first.
        token = _token;
        Debug.Log("_token = " + _token);
        Adjust.setDeviceToken(token);
        if (pushTokenLuaFunc != null)
        {
            pushTokenLuaFunc.call(token);
        }
    }

    public override string GetNotifyPushToken()
    {
        return token;
    }

    #endregion Push

    public override string GetBundleVersion()
    {
        string jsonValue = SDKCall<string>("getBundleVersion");

        // Only an exact six-part split updates the fields, in the order app id, channel, store
        // link, update link, client version, check-version URL. Any other count leaves the earlier
        // values in place.
        string[] njsonValue = System.Text.RegularExpressions.Regex.Split(jsonValue, "==", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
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
