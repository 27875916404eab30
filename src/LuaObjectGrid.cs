/*
 * Lets Lua work with UIGrid components through integer handles kept by ObjectIndexManager. It can
 * read a grid's type name or path, clone its cell template into a newly indexed object, and
 * destroy an indexed object. A handle that resolves to no object gives null or an empty string
 * from the lookups, and -1 from cloning.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;

[CustomLuaClass]
public class LuaObjectGrid : Singleton<LuaObjectUtils>
{
    public LuaObjectGrid()
    {

    }


    public static LuaObjectUtils LuaInstance()
    {
        return Singleton<LuaObjectUtils>.Instance;
    }

    public static UIGrid GetUIGrid(int gameObject)
    {
        // The argument is an ObjectIndexManager index, not a Unity instance id.
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            UIGrid uilist = go.GetComponent<UIGrid>();
            return uilist;
        }

        return null;
    }

    public static string GetUIGridTypeName(int gameObject)
    {
        // Starts as empty so Lua always gets a string, even when the handle is stale.
        string typeName = string.Empty;
        UIGrid component = GetUIGrid(gameObject);
        if (component != null)
        {
            typeName = component.m_typeName;
        }
        return typeName;
    }

    /// <summary>
    /// A trick to get prefab path in Lua
    /// </summary>
    public static string GetUIGridPath(int gameObject)
    {
        string path = string.Empty;
        UIGrid component = GetUIGrid(gameObject);
        if (component != null)
        {
            path = component.m_path;
        }
        return path;
    }

    /// <summary>
    /// 在UI上实例化一个预设物
    /// </summary>
    public static int InitUIGrid(int gameObject)
    {
        UIGrid list = GetUIGrid(gameObject);
        if (list != null)
        {
            var binder = GameObject.Instantiate(list.m_cell);
            // Activated so the clone shows even if the template cell is inactive.
            binder.gameObject.SetActive(true);
            // The clone is not parented here, and Lua receives its new handle.
            int index = Singleton<ObjectIndexManager>.Instance.PushGameObject(binder.gameObject);
            return index;
        }
        return -1;
    }

    public static void Destory(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            GameObject.Destroy(obj);
            // The handle is unregistered only after the object is destroyed.
            Singleton<ObjectIndexManager>.Instance.UnloadGameObject(gameObject);
            Singleton<ObjectIndexManager>.Instance.ClearChilds(gameObject);
        }
    }
}
