/*
 * A Lua-callable singleton that forwards map commands to the MapManager component. It finds that
 * component by name on each call, so a missing MapManager turns jump, removeEmpty and
 * DespawnResource into no-ops. move instead drives the CharacterController on ViewAndCollider.
 */
using UnityEngine;
using SLua;






[CustomLuaClass]
public class MapController : CSingletonMonoBehaviour<MapController>
{

    public static MapController LuaInstance()
    {
        return Instance;
    }

    public void jump(Vector2 pos, bool animated = false, LuaFunction func = null)
    {
        // The position is divided by 10 before it goes to InitBlockPool, so (235, 40) becomes
        // (23.5, 4).
        Vector2 attrpos = Vector2.zero;
        attrpos.x = pos.x / 10;
        attrpos.y = pos.y / 10;

        MapManager _manager = GetMapManagerScript();
        if (_manager != null)
        {
            ViewController.CameranEnble(true);
            _manager.InitBlockPool(ref attrpos, animated, func);
        }
    }

    public void move(Vector3 pos)
    {
        // CharacterController.Move takes a displacement, not a target point, and it applies
        // collisions along the way.
        GameObject cm = GameObject.Find("ViewAndCollider");
        CharacterController cc = cm.GetComponent<CharacterController>();
        if (cc != null)
        {
            cc.Move(pos);
        }
    }

    public void removeEmpty(Vector2 pos)
    {
        MapManager _manager = GetMapManagerScript();
        if (_manager != null)
        {
            _manager.hideEmptyBlock(pos);
        }
    }


    public void DespawnResource()
    {
		MapManager _manager = GetMapManagerScript();
        if (_manager != null)
        {
            _manager.RemoveAllBlock();
        }
    }
    public MapManager GetMapManagerScript()
    {
        // GameObject.Find only returns active objects, so an inactive MapManager reads as missing.
        GameObject blockManager = GameObject.Find("MapManager");
        if (blockManager != null)
        {
            MapManager _manager = blockManager.GetComponent<MapManager>();
            return _manager;
        }
        else
        {
            return null;
        }
    }
}
