/*
 * Wraps a Lua table so recorders can read typed fields by key and push new ones.
 */
using System.Collections.Generic;
using SLua;

public class RecordData
{
    LuaTable m_luaTable;
    public List<string > keyNames;

    public RecordData(LuaTable t)
    {
        SetTable(t);
    }

    /// <summary>
    /// 从表中拿键值
    /// </summary>
    public T GetValue<T>(string key)
    {
        object tempObj = m_luaTable[key];
        // Convert.ChangeType converts whatever the table holds, so a number read as a string
        // becomes its text; a value that can't be converted throws.
        return (T)System.Convert.ChangeType(tempObj, typeof(T));
    }

    /// <summary>
    /// 从表中 插入新值 
    /// </summary>
    public void PushValue<T>(string key, T value)
    {
        if (m_luaTable != null)
        {
            m_luaTable[key] = value;
        }
    }

    /// <summary>
    /// 设置 表
    /// </summary>
    /// <param name="T"></param>
    public void SetTable(LuaTable T)
    {
        m_luaTable = T;
    }
}
