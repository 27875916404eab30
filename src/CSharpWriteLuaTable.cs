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
        // Keys start at 0, unlike the 1-based rows the reader expects.
        for (int i = 0; i < objList.Count; i++)
        {
            newLuaTable[i] = objList[i];
        }
        return newLuaTable;
    }
}
