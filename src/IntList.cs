/*
 * List<int> exposed to Lua, whose get takes a 1-based index, so get(1) returns the first value.
 */
using UnityEngine;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
public class IntList : List<int>
{

    public void Add(int vec)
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

    public int get(int index)
    {
        return base[index - 1];
    }

}
