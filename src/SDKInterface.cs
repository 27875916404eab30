using UnityEngine;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
public abstract partial class SDKInterface : MonoBehaviour 
{
    public static SDKInterface Instance
    {
        get
        {
            if (_instance == null)
            {
#if UNITY_ANDROID
                _instance = new GameObject("SDKMgr",typeof(SDKInterfaceGoogle)).GetComponent<SDKInterfaceGoogle>();
#elif UNITY_IPHONE
                _instance = new GameObject("SDKMgr",typeof(SDKInterfaceIphone)).GetComponent<SDKInterfaceIphone>();
#else
				_instance = new GameObject("SDKMgr",typeof(SDKInterfaceDefault)).GetComponent<SDKInterfaceDefault>();				
#endif
            }                
            DontDestroyOnLoad(_instance);
            return _instance;
        }
    }


    //new 玩家账号登陆
    public void LoginThird(LuaFunction callback)
    {
        CsharpCallLuaMgr.instance.CallLuaFun("include(\"WaitingLayer\").startWait(99)");
        this.luaFunc = callback;
        platformId = GetThirdSDKID();

        m_plattype = GetPlattype(GetLoginType());
        SendLoginRequest();
    }

    //玩家账号登陆
    public void LoginCheck(LuaFunction callback)
    {
        this.luaFunc = callback;
        switch ((GameConst.LoginType)GetLoginType())
        {
            case GameConst.LoginType.Default:
                Login(callback);
                break;
            case GameConst.LoginType.Third:
                goto case GameConst.LoginType.Default;
            case GameConst.LoginType.Thirdz:
                LoginThird (callback);
                EventRecordManager.GetInstance().CSRecordDLogCostumEvent((int)DlogUrlType.ClickLaunchAccount,"Type","2",string.Empty);
                break;
        }       
    }

    //根据平台拿到平台id
    public string GetPlatformID()
    {
        return platformId;
    }
	//得到唯一的ileadid,id可能是全部字符‘0’有可能得不到id
    public virtual string GetUniqueIdentifier()
    {
        string id = SystemInfo.deviceUniqueIdentifier;
        return id;
    } 

    public string GetUserId(string _platformId)
    {
        if(!string.IsNullOrEmpty(platformId) && platformId.Length > 0 )
        {
            return UserDefault.getInstance().getStringForKey(_platformId);
        }
        else
        {
            return UserDefault.getInstance().getStringForKey("ILEADSDK_ID");
        }
    }

    public void SaveUserId(string _platformId, string userId)
    {
        if (_platformId.Length > 0 )
        {
            UserDefault.getInstance().setStringForKey(_platformId, userId);
        }
        else
        {
            UserDefault.getInstance().setStringForKey("ILEADSDK_ID", userId);
        }
        
    }
	//发送登陆请求
    public void SendLoginRequest()
    {
        string mileadid = GetUniqueIdentifier();
        string url = string.Format("http://{3}:18080/GetGarbedorUserID_DW.php?platformid={0}&adid={1}&plattype={2}", platformId,mileadid, m_plattype,AppEngine.GetUserCenterIP());
		Debug.Log ("账号获取url = "+url);        
        m_lastTime = Time.realtimeSinceStartup;
        _httpClient = ClientAsyncHttp.Create(url, LoginResult, 3f);
        _httpClient.Request(null);
    }
	//登陆结果返回
    public void LoginResult(string result, int status)
    {
		Debug.Log("result = "+result);
        EventRecordManager.GetInstance().SendDlogUrlEvent((int)DlogUrlType.AccountURLRequest, m_lastTime, status);
        Destroy(_httpClient);

        if(result.Length>0)
        {
			tryLoginCount = 0;
			CsharpCallLuaMgr.instance.CallLuaFun ("include(\"WaitingLayer\").stopWait()");
			Debug.Log("========获取账号成功  "+result);
            luaFunc.call(result);
        }
		else{
			tryLoginCount++;
			if(tryLoginCount<=5)
			{
				Debug.Log("========获取账号失败,重新尝试第"+tryLoginCount+"次");
				SendLoginRequest();				
			}else
			{
				Debug.LogError("登录账号获取失败,请检查网络");
			}
		}
    }

    public void SendBindRequest()
    {
        string url = string.Format("http://{3}:18080/BindGarbedorUserID_DW.php?platformid={0}&ileadid={1}&plattype={2}", platformId, m_ileadid, m_plattype,AppEngine.GetUserCenterIP());
		Debug.Log ("账号绑定url = "+url);
        m_lastTime = Time.realtimeSinceStartup;
        _httpClient = ClientAsyncHttp.Create(url, BindResult, 3f);
        _httpClient.Request(null);
    }

    //登陆结果返回
    public void BindResult(string result, int status)
    {
		Debug.Log("result = "+result);
        EventRecordManager.GetInstance().SendDlogUrlEvent((int)DlogUrlType.BindAccountURLRequest, m_lastTime, status);
        Destroy(_httpClient);
        if (result.Length > 0)
        {
			tryLoginCount = 0;
			CsharpCallLuaMgr.instance.CallLuaFun ("include(\"WaitingLayer\").stopWait()");
			Debug.Log("========绑定账号结束,返回结果 "+result);
            luaFunc.call(result);
        }
		else{
			tryLoginCount++;
			Debug.Log("========绑定账号失败,重新尝试第"+tryLoginCount+"次");
			if(tryLoginCount<=5)
			{
				SendBindRequest();
			}
		}
    }

    public string GetChannelID()
    {

		if(ChannelID.Length == 0 )
		{
			GetBundleVersion ();
		}
        return ChannelID;
    }

    public string GetAppID()
    {
		if(AppID.Length == 0 )
		{
			GetBundleVersion ();
		}
        return AppID;
    }

    public string GetStoreLink()
    {
		if(StoreLink.Length == 0 )
		{
			GetBundleVersion ();
		}
        return StoreLink;
    }

    public string GetUpdLink()
    {
		if(UpdLink.Length == 0 )
		{
			GetBundleVersion ();
		}
        return UpdLink;
    }

    public string GetCheckVersion()
    {
		if(checkVersion.Length == 0 )
		{
			GetBundleVersion ();
		}
        string newUrl = checkVersion;
        string assetsUrl = string.Format(newUrl, AppEngine.GetDomain());
		Debug.Log ("检查强制更新url = "+assetsUrl);
        return assetsUrl;
    }

	public string GetClientVersion()
	{
		if(clientVer.Length == 0 )
		{
			GetBundleVersion ();
		}
		return clientVer;
	}

    public int GetLoginType()
    {
        int defautLoginType = (int)GameConst.LoginType.Third;
        int loginType = UserDefault.getInstance().getIntegerForKey("LoginType", defautLoginType);
        return loginType;
    }

    public void SetLoginType(int type)
    {
        UserDefault.getInstance().setIntegerForKey("LoginType", type);
    }
	
    public void SetThirdSDKIDInfo(string des)
    {
		UserDefault.getInstance().setStringForKey("ThirdSDKID", des);
    }

    //拿到第三方登陆的平台和ID
    public string GetThirdSDKIDInfo()
    {
		return UserDefault.getInstance().getStringForKey("ThirdSDKID", string.Empty);
    }

    public string GetThirdSDKID()
    {
        string info = GetThirdSDKIDInfo();
        string[] payInfos = info.Split('|');
        return payInfos[0];
    }

    public string GetThirdSDKAccount()
    {
        string info = GetThirdSDKIDInfo();
        string[] payInfos = info.Split('|');
        return payInfos[1];
    }

    //***********************************FaceBook******************************************

    //拿到facebookid
    public void RequestFacebookID(LuaFunction luaFc)
    {
        luaFunc = luaFc;
        if (!Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.Init(OnInitComplete, OnHideUnity);
        }
        else
        {
            OnInitComplete();
        }
        
    }


    /// <summary>
    /// facebook登陆流程    
    /// </summary>
    private void OnInitComplete()
    {
        var perms = new List<string>() { "public_profile", "email" };
        Facebook.Unity.FB.LogInWithReadPermissions(perms, AuthCallback);
    }

    private void OnHideUnity(bool isGameShown)
    {
    }

    private void AuthCallback(Facebook.Unity.ILoginResult result)
    {
        var resultDictionary = Facebook.MiniJSON.Json.Deserialize(result.RawResult) as Dictionary<string, object>;
        bool userId = resultDictionary.ContainsKey("user_id");
        if (Facebook.Unity.FB.IsLoggedIn && userId !=false)
        {
            // AccessToken class will have session details
            var aToken = Facebook.Unity.AccessToken.CurrentAccessToken;
            Debug.LogError("fb登录成功========================获得FBID,id = " + aToken.UserId);
			Facebook.Unity.FB.API("/me?fields=id,name,email", Facebook.Unity.HttpMethod.GET, GetFacebookInfo);

        }
        else
        {
            Debug.Log("fb登录认证出现错误 = "+result.RawResult);
        }
    }

	public void GetFacebookInfo(Facebook.Unity.IResult result)
	{
		if (result.Error == null)
		{
			string id = result.ResultDictionary["id"].ToString();
			string name = "  ";
			if(result.ResultDictionary.ContainsKey("email"))
			{
				name = result.ResultDictionary["email"].ToString();
			}else if(result.ResultDictionary.ContainsKey("name"))
			{
				name = result.ResultDictionary["name"].ToString();
			}else
			{
				name = "  ";
			}

			Debug.Log(" id= "+id+" name= "+name);

			luaFunc.call(id + "|" +name);

		}
		else
		{
			Debug.Log(result.Error);
		}
	}

    public void LogOutFacebook()
    {
        Facebook.Unity.FB.LogOut();
    }
	//*********************************账号绑定***********************************************
	public void RequestBindID(LuaFunction lfc ,int platType ,string ileadid,string id)
	{
		luaFunc = lfc;
        m_plattype = GetPlattype(platType);
		platformId = id;
		m_ileadid = ileadid;
		SendBindRequest ();
	}
    private string GetPlattype(int platType)
    {
        switch ((GameConst.LoginType)platType)
        {
            case GameConst.LoginType.Third:
                return "0";
            case GameConst.LoginType.Thirdz:
                return "1";
            case GameConst.LoginType.Default:
            default:
                return string.Empty;
        }
    }
}
