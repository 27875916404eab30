using System.Collections;
using SLua;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game's scenes for Lua: in the background or at once, then calls the script back once the scene's
/// objects are there.
/// </summary>
public class SceneLoader : CSingletonMonoBehaviour<SceneLoader>
{
    public static SceneLoader LuaInstance()
    {
        return CSingletonMonoBehaviour<SceneLoader>.Instance;
    }

    public void AsyncLoadScene(string sceneName, LuaFunction callback)
    {
        StartCoroutine(LoadScene(SceneManager.LoadSceneAsync(sceneName), callback));
    }

    /// <summary>
    /// The engine swaps the scene at the start of the next frame; the callback runs once it has.
    /// </summary>
    public void SyncLoadScene(string sceneName, LuaFunction callback)
    {
        SceneManager.LoadScene(sceneName);
        StartCoroutine(LoadScene(null, callback));
    }

    private IEnumerator LoadScene(AsyncOperation operation, LuaFunction callback)
    {
        yield return operation;
        if (callback != null)
        {
            callback.call();
        }
    }
}
