/*
 * Start calls InitScene once the component starts, which runs LoadUI, PlayBGM and LoadLua in that
 * order.
 */
using UnityEngine;

//战场场景
public class BattleScene : MonoBehaviour, iScene
{
    void Start()
    {
        InitScene();
    }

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

    //加载Lua脚本
    public void LoadLua()
    {

    }
}
