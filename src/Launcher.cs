/*
 * Runs the startup screen and resource update check. Awake gives the resource URL and this
 * launcher to the AppEngine singleton, but only on first initialization. Start reaches StopVideo,
 * which starts StarGame: one frame later it builds the UI, starts CheckResUpdate and shows the
 * client version. CheckResUpdate asks AppEngine to convert the IP. The callback is DownloadFinish
 * when the engine is already initialized or in resource-editor mode, and IPConvertFinished
 * otherwise, which makes this launcher the DownloadManager delegate. DownloadManager then reports
 * size, progress, speed and completion through the DownloadDelegate methods. OnDestroy removes
 * both singleton back-references.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
 
using SLua;
using System;
using System.Security.AccessControl;

using EasyAlphabetArabic;

public partial class Launcher : MonoBehaviour,DownloadDelegate
{
	/// <summary>
	/// Localized launcher strings keyed by tip id, such as "check_res", "downloading" and
	/// "skipVideo"; lookups use TryGetValue, so a missing key gives null text.
	/// </summary>
	Dictionary<String, String> tips;

	/// <summary>
	/// Values compared with the language field to choose Arabic text handling.
	/// </summary>
	private const int LangArabic = 1;
	private const int LangArabEgypt = 6;
	private const int LangArabSaudi = 40;
	
	private void Awake() 
	{
        // Once AppEngine reports m_hasInit, Awake returns at this point, before loading tips or
        // registering this launcher again.
        if (!CSingletonMonoBehaviour<AppEngine>.Instance.m_hasInit)
        {
            CSingletonMonoBehaviour<AppEngine>.Instance.ResoureUrl = ResoureUrl;
        }
        else
            return;


		tips = Singleton<AssemblyCSharp.ConfigFileMgr>.Instance.ParseLauncherTipXML ();
		
		CSingletonMonoBehaviour<AppEngine>.Instance.Launcher = this;
        // The launcher is stored on AppEngine before InitEngine runs, so the engine can reach it
        // during initialization.
        CSingletonMonoBehaviour<AppEngine>.Instance.InitEngine();

    }
	
	private void Start()
	{
        // Test-fight mode hides any existing launcher UI and goes straight to the update check,
        // without StarGame or InitUINode.
        if(m_isTestFight)
        {
            if (LauncherObj!=null)
            {
                LauncherObj.SetActive(false);
            }
            StartCoroutine("CheckResUpdate");
        }
        else 
        {
            if (!CSingletonMonoBehaviour<AppEngine>.Instance.m_hasInit)
            {
                StopVideo();
            }
            else
            {
                StopVideo();

            }
        }
	}

    public void PlayVideo()
    {
    }

	private void OnGUI()
	{
        if (m_isTestFight == true)
            return;

        // A negative depth draws this GUI in front of OnGUI layers that use a higher depth.
        GUI.depth = -10;
        // The skip prompt appears only after 5 real-time seconds since timer, which CheckResUpdate
        // sets. Any touch then ends the video.
        if (isPlaying && (Time.realtimeSinceStartup - timer)>=5 )
		{
			GUIStyle skipStyle = new GUIStyle();
			
			skipStyle.normal.background = null;
			skipStyle.normal.textColor = new Color(1,1,1);
			skipStyle.alignment = TextAnchor.MiddleCenter;
			
			skipStyle.fontSize = 20;
			skipStyle.fontStyle = FontStyle.Bold;
			
			String str = tips ["skipVideo"];
			if(language!=LangArabEgypt && language!= LangArabSaudi)
				str = EasyArabicCore.CorrectString(str,1);
			GUI.Label(new Rect(Screen.width - 200, 10, 200, 80), str, skipStyle);
			if(Input.touchCount >= 1)
			{
				StopVideo();
			}
		}
	}

	private void StopVideo()
	{
		isPlaying = false;

		// The coroutine is started by its string name, so it must keep the exact name StarGame.
		StartCoroutine("StarGame");
	}
	
	private IEnumerator StarGame()
	{
		// Waits one frame before building the UI.
		yield return null;
		InitUINode ();
		StartCoroutine ("CheckResUpdate");
        SetClientVersion();
	}
	
	private void InitUINode()
	{
        // The UINode prefab is created only on first initialization; later launches find the
        // UIROOT that already exists.
        if (!CSingletonMonoBehaviour<AppEngine>.Instance.m_hasInit)
            Instantiate(Resources.Load("prefabs/login/UINode"));
		
		uiroot = GameObject.Find ("UIROOT");
		LauncherObj = Instantiate (Resources.Load ("prefabs/login/" + "Launcher")) as GameObject;
		LauncherObj.transform.SetParent(uiroot.transform, false);
		// First sibling puts the launcher panel behind the other children of UIROOT.
		LauncherObj.transform.SetAsFirstSibling ();

        // GameObject.Find matches only active objects by name, so these labels must be active in
        // the Launcher prefab at this point.
        TipObj = GameObject.Find("TipText");
        ResVerObj = GameObject.Find("ResVerText");
        ClientVerObj = GameObject.Find("ClientVerText");
        SpeedObj = GameObject.Find("DownloadSpeedText");

        // The speed label stays hidden until the user confirms a download in PopTipView.
        SpeedObj.SetActive(false);
        if(CSingletonMonoBehaviour<AppEngine>.Instance.m_hasInit || m_isTestFight)
            TipObj.SetActive(false);
        else
        {
            string text = string.Empty;
            tips.TryGetValue("check_res", out text);
            CorrectText(TipObj.GetComponent<UnityEngine.UI.Text>(), text);
        }
	}
	
	private IEnumerator CheckResUpdate()
	{
		// Two end-of-frame waits let the newly built UI render before the network work begins.
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();

        timer = Time.realtimeSinceStartup;

        if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor() || CSingletonMonoBehaviour<AppEngine>.Instance.m_hasInit)
        {
            CSingletonMonoBehaviour<AppEngine>.Instance.IPConvert(DownloadFinish);
        }
        else
        {
            CSingletonMonoBehaviour<AppEngine>.Instance.IPConvert(IPConvertFinished);
        }
	}
	
	private void IPConvertFinished()
	{
		CSingletonMonoBehaviour<DownloadManager>.Instance.downloadDelegate = this;
        // Starts the resource check. AlertForceUpdateTipView is passed as the force-update
        // handler.
        CSingletonMonoBehaviour<DownloadManager>.Instance.DownloadStartRes(null,AlertForceUpdateTipView);
	}

	private void SetLocaizeString(ref UnityEngine.UI.Text text,ref string content)
	{
		// Only LangArabic goes through the Arabic text helper, with 1f as its third argument.
		if(language == LangArabic)
		{
			CSharpUtils.SetArabicUIText(text, content, 1f); 
		}
		else
		{
			text.text=content;
		}
	}
	
	/// <summary>
	/// DownloadManager reports the total update size here. The resource version is refreshed, then
	/// the user is asked to confirm the hot update.
	/// </summary>
	public void DownloadSize(int byteSize)
	{
        SetResVersion();
        PopTipView(PopType.HotUpdate,byteSize);
	}
	
	public void DownloadProgress(int progress)
	{
		string text=string.Empty;
		tips.TryGetValue ("downloading",out text);
		if (TipObj != null) 
		{
            // The "downloading" tip is a format string whose {0} receives the progress value.
            CorrectText(TipObj.GetComponent<UnityEngine.UI.Text>(),string.Format(text,progress));
		}
	}

    public void DownloadSpeed(int speed)
    {
        String text = string.Empty;
        tips.TryGetValue("downloadSpeed", out text);
        if (SpeedObj != null)
        {
            // Speed is turned into readable byte units by NetByteSize before it fills {0} of the
            // tip.
            CorrectText(SpeedObj.GetComponent<UnityEngine.UI.Text>(), string.Format(text, CSharpUtils.NetByteSize(speed)));
        }
    }

	public void DownloadFinish()
	{
        // In test-fight mode InitUINode is never run from Start, so the UI objects are skipped.
        if (!m_isTestFight)
        {
            TipObj.SetActive(false);
            SpeedObj.SetActive(false);
            SetResVersion();
        }

        // Game logic starts only on the first launch. It carries the test-fight flag over and
        // re-enables additional downloads first.
        if (!CSingletonMonoBehaviour<AppEngine>.Instance.m_hasInit)
        {
            CSingletonMonoBehaviour<AppEngine>.Instance.m_isTestFight = m_isTestFight;
            CSingletonMonoBehaviour<DownloadManager>.Instance.SetCanDownloadAdd(true);
            CSingletonMonoBehaviour<AppEngine>.Instance.StartGameLogic();
        }
	}
	
	public void AlertForceUpdateTipView()
	{
        PopTipView(PopType.ForceUpdate, 0);
	}

    private void PopTipView(PopType type,int byteSize = 0)
    {
        // Builds the confirm window under UIROOT, then finds its parts by GameObject name among
        // all child transforms.
        simpleOKWindow = Instantiate(Resources.Load("prefabs/login/SimpleInfoOkWindow")) as GameObject;
        simpleOKWindow.transform.SetParent(uiroot.transform, false);

        Transform[] widgets = simpleOKWindow.GetComponentsInChildren<Transform>();
        foreach (Transform widget in widgets)
        {
            string name = widget.gameObject.name;
            if (name == "btn_ok")
            {
                UnityEngine.UI.Button button = widget.GetComponent<UnityEngine.UI.Button>();
                // The lambda captures type, so the OK button opens the store for a forced update
                // and starts the download for a hot update. Both cases show the speed label.
                button.onClick.AddListener(() => {
                    SpeedObj.SetActive(true);
                    if (type == PopType.ForceUpdate)
                    {
                        CSharpUtils.openURL(SDKInterface.Instance.GetStoreLink());
                    }
                    else 
                    {
                        CSingletonMonoBehaviour<DownloadManager>.Instance.Download();
                    }
                });
            }
            if (name == "lab_desc")
            {
                UnityEngine.UI.Text lab_desc = widget.GetComponent<UnityEngine.UI.Text>();
                String content = string.Empty;
                if (type == PopType.ForceUpdate)
                { 
                    tips.TryGetValue("forceUpdateTip", out content);
                }
                else
                {
                    // Any connection other than local-area network, including no connection, uses
                    // the mobile-data tip text.
                    if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
                        tips.TryGetValue("fourGDownloadTip", out content);
                    else
                        tips.TryGetValue("wlanDownloadTip", out content);
                }

                // The byte size fills {0} in both messages. A forced update passes 0.
                String str = string.Format(content, CSharpUtils.NetByteSize(byteSize));
                SetLocaizeString(ref lab_desc, ref str);
            }
            if (name == "lab_ok")
            {
                String content = string.Empty;
                tips.TryGetValue("btn_title_sure", out content);
                UnityEngine.UI.Text lab_title = widget.GetComponent<UnityEngine.UI.Text>();
                SetLocaizeString(ref lab_title, ref content);
            }
            if (name == "lab_title")
            {
                String content = string.Empty;
                tips.TryGetValue("lab_title", out content);
                UnityEngine.UI.Text lab_title = widget.GetComponent<UnityEngine.UI.Text>();
                SetLocaizeString(ref lab_title, ref content);
            }
        }
    }

    private void SetClientVersion()
    {
        ClientVerObj.GetComponent<UnityEngine.UI.Text>().text = string.Format("Client:{0}", SDKInterface.Instance.GetClientVersion());
    }
    private void SetResVersion()
    {
        ResVerObj.GetComponent<UnityEngine.UI.Text>().text = string.Format("Res:{0}", CSingletonMonoBehaviour<DownloadManager>.Instance.GetResVerNumber());
    }

    public void OnDestroy()
    {
        // Destroys the launcher UI and clears the singleton references, so download and engine
        // callbacks no longer reach this destroyed component.
        UnityEngine.Object.Destroy(LauncherObj);
        CSingletonMonoBehaviour<DownloadManager>.Instance.downloadDelegate = null;
        CSingletonMonoBehaviour<AppEngine>.Instance.Launcher = null;
    }

	//原生语言修正工具
	public void CorrectText(UnityEngine.UI.Text textComponent ,string content)
	{

        // The Arabic path sets the raw text first, then lets the helper reshape it with 0f as its
        // third argument, unlike SetLocaizeString, which uses 1f.
        if (language == LangArabic)
		{	
			textComponent.text=content;	
			CSharpUtils.SetArabicUIText(textComponent, content, 0f); 
		}
		else
		{
            textComponent.text = content;	
		}
	}

    public void BuglyInit()
    {

		// Debug mode is turned off before initialization with the app id, and exception capture is
		// enabled last.
		BuglyAgent.ConfigDebugMode (false);

        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();
    }
}
