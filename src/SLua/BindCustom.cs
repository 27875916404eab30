using System;

namespace SLua
{
    /// <summary>
    /// The generated bindings of the project's classes; LuaSvr registers each at start.
    /// </summary>
    [LuaBinder(3)]
    public class BindCustom
    {
        public static Action<IntPtr>[] GetBindList()
        {
            Action<IntPtr>[] list =
            {
                Lua_CSharpUtils.reg,
                Lua_DG_Tweening_DOTweenInspectorMode.reg,
                Lua_DG_Tweening_Plugins_QuaternionPlugin.reg,
                Lua_DG_Tweening_Plugins_SpiralPlugin.reg,
                Lua_DontDestroy.reg,
                Lua_DownloadManager.reg,
                Lua_HttpClientManager.reg,
                Lua_IntList.reg,
                Lua_NetChecker.reg,
                Lua_PathLine.reg,
                Lua_PlotsData.reg,
                Lua_SceneLoader.reg,
                Lua_SDKInterface.reg,
                Lua_UnityEngine_GameObject.reg,
                Lua_Vector3List.reg,
            };
            return list;
        }
    }
}
