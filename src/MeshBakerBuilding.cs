/*
 * Adds or removes objects in a MB3_MultiMeshBaker found among this object's children when Start
 * runs. Both overloads take, from each given object, the first child carrying a
 * SkinnedMeshRenderer or a MeshRenderer. They pass that child to AddDeleteGameObjects as additions
 * or deletions and then call Apply. Calls made before Start find mbd unassigned.
 */
using UnityEngine;
using DigitalOpus.MB.Core;
using ProtoBuf;
using SLua;

[CustomLuaClass]
public class MeshBakerBuilding : MonoBehaviour
{
    MB3_MultiMeshBaker mbd;
    // Use this for initialization
    void Start()
    {
        mbd = GetComponentInChildren<MB3_MultiMeshBaker>();
    }
    /// <summary>
    /// Indices are resolved through ObjectIndexManager; an index with no object leaves a null slot
    /// in objs at that position.
    /// </summary>
    public void ApplyMeshBakerObj(int[] gameObjects, bool add = true, bool skinMesh = false)
    {
        int count = gameObjects.Length;
        GameObject[] objs = new GameObject[count];
        for (int i = 0; i < gameObjects.Length; i++)
        {
            var index = gameObjects[i];
            GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(index);
            if (go != null)
            {
                if (skinMesh)
                {
                    objs[i] = go.transform.GetComponentInChildren<SkinnedMeshRenderer>().gameObject;
                }
                else
                {
                    objs[i] = go.transform.GetComponentInChildren<MeshRenderer>().gameObject;

                }

            }

        }

        // Baking and Apply run only for a non-empty index array.
        if (count > 0)
        {
            if (add)
            {
                mbd.AddDeleteGameObjects(objs, null, true);
            }
            else
            {
                mbd.AddDeleteGameObjects(null, objs, true);
            }

            mbd.Apply();
        }
    }

    /// <summary>
    /// Single-object form with no lookup; the given object is used directly.
    /// </summary>
    public void ApplyMeshBakerObj(GameObject gameObject, bool add = true, bool skinMesh = false)
    {

        GameObject[] objs = new GameObject[1];
        if (skinMesh)
        {
            objs[0] = gameObject.transform.GetComponentInChildren<SkinnedMeshRenderer>().gameObject;
        }
        else
        {
            objs[0] = gameObject.transform.GetComponentInChildren<MeshRenderer>().gameObject;

        }

        if (add)
        {
            mbd.AddDeleteGameObjects(objs, null, true);
        }
        else
        {
            mbd.AddDeleteGameObjects(null, objs, true);
        }

        mbd.Apply();
    }
}
