// Stand-in for SLua.LuaObject: the binding helpers. This first part gives C# objects pushed to Lua a metatable and
// registers the bindings; the lua-bridge work adds the rest of the helpers the generated Lua_*.cs files call.
using System;

namespace SLua
{
    public partial class LuaObject
    {
        internal static void SetMetatable(LuaState state, Type type)
        {
            if (state.lua.NewMetaTable("SLua.Object")) { }
            state.lua.SetMetaTable(-2);
        }

        internal static void Bind(LuaState state) { }
    }
}
