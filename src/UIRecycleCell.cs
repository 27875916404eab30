using System;
using UnityEngine;

/// <summary>
/// One cell type of a UIRecycleScroll: its template, and the Lua view name the scroll hands to Lua to build it.
/// </summary>
[Serializable]
public class UIRecycleCell
{
    public RectTransform rectTrans;
    public string LuaName;
}
