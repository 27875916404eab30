/*
 * Hands out integer handles for GameObjects so other code, such as Lua, can refer to them by
 * number. Free indices wait in a queue seeded with 0 to 5999. PushGameObject takes one and maps it
 * to the object, while UnloadGameObject and ClearChilds give indices back. When the free queue
 * drops to half of all indices ever created, a cleanup runs two seconds later and reclaims indices
 * whose objects were destroyed. Parent-child links between indices let all of a parent's child
 * indices be released together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

///管理场景中各个对象索引
public class ObjectIndexManager : Singleton<ObjectIndexManager> {

    private const int INIT_COUNT = 6000;
    /// <summary>
    /// Each growth block continues numbering from m_indexCount, so indices are never reused except
    /// through the queue.
    /// </summary>
    private const int ADD_COUNT = 2000;
    List<int> m_deleteList = new List<int>();
    private  Dictionary<int, GameObject> m_objects;
    private Queue<int> m_notUesIndex;//没有使用的索引
    private Dictionary<int, List<int>> m_childIndex;//达到父索引和子索引的链接，发送事件时可以把包含的子索引也发送出去
    private int m_indexCount;
    private int m_needClearCount;//如果没有使用的索引数小于等于该数量时，可以考虑清除
    private bool m_needClear;


    public ObjectIndexManager()
    {
        m_objects = new Dictionary<int, GameObject>();
        m_childIndex = new Dictionary<int, List<int>>();

        m_notUesIndex = new Queue<int>(INIT_COUNT);
        AddNotUseIndex(INIT_COUNT);
    }

    /// <summary>
    /// Cleanup is scheduled at most once at a time, because m_needClear stays true until
    /// ClearUsedNullIndex finishes. Example: with 6000 indices created, m_needClearCount is 3000,
    /// so a push that finds 3000 or fewer free indices schedules it.
    /// </summary>
    public int PushGameObject(GameObject obj)
    {
        int count = m_notUesIndex.Count;
        if (count <= 0)//如果没有未使用的索引了
        {
            // When the queue is empty, 2000 indices are appended first so the Dequeue below has
            // one to take. This raises the threshold to half the new total, for example 8000 total
            // gives 4000.
            AddNotUseIndex(ADD_COUNT);
        }
        else
        {
            if (m_needClear == false && count <= m_needClearCount)
            {
                //清除已经被标记但是却没有删除的索引
                m_needClear = true;
                //延迟2秒钟清除无用的索引
                MyTimeTool.GetInstance().StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(ClearUsedNullIndex, 2.0f));
            }
        }
        return GetUsedIndex(obj);
    }

    void AddNotUseIndex(int count)
    {
        int end = m_indexCount + count;
        for (int i = m_indexCount; i < end; i++)
        {
            m_notUesIndex.Enqueue(i);
        }
        m_indexCount = end;
        m_needClearCount = m_indexCount / 2;
    }
    /// <summary>
    /// Destroyed objects compare equal to null under Unity's equality, so their index returns to
    /// the queue and their child list is dropped. Removing them from m_objects waits for the second
    /// loop because a Dictionary cannot change while it is being enumerated.
    /// </summary>
    void ClearUsedNullIndex()
    {
        int count = m_notUesIndex.Count;
        m_deleteList.Clear();
        foreach (KeyValuePair<int, GameObject> keyValue in m_objects)
        {
            if (keyValue.Value == null)
            {
                int key = keyValue.Key;

                if (m_childIndex.ContainsKey(key))
                {
                    m_childIndex.Remove(key);
                }

                m_deleteList.Add(key);
                m_notUesIndex.Enqueue(key);//释放索引

            }
        }

        foreach (int index in m_deleteList)
        {
            m_objects.Remove(index);//删除索引
        }
        m_needClear = false;
    }

    int GetUsedIndex(GameObject gameObject)
    {
        int index = m_notUesIndex.Dequeue();
        // The indexer overwrites any stale entry left under a recycled index.
        m_objects[index] = gameObject;

        return index;
    }

    /// <summary>
    /// Only an index that is still mapped gets queued, so releasing the same index twice does not
    /// queue it twice.
    /// </summary>
    void ReturnUsedIndex(int index)
    {
        if (m_objects.ContainsKey(index))
        {
            m_notUesIndex.Enqueue(index);
            m_objects.Remove(index);
        }
    }




    public GameObject GetGameObjectByIndex(int index)
    {
        if (!m_objects.ContainsKey(index))
        {
            return null;
        }
        return m_objects[index];
    }

    /// <summary>
    /// Scans linearly; with several matches, which one is returned depends on dictionary
    /// enumeration order. Returns -1 when none match.
    /// </summary>
    public int GetGameObjectIndexByName(string name)
    {
        GameObject gameObject;
        foreach (KeyValuePair<int, GameObject> keyValue in m_objects)
        {
            gameObject = keyValue.Value;
            if (gameObject != null && gameObject.name.CompareTo(name) == 0)
            {
                return keyValue.Key;
            }
        }

        return -1;
    }


    public List<int> GetAllGameObjectIndexByName(string name)
    {
        GameObject gameObject;
        List<int> indexes = new List<int>();
        foreach (KeyValuePair<int, GameObject> keyValue in m_objects)
        {
            gameObject = keyValue.Value;
            if (gameObject != null && gameObject.name.CompareTo(name) == 0)
            {
                indexes.Add(keyValue.Key);
            }
        }

        return indexes;
    }


    public void LogGameObjectCount()
    {
    }


    public void UnloadGameObject(int index)
    {
        ReturnUsedIndex(index);
    }


    /// <summary>
    /// Duplicates are not filtered; a child added twice is released twice, which ReturnUsedIndex
    /// tolerates.
    /// </summary>
    public void AddToParent(int parent, int child)
    {
        if (m_childIndex.ContainsKey(parent))
        {
            m_childIndex[parent].Add(child);
        }
        else
        {
            List<int> childs = new List<int>();
            childs.Add(child);
            m_childIndex[parent] = childs;
        }
    }
    /// <summary>
    /// Releases each child's index but not the parent's own. Any m_childIndex list held by a child
    /// is left in place.
    /// </summary>
    public void ClearChilds(int parent)
    {
        if (m_childIndex.ContainsKey(parent))
        {
            List<int> childs = m_childIndex[parent];

            int count = childs.Count;
            for (int i = 0; i < count; ++i)
            {
                int index = childs[i];
                ReturnUsedIndex(index);

            }
            m_childIndex.Remove(parent);
        }
       
    }
}
