using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using AssemblyCSharp;


public class LauncherScene : MonoBehaviour, iScene, IEventReceiver { 
    private Text progressText;
    private Dictionary<string, string> tipsDic;

	// Use this for initialization
	void Awake () {
        InitScene();       
	}

    public void InitScene()
    {
        RegisterEvent();
        LoadAssets();
        LoadUI();
        PlayBGM();
        LoadLua();
    }

    public void RegisterEvent(){
        // Events 90000 to 90007 drive the launcher text; the same list must be unregistered in
        // OnDestroy.
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, 90000);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, 90001);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, 90002);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, 90003);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, 90004);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, 90005);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, 90006);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, 90007);
    }

    public void LoadAssets()
    {
        tipsDic = ConfigFileMgr.Instance.ParseLauncherTipXML();        
    }

    public void LoadUI()
    {
        GameObject textObj = GameObject.Find("Text");
        progressText = textObj.GetComponent<Text>();
    }

    public void PlayBGM()
    {
        
    }

    public void LoadLua()
    {
        
    }

    public void OnEvent(GameEvent e)
    {
        string tips;
        int type = e.GetEventType();
        string key = string.Format("t{0}",type);
        // Event types without a "t<type>" entry in the tips file are ignored.
        if(tipsDic.TryGetValue(key, out tips))
        {
            // Only these two events carry a value that is formatted into the tip text.
            if (type == 90001 || type == 90005)
            {
                tips = string.Format(tips, e.GetParamDataByIndex(0));
            }
            UpdateProgress(type, tips);   
        }
    }

    private void UpdateProgress(int type, string content)
    {
        progressText.text = content;
        // Event 90007 hides the progress text after setting it.
        if(type == 90007)
        {
            progressText.gameObject.SetActive(false);
        }
    }

	public void OnDestroy () {
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, 90000);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, 90001);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, 90002);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, 90003);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, 90004);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, 90005);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, 90006);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, 90007);
    }
}
