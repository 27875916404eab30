/*
 * A test-only on-screen button panel, kept in a static instance that is set in Awake. It shows
 * nothing unless GlobalValue.IsSceneTest is set. In the TestFight scene it offers a one-time start
 * button and two music buttons; in any other scene it offers a start button that calls
 * FightAccess.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loger : MonoBehaviour {

    public string str = "start";
    private static loger _instance;
    public static loger instance
    {
        get
        {
            return _instance;
        }
    }

	void Awake () {
        // Each Awake overwrites the instance, so the last loger to wake is the one returned.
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
            // The start button is shown only until the fight scene manager reports that it is
            // initialised, so the fight cannot be started twice from here.
            if (FightManager.GetInstance(null).FightSceneMgr.inited == false && GUI.Button(new Rect(0, 400, 100, 100), "Start"))
            {
                FightStart();
            }
            if (GUI.Button(new Rect(0, 100, 100, 100), "EnableMusic"))
            {
                CSingletonMonoBehaviour<AudioMgr>.Instance.PlayBGMusic("FightBGM", false);               
            }
            // This button at x 100 stops the background music, even though it has the same label
            // as the one that plays it.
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
