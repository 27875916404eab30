using UnityEngine;

/// <summary>
/// The grid's inspector values: the template cell LuaObjectGrid clones, and the Lua cell type and prefab path
/// the scripts read back.
/// </summary>
public partial class UIGrid
{
    public GameObject m_cell;
    public string m_typeName;
    public string m_path;
}
