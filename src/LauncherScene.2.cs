/*
 * Shows launcher progress text driven by events. Awake calls InitScene, which registers for event
 * types 90000 to 90007, reads the tip texts and finds the Text component. Each incoming event
 * looks up its text and writes it to the label. OnDestroy unregisters the same eight types.
 */
using AssemblyCSharp;
using DG.Tweening;
using LoopMusic;
using SLua;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class LauncherScene : MonoBehaviour, iScene, IEventReceiver
{
    void Awake()
    {
        InitScene();
    }

    #region 需要实现接口
    public void InitScene()
    {
        RegisterEvent();

        LoadAssets();

        LoadUI();

        PlayBGM();

        LoadLua();
    }


    public void RegisterEvent()
    {
        // These eight ids must match the list in OnDestroy, or this scene would keep receiving
        // events after it is destroyed.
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
        // tipsDic maps keys such as "t90003" to the text shown for that event.
        tipsDic = ConfigFileMgr.Instance.ParseLauncherTipXML();
    }

    public void LoadUI()
    {
        // Takes whichever object named "Text" is found first; OnEvent relies on it being present.
        GameObject txtOject = GameObject.Find("Text");
        progressText = txtOject.GetComponent<Text>();
    }

    public void PlayBGM()
    {
    }

    public void LoadLua()
    {
    }
    #endregion

    public void OnEvent(GameEvent e)
    {
        int type = e.GetEventType();
        // The key is "t" plus the event type, e.g. type 90001 gives "t90001"; events with no text
        // in tipsDic are ignored.
        string key = String.Format("t{0}", type);
        string content = string.Empty;

        if (tipsDic.TryGetValue(key, out content))
        {
            // 对这两类事件的文字进行格式化处理
            if (type == 90001 || type == 90005)
            {
                // The tip text for these two types carries a format slot that is filled with the
                // event's first parameter.
                content = String.Format(content, e.GetParamDataByIndex(0));
            }
            UpdateProgress(type, content);
        }
    }

    // 根据事件类型显示更新状态
    private void UpdateProgress(int type, string content)
    {
        progressText.text = content;

        // 最后一个事件时隐藏Text
        if (type == 90007)
        {
            // Event 90007 hides the label after writing its text.
            this.progressText.gameObject.SetActive(false);
        }
    }

    public void OnDestroy()
    {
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
