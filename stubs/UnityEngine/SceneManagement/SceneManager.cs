// Stand-in for UnityEngine.SceneManagement: a scene is built from the table the Player fills (scene name -> code that
// makes its root objects with their scripts); loading one destroys the roots not kept by DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string m_name;
        internal int m_index;
        public string name { get { return m_name; } }
        public int buildIndex { get { return m_index; } }
        /// <summary>
        /// True for any scene that was named, including one that a later single load has since
        /// unloaded, while Unity reports false once a scene is unloaded.
        /// </summary>
        public bool isLoaded { get { return m_name != null; } }
        public bool IsValid() { return m_name != null; }
        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            // Returns every live root, including those of other scenes and those kept by
            // DontDestroyOnLoad, while Unity returns only the roots that belong to this scene.
            foreach (GameObject go in GameObject.s_all)
                if (!go.m_destroyed && go.transform.parent == null) roots.Add(go);
            return roots.ToArray();
        }
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> s_table = new List<KeyValuePair<string, Action>>();
        static readonly List<KeyValuePair<Scene, AsyncOperation>> s_pending = new List<KeyValuePair<Scene, AsyncOperation>>();
        static Scene s_active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Adds a scene to the build list: its name and what builds its root objects.</summary>
        public static void AddScene(string name, Action build)
        {
            s_table.RemoveAll(p => p.Key == name);
            s_table.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static int sceneCountInBuildSettings { get { return s_table.Count; } }
        public static Scene GetActiveScene() { return s_active; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Queue(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Queue(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Queue(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Queue(NameOf(sceneBuildIndex), LoadSceneMode.Single); }

        static string NameOf(int index) { return index >= 0 && index < s_table.Count ? s_table[index].Key : null; }

        static AsyncOperation Queue(string name, LoadSceneMode mode)
        {
            int index = s_table.FindIndex(p => p.Key == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            s_pending.Add(new KeyValuePair<Scene, AsyncOperation>(new Scene { m_name = name, m_index = mode == LoadSceneMode.Single ? index : -1 - index }, op));
            return op;
        }

        /// <summary>Loads the scenes asked for since the last frame (Unity loads them at the start of the next frame).</summary>
        internal static void LoadPending()
        {
            while (s_pending.Count > 0)
            {
                var item = s_pending[0];
                if (!item.Value.allowSceneActivation) { item.Value.progress = 0.9f; return; }
                s_pending.RemoveAt(0);
                Scene scene = item.Key;
                LoadSceneMode mode = scene.m_index < 0 ? LoadSceneMode.Additive : LoadSceneMode.Single;
                if (scene.m_index < 0) scene.m_index = -1 - scene.m_index;
                if (mode == LoadSceneMode.Single)
                {
                    foreach (GameObject go in GameObject.s_all.ToArray())
                        if (!go.m_destroyed && go.transform.parent == null && !go.m_dontDestroyOnLoad) go.DestroyNow();
                    s_active = scene;
                    Time.levelLoadTime = Time.time;
                }
                s_table[scene.m_index].Value();
                item.Value.Complete();
                sceneLoaded?.Invoke(scene, mode);
            }
        }
    }
}
