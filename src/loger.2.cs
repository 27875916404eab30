/*
 * Draws a test-only on-screen panel: Awake sets the static instance and clears str, and OnGUI
 * draws only while GlobalValue.IsSceneTest is true. In the TestFight scene it offers Start until
 * the fight scene manager reports inited, plus buttons that play and stop the fight background
 * music; in other scenes its Start button calls FightLordSceneManager.FightAccess.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class loger : MonoBehaviour
{

    public static loger instance
    {
        get
        {
            return _instance;
        }
    }
    void Awake()
    {
        // The most recently awakened instance replaces any earlier one.
        _instance = this;
        str = string.Empty;
    }
    void Start()
    {

    }
    void Update()
    {


    }

    void OnGUI()
    {
        if (!GlobalValue.IsSceneTest)
        {
            return;
        }
        if (SceneManager.GetActiveScene().name == "TestFight")
        {
            if (!FightManager.GetInstance(null).FightSceneMgr.inited)
            { // 测试用Start
                if (GUI.Button(new Rect(0, 400, 100, 100), "Start"))
                {
                    FightStart();
                }
            }


            if (GUI.Button(new Rect(0, 100, 100, 100), "EnableMusic"))
            {
                CSingletonMonoBehaviour<AudioMgr>.Instance.PlayBGMusic("FightBGM", false);               
            }

            if (GUI.Button(new Rect(100, 100, 100, 100), "EnableMusic"))
            {
                CSingletonMonoBehaviour<AudioMgr>.Instance.StopBGMusic();
            }
        }
        else
        {            
            if (GUI.Button(new Rect(0, 400, 100, 100), "Start"))
            {
                FightLordSceneManager.GetInstance().FightAccess();
            }
        }
    }

    void FightStart()
    {
        FightManager.GetInstance(null).FightSceneMgr.Start1();
    }
}
