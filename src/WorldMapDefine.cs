using SLua;
using UnityEngine;
using pbdefine;

/// <summary>
/// Empty type kept as a Lua-side definition holder.
/// </summary>
public class WorldMapDefine {
}
