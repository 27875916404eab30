/*
 * Stands in for the native SDK in builds that are neither Android nor iPhone. Account, purchase
 * and push calls do nothing or only log, and every capability query answers false. Bundle metadata
 * comes from a built-in string rather than a native call. Login goes straight to the base HTTP
 * request, so it never reuses a stored user id the way the Android login does.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class SDKInterfaceDefault : SDKInterface
{
    public SDKInterfaceDefault()
    {
    }

    //实时获取物品信息结果返回
    public override void Init(LuaFunction allInfos, LuaFunction verify)
    {
        allIAPInfoLuaFunc = allInfos;
        verifyLuaFunc = verify;
    }

    public override void Login(LuaFunction callback)
    {
        luaFunc = callback;
        // Shows the Lua waiting layer first. The base LoginResult stops it once a non-empty result
        // arrives.
        CsharpCallLuaMgr.instance.CallLuaFun("include(\"WaitingLayer\").startWait(99)");
        SendLoginRequest();
    }

    public override void LoginCustom(string customData)
    {

    }




    #region 平台账号接口

    /// <summary>
    /// 切换账号
    /// </summary>
    public override void SwitchLogin()
    {
    }

	/// <summary>
	/// 是否支持登出
	/// </summary>
	public override bool Logout()
	{
		// IsSupportLogout always returns false, so this and the ShowAccountCenter and SDKExit
		// methods below return false on every call.
		if(IsSupportLogout() == false)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 显示账号中心
	/// </summary>
	public override bool ShowAccountCenter()
	{
		if(IsSupportAccountCenter() == false)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// //调用SDK退出
	/// </summary>
	public override bool SDKExit()
	{
		if(IsSupportExit() == false)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 是否支持退出
	/// </summary>
	public override bool IsSupportExit()
	{
		return false;//不支持退出
	}

	/// <summary>
	/// 是否支持账号中心
	/// </summary>
	/// <returns><c>true</c> if this instance is support account center; otherwise, <c>false</c>.</returns>
	public override bool IsSupportAccountCenter()
	{
		return false;
	}

	/// <summary>
	/// 是否支持登出
	/// </summary>
	public override bool IsSupportLogout()
	{
		return false;
	}
	#endregion

	#region 内购接口

	/// <summary>
	/// 内购接口
	/// </summary>
	/// <param name="jsonData">内购物品信息(包括商品）</param>
	public override void Pay(string jsonData)
	{
	}

	public override void Pay(string productId,int shopId,int playId,string verifyHttp)
	{
		// Using + on strings and ints joins them in order with no separators. For example, "p1",
		// 3, 7 and "v" log as "p137v".
		Debug.Log (productId+shopId+playId+verifyHttp);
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
    #endregion 内购接口

    #region Push
    public override void RegisterForNotifications(LuaFunction luaFunc)
    {
    }

    public override void NotificationMessage(string message, int second, bool isRepeatDay)
    {
    }

    public override void CleanNotification()
    {
    }

    public override void RemoteNotificationTokenCallback(string _token)
    {
    }

    public override string GetNotifyPushToken()
    {
        // An empty token is returned because registration is a no-op here.
        return string.Empty;
    }
    #endregion Push

    public override string GetBundleVersion()
    {
        string jsonValue = "902==happy_developer_ios==https://itunes.apple.com/us/app/hrb-almstqbl/idYOUR_APP_STORE_ID?l=zh&ls==http://update.example/TiTanGenesis_pre==1.1.1.0.==http://version.example/lowphp/checkVersion.php?plat=ios";
        // The built-in string holds six "=="-separated parts, so the six-part check passes. This
        // fills the same fields the base getters read when they are empty.
        string[] njsonValue = System.Text.RegularExpressions.Regex.Split(jsonValue, "==", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        if (njsonValue.Length == 6)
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
