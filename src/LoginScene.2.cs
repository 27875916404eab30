/*
 * Login scene that acts as the download delegate. It registers itself with DownloadManager in
 * Awake and unregisters in OnDestroy. It shows download speed and completion in the TipObj text
 * when that object is set.
 */
using UnityEngine;
using SLua;
using UnityEngine.UI;
using LuaInterface;
using ZSLua;


public partial class LoginScene : MonoBehaviour,iScene,DownloadDelegate
{
    void Awake()
    {
        InitScene();
        // Only one delegate is held, so this replaces any earlier one until OnDestroy clears it.
        DownloadManager.Instance.downloadDelegate = this;
    }
		
    #region 需要实现接口
    //初始化场景
    public void InitScene()
    {
        LoadUI();

        PlayBGM();

        LoadLua();
    }

    //加载UI
    public void LoadUI()
    {
    }

    //播放背景音乐
    public void PlayBGM()
    {
    }

    public void LoadLua()
    {
    }

    #endregion

    public void playSound()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    public void DownloadSize(int byteSize)
    {
    }

    public void DownloadProgress(int progress)
    {
    }

    public void DownloadSpeed(int speed)
    {
        // The speed is shown in readable units via CSharpUtils.NetByteSize, followed by "/s".
        string speedStr = string.Format("更新包下载速度 {0}/s", CSharpUtils.NetByteSize(speed));
        if (TipObj!=null)
        {
        var TipText = TipObj.GetComponent<Text>();
        TipText.text = speedStr;
        }
    }

    public void DownloadFinish()
    {
        if (TipObj != null)
        {
            var TipText = TipObj.GetComponent<Text>();
            TipText.text = "恭喜你，下载完成，请开始享受游戏";
        }
    }

    public void OnDestroy()
    {
        DownloadManager.Instance.downloadDelegate = null;
    }
}
