/*
 * Keeps a static cache of scene GameObjects, keyed by scene name and then object name, for calls
 * from Lua. GetSceneObject reads the cache, and on a miss it calls LoadSceneObject. That finds the
 * object with GameObject.Find by name, or as a child of a named parent, and stores it under the
 * scene. Most other methods resolve an object this way and then do one thing to it: activate,
 * move, reparent, tween, bind or hook pointer events. When the object is missing they do nothing
 * or return null or Vector3.zero. The camera helpers turn screen points into rays and ground-plane
 * points.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using SLua;
using System;

[CustomLuaClassAttribute]
///查找场景对象
public class LuaSceneObjectFind : Singleton<LuaObjectUtils>
{
    ///键是场景名，值是一个键为对象名，值为对象的字典
    static Dictionary<string, Dictionary<string, GameObject>> sceneObjs = new Dictionary<string, Dictionary<string, GameObject>>();
    
    
    /// <summary>
    /// Maps int keys set through SetStringParamCache to scene and object names.
    /// GetObjectPositionX/Y/Z read it with the indexer, so a key that was never set throws
    /// KeyNotFoundException.
    /// </summary>
    static Dictionary<int, string> m_stringParamCache = new Dictionary<int, string>();//可以减轻lua层面字符串拓展对象的压力

    /// <summary>
    /// Drops every cached scene table and every int-to-string entry, so later lookups go back to
    /// GameObject.Find.
    /// </summary>
    public static void Clear()
    {
        sceneObjs.Clear();
        m_stringParamCache.Clear();
    }
    /// <summary>
    /// Overwrites any earlier string stored under the same key.
    /// </summary>
    public static void SetStringParamCache(int key,string value)
    {
        m_stringParamCache[key] = value;
    }

    /// <summary>
    /// Finds objName only when it is not cached for the scene, or its cached object was destroyed. A
    /// null result is not stored, so a failed lookup is retried on the next call.
    /// </summary>
    public static void LoadSceneObject(string scene, string objName, string parent)
    {
        Dictionary<string, GameObject> dictionary = null;
        if (sceneObjs.TryGetValue(scene, out dictionary))
        {
            if (!dictionary.ContainsKey(objName) || dictionary[objName] == null)
            {
                // The stale key is dropped first, which keeps the Add calls in FindChildObject
                // from throwing on a duplicate.
                dictionary.Remove(objName);
                FindChildObject(ref dictionary,parent,objName);
            }
        }
        else
        {
            // On the first lookup for this scene, the table is created and registered before the
            // search, so the scene key stays in sceneObjs even when the object is not found.
            dictionary = new Dictionary<string, GameObject>();
            sceneObjs.Add(scene, dictionary);
            FindChildObject(ref dictionary, parent, objName);

        }
    }

    /// <summary>
    /// Tries a global GameObject.Find on childName first. GameObject.Find returns active objects
    /// only, so an inactive child falls through to the parent branch, where Transform.Find searches
    /// beneath the parent. The ref table is never reassigned, so entries land in the caller's table
    /// in place.
    /// </summary>
    public static void FindChildObject(ref Dictionary<string,GameObject> dictionary, string parentName, string childName)
    {
        GameObject go = GameObject.Find(childName);//如果没有父对象，直接把全局对象进行注册

        if (go != null)
        {
            dictionary.Add(childName, go);
        }
        else
        {
            // GetSceneObject passes string.Empty here, so its retries use only the global search.
            if (parentName.Length > 0)//之所以没有进行全局的查询是因为全局查询效率比较低
            {
                go = GameObject.Find(parentName);
                if (go != null)
                {
                    // The parent is cached too, under its own name; the check guards against an
                    // earlier child lookup having already added it.
                    if (!dictionary.ContainsKey(parentName))
                    {
                        dictionary.Add(parentName, go);
                    }

                    Transform child = go.transform.Find(childName);
                    if (child != null)
                    {
                        dictionary.Add(childName, child.gameObject);
                    }
                }
            }
        }


    }


    /// <summary>
    /// Empties the scene's table but keeps the scene key, so later GetSceneObject calls refill it
    /// one object at a time through the global search only.
    /// </summary>
    public static void UnloadSceneObject(string scene)
    {
        Dictionary<string, GameObject> dictionary = null;
        if (sceneObjs.TryGetValue(scene,out dictionary))
        {
            dictionary.Clear();
        }
    }


    /// <summary>
    /// A cached object is destroyed and its entry removed. An uncached name is found globally and
    /// destroyed without caching. Nothing happens if the scene was never loaded.
    /// </summary>
    public static void DestoryObject(string scene, string objName)
    {
        Dictionary<string, GameObject> dictionary = null;
        if (sceneObjs.TryGetValue(scene, out dictionary))
        {
            if (dictionary.ContainsKey(objName))
            {
                GameObject obj = dictionary[objName];
                if (obj != null)
                {
                    GameObject.Destroy(obj);
                }
                dictionary.Remove(objName);
            }
            else
            {
                GameObject obj = GameObject.Find(objName);
                if (obj != null)
                {
                    GameObject.Destroy(obj);
                }
            }
        }
    }

    /// <summary>
    /// The parent is resolved by name through the scene cache, while the child is an
    /// ObjectIndexManager index such as one returned by PushGameObject. worldPositionStays goes
    /// straight to Transform.SetParent: true keeps the child's world pose, false keeps its local
    /// values under the new parent.
    /// </summary>
    public static void SetParent(string scene,int child, string parent,bool worldPositionStays)
    {
        GameObject gameObject = GetSceneObject(scene, parent);
        if(gameObject != null)
        {
            GameObject childGameObject = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(child);
            if (childGameObject != null)
            {
                childGameObject.transform.SetParent(gameObject.transform, worldPositionStays);
            }
        }
    }

    public static Component GetComponent(string scene, string objName,Type component)
    {
        GameObject go = GetSceneObject(scene, objName);
        if (go != null)
        {
            return LuaObjectUtils.GetComponent(go, component);
        }
        return null;
    }

    public static void SetActive(string scene, string objName, bool active)
    {
        GameObject go = GetSceneObject(scene, objName);
        if (go != null)
        {
            go.SetActive(active);
        }
    }
    /// <summary>
    /// With last true the object moves to the end of its parent's child list, which draws it on top
    /// in UI; false moves it to the front.
    /// </summary>
    public static void SetSibling(string scene, string objName, bool last)
    {
        GameObject go = GetSceneObject(scene, objName);
        if (go != null)
        {
            if (last)
            {
                go.transform.SetAsLastSibling();
            }
            else
            {
                go.transform.SetAsFirstSibling();
            }
        }
    }

    ///注册一个单击事件
    public static void RegisterClickEvent(string scene, string objName, LuaFunction callback1, LuaFunction callback2, LuaFunction callback3)
    {
        GameObject go = GetSceneObject(scene, objName);
        if (go != null)
        {
            LuaObjectUtils.AddEntry(go,EventTriggerType.PointerDown,callback1,false);
            LuaObjectUtils.AddEntry(go, EventTriggerType.Drag, callback2, false);
            LuaObjectUtils.AddEntry(go, EventTriggerType.PointerUp, callback3, false);
        }
    }


    public static void DOFieldOfView(string scene, string objName,float endValue,float duration )
    {
        GameObject go = GetSceneObject(scene, objName);
        if (go != null)
        {
            LuaDoTween.DOFieldOfView(go, endValue, duration);
        }

    }

    ///得到本地坐标
    public static Vector3 GetObjectPosition(string scene, string objName)
    { 
        GameObject go = GetSceneObject(scene, objName);
        if (go != null)
        {
           return go.transform.localPosition; 
        }
        return Vector3.zero;
    }
    /// <summary>
    /// These int-key variants let Lua pass two numbers instead of strings. For example, after
    /// SetStringParamCache(1, sceneName) and SetStringParamCache(2, objName), GetObjectPositionX(1,
    /// 2) returns that object's localPosition.x.
    /// </summary>
    public static float GetObjectPositionX(int scene, int objName)
    {
        return GetObjectPosition(m_stringParamCache[scene], m_stringParamCache[objName]).x;
    }
    public static float GetObjectPositionY(int scene, int objName)
    {
        return GetObjectPosition(m_stringParamCache[scene], m_stringParamCache[objName]).y;
    }
    public static float GetObjectPositionZ(int scene, int objName)
    {
        return GetObjectPosition(m_stringParamCache[scene], m_stringParamCache[objName]).z;
    }



    ///设置本地坐标
    public static void SetObjectPosition(string scene, string objName, Vector3 position)
    {
        GameObject go = GetSceneObject(scene, objName);
        if (go != null)
        {
            go.transform.localPosition= position; 
        }
    }
    ///设置世界坐标
    public static void SetObjectWorldPosition(string scene, string objName, Vector3 position)
    {
        GameObject go = GetSceneObject(scene, objName);
        if (go != null)
        {
            go.transform.position = position;
        }
    }

    ///得到世界坐标
    public static Vector3 GetObjectWorldPosition(string scene, string objName)
    {
        GameObject go = GetSceneObject(scene, objName);
        if (go != null)
        {
            return go.transform.position;
        }
        return Vector3.zero;
    }
    /// <summary>
    /// Averages the world positions of direct children only, not deeper descendants. Example:
    /// children at (0,0,0) and (2,0,4) give (1,0,2). With no object or no children it returns
    /// Vector3.zero, and the count check avoids dividing by zero.
    /// </summary>
    public static Vector3 GetChildCenterPosition(string scene, string objName)
    {
        GameObject go = GetSceneObject(scene, objName);
        Vector3 position=Vector3.zero;
        if (go != null)
        {
            int count = go.transform.childCount;
            for(int i=0;i< count; ++i)
            {
                position += go.transform.GetChild(i).position;
            }
            if (count > 0)
            {
                position /= count;
            }
        }
        return position;
    }
    public static LuaBehaviour BindLuaBehaviour(string scene, string objName)
    {
        GameObject go = GetSceneObject(scene, objName);
        if (go != null)
        {
            return LuaObjectUtils.BindLuaBehaviour(go);
        }
        return null;
    }
   

    /// <summary>
    /// A miss also covers a cached object that was destroyed, since Unity's null check sees it as
    /// null; LoadSceneObject then finds the object again.
    /// </summary>
    public static GameObject GetSceneObject(string scene, string objName)
    {        
        GameObject go =  GetSceneObjectOnce(scene, objName);
        if (go == null)
        {
            //场景可能被卸载了，需要重新加载,这里先试一下重新加载指向物体
            LoadSceneObject(scene, objName, string.Empty);
            go = GetSceneObjectOnce(scene, objName);
        }
        return go;
    }


    /// <summary>
    /// Reads the cache with no search. A destroyed object still stored here is returned and
    /// compares equal to null.
    /// </summary>
    static GameObject GetSceneObjectOnce(string scene, string objName)
    {
        if (sceneObjs.ContainsKey(scene))
        {
            var dictionary = sceneObjs[scene];
            if (dictionary.ContainsKey(objName))
            {
                return dictionary[objName];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns screen x and y in pixels, with z the distance in world units from the camera.
    /// </summary>
    public static Vector3 WorldToScreenPoint(Vector3 point)
    {
        Vector3 position = Vector3.zero;
        //Lua层第一次进行入口调用时，主摄像机为空值，情况很少，但非常容易出错
        if (Camera.main == null)
        {
            ViewController.CameranEnble(true);
            position = Camera.main.WorldToScreenPoint(point);
            ViewController.CameranEnble(false);
        }
        else
        {
            position = Camera.main.WorldToScreenPoint(point);
        }
        return position;
    }

    public static Ray ScreenPointToRay(Vector3 point)
    {
        //Lua层第一次进行入口调用时，主摄像机为空值，情况很少，但非常容易出错
        if (Camera.main == null)
        {
            ViewController.CameranEnble(true);
            Ray ray = Camera.main.ScreenPointToRay(point);
            ViewController.CameranEnble(false);
            return ray;
        }
        return Camera.main.ScreenPointToRay(point);
    }


    /// <summary>
    /// Intersects the screen ray with the world plane y = 0. t = -origin.y / direction.y is the
    /// distance along the ray to that plane, x and z are read there, and y stays 0. Example: origin
    /// (0,12,-10) and direction (0,-0.6,0.8) give t = 20 and the point (0,0,6). A direction.y of 0
    /// yields an infinite or NaN result.
    /// </summary>
    public static Vector3 CalculatePoint(Vector3 point)
    {
        Vector3 position = Vector3.zero;
        Ray ray = ScreenPointToRay(point);
        float z = -ray.origin.y / (ray.direction.y);
        position.x = ray.origin.x + z * ray.direction.x;
        position.z = ray.origin.z + z * ray.direction.z;
        return position;
    }


    //判断是否点下了下一回合按钮
    public static bool IsClickNextRoundButton(Vector3 point,int layer)
    {
        if (EventSystem.current.IsPointerOverGameObject() == false)
        {
            Ray ray = ScreenPointToRay(point);
            RaycastHit[] rays = Physics.RaycastAll(ray);

            for (int i = 0; i < rays.Length; ++i)
            {
                if (layer == rays[i].collider.gameObject.layer)
                {
                    return  true;
                }
            }
            return false;
        }
        return false;
    }


    ///因为这里只有大富翁，主城地图的地块需要返回坐标
    public static Component ClickWorldMapBlock(Vector3 point,string tag)
    {
        Ray ray = ScreenPointToRay(point);
        RaycastHit[] rays = Physics.RaycastAll(ray);
        for (int i = 0; i < rays.Length; ++i)
        {
            if (rays[i].collider.gameObject.CompareTag(tag))
            {
               return rays[i].collider.gameObject.GetComponent<MonsterInfo>();
            }
        }

        return null;
    }
 
}
