/*
 * Builds a render list from indexed objects and merges it by material. StartFillRenderList clears
 * the list, and AddRenderObj then adds every child that has a MeshRenderer but no TextMesh.
 * CombineMeshes passes the list and the shared dictionaries to CCombineMesh.
 * SetRenderObjRenderQueue then sets a draw order on each object in m_matObjDic according to its
 * material name, so the combine step has to run before it.
 */
using UnityEngine;
using System.Collections.Generic;
using SLua;


[CustomLuaClass]
public class BlockDrawManager : MonoBehaviour
{
	//平面渲染 列表、字典
	List<GameObject> renderList = new List<GameObject>();

	[HideInInspector]
	public Dictionary<string, GameObject> m_matObjDic = new Dictionary<string, GameObject>();
	public GameObject meshObj;

	//合并网格
	[HideInInspector]
	public CCombineMesh m_combineS;

	public Dictionary<string, Material> m_materialsDic = new Dictionary<string, Material>();
	
	void Awake()
	{
		m_combineS = new CCombineMesh();
	}

	//test method


	public void TestLog()
	{
	}


	public void StartFillRenderList()
	{
		renderList.Clear();
	}
	
	public void AddRenderObj(int item)
	{
		GameObject gameObject = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(item);
		// GetComponentsInChildren also returns the root's own Transform, so the indexed object
		// itself is added when it carries a MeshRenderer.
		Transform[] childs = gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform t in childs)
		{
			// A TextMesh also draws through a MeshRenderer, so text objects are skipped here and
			// stay out of the merge.
			if(t.gameObject.GetComponent<MeshRenderer>() != null && t.gameObject.GetComponent<TextMesh>()==null)
			{
				renderList.Add(t.gameObject);
			}
		}
	}

	public void CombineMeshes()
	{
		// Every argument is passed by ref, so CCombineMesh may replace meshObj, the list or either
		// dictionary rather than only filling them.
		m_combineS.CombinedMeshWithSameMat(ref meshObj, ref renderList, ref m_matObjDic, ref m_materialsDic);
	}

	//设置渲染对象顺序
	public void SetRenderObjRenderQueue(int queue, int lakeQueue)
	{
		using (var e = m_matObjDic.GetEnumerator())
		{
			while(e.MoveNext())
			{
				MeshRenderer mr = e.Current.Value.GetComponent<MeshRenderer>();
				if (mr)
				{
					// The name tests run in order. Lake and _touying materials get lakeQueue, and
					// Soil gets one less, so with lakeQueue 3000 soil draws at 2999 just before
					// them. Everything else gets queue. Reading mr.material gives this renderer
					// its own material instance.
					if (mr.material.name.Contains("Lake") || mr.material.name.Contains("_touying"))
					{
						mr.material.renderQueue = lakeQueue;
					}
					else if (mr.material.name.Contains("Soil"))
					{
						mr.material.renderQueue = lakeQueue - 1;
					}
					else
					{
						mr.material.renderQueue = queue;
					}
				}
			}
		}
	}
}
