/*
 * Lazily created MonoBehaviour on a GameObject that survives scene loads; each frame it passes
 * Time.deltaTime to every registered IUpdator. Initialize registers the fight event manager and
 * the global EventManager once, and AddUpdator ignores an object already in the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpdatorManager : MonoBehaviour
{
    private static UpdatorManager m_instance;
    private static GameObject m_go;

    private bool m_init = false;

    private List<IUpdator> m_updatorList = new List<IUpdator>();

    public static UpdatorManager GetInstance()
    {
        if (m_instance == null)
        {
            m_go = new GameObject();
            m_go.name = "UpdatorManager";
            m_instance = m_go.AddComponent(typeof(UpdatorManager)) as UpdatorManager;
            GameObject.DontDestroyOnLoad(m_go);
            
        }
        return m_instance;
    }

    void Update()
    {
        IUpdator iu = null;
        // Walking from the end lets an updater remove itself during its update without the others
        // being skipped.
        for (int i = m_updatorList.Count - 1; i >= 0; i--)
        {
            iu = m_updatorList[i];
            iu.UpdateByTime(Time.deltaTime);
        }

    }

    public void Initialize()
    {
        if (!m_init)
        {
            m_init = true;
            m_instance.AddUpdator(FightManager.GetInstance().EventMgr);
            m_instance.AddUpdator(EventManager.GetInstance());
        }
    }

    public void AddUpdator(IUpdator data)
    {
        bool bAdd = true;
        foreach (IUpdator iu in m_updatorList)
        {
            if (iu == data)
            {
                bAdd = false;
                break;
            }
        }

        if (bAdd)
        {
            m_updatorList.Add(data);
        }


    }

    public void RemoveUpdator(IUpdator data)
    {
        foreach (IUpdator iu in m_updatorList)
        {
            if (iu == data)
            {
                // Breaks right after removing, so the enumerator never advances over the changed
                // list.
                m_updatorList.Remove(data);
                break;
            }
        }

    }

}
