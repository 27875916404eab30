using UnityEngine;

/// <summary>
/// A MonoBehaviour that exists once. The first Instance read finds the one already in the scene, or makes a
/// host object for it that survives scene loads.
/// </summary>
public abstract class CSingletonMonoBehaviour<T> : MonoBehaviour, ISingletonMonoBehaviour where T : MonoBehaviour
{
    private static T s_instance;

    public static T Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = FindObjectOfType<T>();
                if (s_instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    s_instance = go.AddComponent<T>();
                }
            }
            return s_instance;
        }
    }

    public bool isSingletonObject
    {
        get { return s_instance == this; }
    }

    protected virtual void Awake()
    {
        if (s_instance == null)
        {
            s_instance = this as T;
        }
    }
}
