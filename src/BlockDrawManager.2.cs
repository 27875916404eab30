/*
 * Gathers mesh renderers from indexed objects into a render list and assigns render queues to
 * materials by name. StartFillRenderList clears the list, so it must run before each new round of
 * AddRenderObj calls.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using SLua;

[CustomLuaClass]
public partial class BlockDrawManager : MonoBehaviour
{
    private void Awake()
    {
        m_combineS = new CCombineMesh();
    }
    public void TestLog()
    {
    }

    public void StartFillRenderList()
    {
        renderList.Clear();
    }
    public void AddRenderObj(int item)
    {
        GameObject obj = ObjectIndexManager.Instance.GetGameObjectByIndex(item);
        Transform[] trans = obj.GetComponentsInChildren<Transform>();
        foreach (Transform t in trans)
        {
            // GetComponentsInChildren also returns the root itself; only meshes without a TextMesh
            // are kept, which keeps text labels out of the list.
            if(t.gameObject.GetComponent<MeshRenderer>() != null && t.gameObject.GetComponent<TextMesh>() == null) {
                renderList.Add(t.gameObject);
            }
        }
    }
    public void CombineMeshes()
    {
    }
    public void SetRenderObjRenderQueue(int queue, int lakeQueue)
    {
        Dictionary<string, GameObject>.Enumerator go = m_matObjDic.GetEnumerator();
        while (go.MoveNext())
        {
            MeshRenderer tempR = go.Current.Value.GetComponent<MeshRenderer>();
            if (tempR)
            {
                // Lake wins over Soil if a name holds both; with queue 2000 and lakeQueue 3000,
                // lake and _touying materials get 3000, soil 2999 and the rest 2000.
                if (tempR.material.name.Contains("Lake") || tempR.material.name.Contains("_touying"))
                    tempR.material.renderQueue = lakeQueue;
                else if(tempR.material.name.Contains("Soil"))
                    tempR.material.renderQueue = lakeQueue-1;
                else
                    tempR.material.renderQueue = queue;
            }
        }
    }
}
