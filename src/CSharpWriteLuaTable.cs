using UnityEngine;
using System.Collections.Generic;
using SLua;

/**
 * C#写入lua表对象
 */ 
class CSharpWriteLuaTable
{
    /**
     * 创建目标表
     * */
    public static LuaTable CreateLuaTable<T>(List<T> objList) {
        LuaTable newLuaTable = new LuaTable(LuaSvr.mainState);
        // Keys start at 1, as Lua arrays do.
        for (int i = 0; i < objList.Count; i++)
        {
            newLuaTable[i + 1] = objList[i];
        }
        return newLuaTable;
    }
}
