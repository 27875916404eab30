/*
 * List of RaycastResult exposed to Lua; get takes a 1-based index as Lua does, so get(1) returns
 * the first result.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
public class RaycastList : List<RaycastResult>
{
    public void Add(RaycastResult raycast)
    {
       base.Add(raycast);
    }

    public int Count
    {
        get
        {
            return base.Count;
        }
    }
    public RaycastResult get(int index)
    {
        return base[index - 1];
    }
}
