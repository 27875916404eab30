using UnityEngine;

/// <summary>
/// Scene setup steps. Callers decide the order they run in.
/// </summary>
public interface iScene
{
    void InitScene();
    void LoadUI();
    void PlayBGM();
    void LoadLua();
}
