/*
 * List<Vector3> exposed to Lua, whose get takes a 1-based index, so get(1) returns the first
 * vector.
 */
using UnityEngine;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
public class Vector3List : List<Vector3> {

    public void Add(Vector3 vec)
    {
      base.Add(vec);      
    }
    public int Count
    {
        get
        {
            return base.Count;
        }
    }

    public Vector3 get(int index)
    {
        return base[index - 1];
    }

}
