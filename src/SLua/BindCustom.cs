/*
 * Collects the registration methods of the generated Lua wrapper classes into one array of
 * Action<IntPtr>, so that a caller can run each in turn against the same IntPtr.
 */
using System;

namespace SLua
{
    /// <summary>
    /// The generated bindings of the project's classes; LuaSvr registers each at start.
    /// </summary>
    [LuaBinder(3)]
    public class BindCustom
    {
        /// <summary>
        /// A new array is built on every call, so a caller may change the returned one without
        /// affecting later calls.
        /// </summary>
        public static Action<IntPtr>[] GetBindList()
        {
            // The 29 entries are method groups converted to delegates; none of them runs here, and
            // they keep the listed order.
            Action<IntPtr>[] list =
            {
                Lua_ActorRendererBase.reg,
                Lua_CSharpMainScene.reg,
                Lua_CSharpUtils.reg,
                Lua_DG_Tweening_DOTweenInspectorMode.reg,
                Lua_DG_Tweening_Plugins_QuaternionPlugin.reg,
                Lua_DG_Tweening_Plugins_SpiralPlugin.reg,
                Lua_DontDestroy.reg,
                Lua_DownloadManager.reg,
                Lua_HeroShow.reg,
                Lua_HttpClientManager.reg,
                Lua_IntList.reg,
                Lua_LordGameObjectPreloader.reg,
                Lua_LordSideInfo.reg,
                Lua_LuaObjectGrid.reg,
                Lua_LuaSceneObjectFind.reg,
                Lua_NetChecker.reg,
                Lua_ParticleAutoDestruction.reg,
                Lua_PathLine.reg,
                Lua_PlotsData.reg,
                Lua_Property.reg,
                Lua_ResourcePoolManager.reg,
                Lua_RoleShaderChange.reg,
                Lua_SceneLoader.reg,
                Lua_SDKInterface.reg,
                Lua_UnityEngine_GameObject.reg,
                Lua_Vector3List.reg,
                Lua_ViewController.reg,
                Lua_WorldArmy.reg,
                Lua_ZombieSpawn.reg,
            };
            return list;
        }
    }
}
