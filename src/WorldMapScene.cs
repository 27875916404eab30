/*
 * Runs the iScene start-up sequence of UI, music and Lua loading on Start for the world map,
 * though each step and the frame update are empty.
 */
using UnityEngine;
using static GameEnum;

public class WorldMapScene : MonoBehaviour, iScene
{
    #region 初始化操作
    void Start()
    {
        InitScene();
    }

    void Update()
    {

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

    //加载Lua脚本
    public void LoadLua()
    {

    }
    #endregion

    public void OnDestroy()
    {
    }
}
