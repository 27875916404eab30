using SLua;

/// <summary>
/// The SDK layer's shared state and the platform calls each SDKInterface variant makes.
/// </summary>
public abstract partial class SDKInterface
{
    private static SDKInterface _instance;

    protected LuaFunction luaFunc;
    protected LuaFunction allIAPInfoLuaFunc;
    protected LuaFunction verifyLuaFunc;

    protected string platformId = string.Empty;
    protected string m_plattype = string.Empty;
    protected string m_ileadid = string.Empty;
    protected float m_lastTime;
    protected ClientAsyncHttp _httpClient;
    protected int tryLoginCount = 0;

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
}
