/*
 * Shows launcher progress text. On Awake it registers for eight launch, update-check and
 * resource-update events, loads a tip table, and finds the Text object that displays the tips.
 * Each event it receives is turned into a tip key, and the matching tip is written to the text.
 * Some tips have the event's first parameter formatted into them, and one event type hides the
 * text. OnDestroy unregisters the same eight events.
 */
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
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.LAUNCH_EXTRACT_RESOURCE);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.LAUNCH_EXTRACT_PROGRESS);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.LAUNCH_EXTRACT_FINISH);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.CHECK_UPDATE_VERSION);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.UPDATE_GAME_RESOURCE);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.UPDATE_GAME_RESOURCE_PROGRESS);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.UPDATE_GAME_RESOURCE_FINISH);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.LOAD_GAME_BASE_MODULE);
    }

    public void LoadAssets()
    {
        tipsDic = ConfigFileMgr.Instance.ParseLauncherTipXML();        
    }

    public void LoadUI()
    {
        GameObject textObj = GameObject.Find("Text");
        // progressText is the Text component on the active scene object named "Text";
        // UpdateProgress writes every tip there.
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
        // The key is 't' followed by the numeric event type, so 90001 gives "t90001". Types with
        // no entry in the tip table leave the text unchanged.
        string key = string.Format("t{0}",type);
        if(tipsDic.TryGetValue(key, out tips))
        {
            // For these two types the tip is a format string whose {0} is filled with the event's
            // first parameter.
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
        // Type 90007 still sets its tip first, then hides the whole text object.
        if(type == 90007)
        {
            progressText.gameObject.SetActive(false);
        }
    }

	public void OnDestroy () {
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.LAUNCH_EXTRACT_RESOURCE);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.LAUNCH_EXTRACT_PROGRESS);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.LAUNCH_EXTRACT_FINISH);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.CHECK_UPDATE_VERSION);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.UPDATE_GAME_RESOURCE);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.UPDATE_GAME_RESOURCE_PROGRESS);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.UPDATE_GAME_RESOURCE_FINISH);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.LOAD_GAME_BASE_MODULE);
    }
}
