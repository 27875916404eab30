/*
 * Login scene that sets itself as DownloadManager's download delegate on Awake and clears that on
 * destroy. Of the delegate callbacks, only speed and finish write anything; they set TipObj's text
 * when TipObj is assigned.
 */
using UnityEngine;

using UnityEngine.UI;


public class LoginScene : MonoBehaviour, iScene , DownloadDelegate {

    public GameObject TipObj;
    public GameObject ResVerObj;
    public GameObject ClientVerObj;

    void Awake()
    {
        InitScene();

        DownloadManager.Instance.downloadDelegate = this;
    }
    

    public void InitScene()
    {
        LoadUI();
        PlayBGM();
        LoadLua();        
    }

    public void LoadUI()
    {
        
    }
    
    public void PlayBGM()
    {

    }
    public void LoadLua()
    {        
    }

    public void playSound()
    {
    }
    void Update()
    {
    }

    public void DownloadSize(int byteSize) {
    }

    public void DownloadProgress(int progress) {
    }

    public void DownloadSpeed(int speed) {
        // The speed value is formatted by CSharpUtils.NetByteSize and followed by "/s".
        string speedStr = string.Format("更新包下载速度 {0}/s", CSharpUtils.NetByteSize(speed));
        if (TipObj != null)
            TipObj.GetComponent<Text>().text = speedStr;
    }

    public void DownloadFinish() {

        if (TipObj != null)
            TipObj.GetComponent<Text>().text = "恭喜你，下载完成，请开始享受游戏";
    }



    public void OnDestroy() {
        DownloadManager.Instance.downloadDelegate = null;
    }
}
