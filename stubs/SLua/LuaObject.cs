// Stand-in for SLua.LuaObject and LuaDLL: the helpers the generated Lua_*.cs bindings call (type tables, members,
// argument checks, pushes, errors), the class metatables that give C# objects their members in Lua (with base
// types), and the registration of C# classes that have no generated binding, by reflection over their public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using KeraLua;
using UnityEngine;

namespace SLua
{
    [AttributeUsage(AttributeTargets.Class)]
    public class LuaBinderAttribute : Attribute
    {
        public int order;
        public LuaBinderAttribute(int order) { this.order = order; }
    }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr l) { return Lua.FromIntPtr(l).GetTop(); }
        public static void lua_pushstring(IntPtr l, string s) { Lua.FromIntPtr(l).PushString(s); }
        public static void lua_pop(IntPtr l, int n) { Lua.FromIntPtr(l).Pop(n); }
    }

    public partial class LuaObject
    {
        // The Lua side of the classes: a C function returns (true, results...) or (false, message); wrap turns the
        // second into a Lua error. An instance metatable keeps methods, getters and setters and looks in its parent's
        // when it has no such member; a static table does the same with its statics.
        const string Boot = @"
local lib = {}
local function check(ok, ...)
  if ok then return ... end
  error((...), 2)
end
function lib.wrap(cf) return function(...) return check(cf(...)) end end
function lib.newclass(name)
  local mt = { __methods = {}, __getters = {}, __setters = {}, __name = name }
  mt.__index = function(u, k)
    local c = mt
    while c do
      local f = c.__methods[k]
      if f ~= nil then return f end
      local g = c.__getters[k]
      if g then return g(u) end
      c = c.__parent
    end
    if type(k) == 'number' and mt.__item then return mt.__item(u, k) end
    return nil
  end
  mt.__newindex = function(u, k, v)
    local c = mt
    while c do
      local s = c.__setters[k]
      if s then s(u, v) return end
      c = c.__parent
    end
    error('cannot set ' .. tostring(k) .. ' on ' .. name, 2)
  end
  mt.__tostring = function(u) return name end
  local S = {}
  local sm = { __getters = {}, __setters = {}, __S = S }
  sm.__index = function(t, k)
    local c = sm
    while c do
      local v = rawget(c.__S, k)
      if v ~= nil then return v end
      local g = c.__getters[k]
      if g then return g(t) end
      c = c.__parent
    end
    return nil
  end
  sm.__newindex = function(t, k, v)
    local c = sm
    while c do
      local s = c.__setters[k]
      if s then s(t, v) return end
      c = c.__parent
    end
    rawset(t, k, v)
  end
  setmetatable(S, sm)
  mt.__static = sm
  return mt, S
end
function lib.setglobal(path, v)
  local t = _G
  local parts = {}
  for p in string.gmatch(path, '[^%.]+') do parts[#parts + 1] = p end
  for i = 1, #parts - 1 do
    t[parts[i]] = t[parts[i]] or {}
    t = t[parts[i]]
  end
  t[parts[#parts]] = v
end
return lib";

        static readonly Dictionary<string, string> s_operators = new Dictionary<string, string>
        {
            { "op_Addition", "__add" }, { "op_Subtraction", "__sub" }, { "op_Multiply", "__mul" }, { "op_Division", "__div" },
            { "op_UnaryNegation", "__unm" }, { "op_Equality", "__eq" }, { "op_LessThan", "__lt" }, { "op_LessThanOrEqual", "__le" },
        };

        /// <summary>What one state knows: its helper library, the class of each type and the static tables' types.</summary>
        internal sealed class StateInfo
        {
            internal int lib;
            internal readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();
            internal readonly Dictionary<IntPtr, Type> statics = new Dictionary<IntPtr, Type>();
            internal readonly HashSet<Type> bound = new HashSet<Type>();
            internal readonly List<Delegate> keep = new List<Delegate>();
            internal KeraLua.LuaFunction gc;
        }

        /// <summary>A binding's members between getTypeTable and createTypeMetatable.</summary>
        sealed class Pending
        {
            internal string name;
            internal readonly List<KeyValuePair<string, LuaCSFunction>> methods = new List<KeyValuePair<string, LuaCSFunction>>();
            internal readonly List<Tuple<string, LuaCSFunction, LuaCSFunction, bool>> props = new List<Tuple<string, LuaCSFunction, LuaCSFunction, bool>>();
        }

        static Pending s_pending;

        public LuaObject() { }

        internal static StateInfo Info(LuaState state)
        {
            if (state.info == null)
            {
                state.info = new StateInfo();
                state.info.gc = l =>
                {
                    IntPtr block = Lua.FromIntPtr(l).ToUserData(1);
                    if (block != IntPtr.Zero) state.cache.Release(System.Runtime.InteropServices.Marshal.ReadInt32(block));
                    return 0;
                };
                Lua L = state.lua;
                L.LoadString(Boot, "slua");
                L.Call(0, 1);
                state.info.lib = L.Ref(LuaRegistry.Index);
            }
            return state.info;
        }

        // ---- registration used by the generated bindings ----

        public static void getTypeTable(IntPtr l, string t)
        {
            s_pending = new Pending { name = t };
        }

        public static void getEnumTable(IntPtr l, string t)
        {
            Lua L = Lua.FromIntPtr(l);
            L.NewTable();
            L.PushCopy(-1);
            SetGlobal(LuaState.get(l), t);
        }

        public static void addMember(IntPtr l, int v, string name)
        {
            Lua L = Lua.FromIntPtr(l);
            L.PushInteger(v);
            L.SetField(-2, name);
        }

        public static void addMember(IntPtr l, LuaCSFunction func)
        {
            s_pending.methods.Add(new KeyValuePair<string, LuaCSFunction>(func.Method.Name, func));
        }

        public static void addMember(IntPtr l, LuaCSFunction func, bool instance)
        {
            string name = func.Method.Name;
            s_pending.methods.Add(new KeyValuePair<string, LuaCSFunction>(instance || name.EndsWith("_s") ? name : name + "_s", func));
        }

        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool isInstance)
        {
            s_pending.props.Add(Tuple.Create(name, get, set, isInstance));
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
        {
            createTypeMetatable(l, con, self, null);
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            LuaState state = LuaState.get(l);
            Pending p = s_pending;
            s_pending = null;
            Info(state).bound.Add(self);
            int mt = NewClass(state, self, p.name, parent != null ? parent : self.BaseType);
            foreach (var m in p.methods)
            {
                string name = m.Key;
                if (s_operators.TryGetValue(name, out string meta)) SetFunction(state, mt, null, meta, m.Value);
                else if (name.EndsWith("_s")) SetFunction(state, mt, "S", name.Substring(0, name.Length - 2), m.Value);
                else SetFunction(state, mt, "__methods", name, m.Value);
            }
            foreach (var prop in p.props)
            {
                if (prop.Item2 != null) SetFunction(state, mt, prop.Item4 ? "__getters" : "static.__getters", prop.Item1, prop.Item2);
                if (prop.Item3 != null) SetFunction(state, mt, prop.Item4 ? "__setters" : "static.__setters", prop.Item1, prop.Item3);
            }
            if (con != null) SetFunction(state, mt, "static.__call", null, con);
            PushStatic(state, mt);
            SetGlobal(state, p.name);
        }

        // ---- classes ----

        /// <summary>Makes the class of a type (its instance metatable and static table) with the parent's class above it.</summary>
        static int NewClass(LuaState state, Type type, string name, Type parent)
        {
            StateInfo info = Info(state);
            int parentMt = parent != null && parent != typeof(object) && parent != typeof(ValueType) ? ClassOf(state, parent) : 0;
            Lua L = state.lua;
            L.RawGetInteger(LuaRegistry.Index, info.lib);
            L.GetField(-1, "newclass");
            L.PushString(name);
            L.Call(1, 2);
            info.statics[L.ToPointer(-1)] = type;
            L.Pop(1);
            if (parentMt != 0)
            {
                L.RawGetInteger(LuaRegistry.Index, parentMt);
                L.SetField(-2, "__parent");
                L.GetField(-1, "__static");
                L.RawGetInteger(LuaRegistry.Index, parentMt);
                L.GetField(-1, "__static");
                L.SetField(-3, "__parent");
                L.Pop(2);
            }
            L.PushCFunction(info.gc);
            L.SetField(-2, "__gc");
            int mt = L.Ref(LuaRegistry.Index);
            L.Pop(1);
            info.classes[type] = mt;
            return mt;
        }

        static void PushStatic(LuaState state, int mt)
        {
            Lua L = state.lua;
            L.RawGetInteger(LuaRegistry.Index, mt);
            L.GetField(-1, "__static");
            L.GetField(-1, "__S");
            L.Remove(-2);
            L.Remove(-2);
        }

        /// <summary>Sets a wrapped C function into the class: "__methods", "S" (statics), "static.__getters", ... or the metatable.</summary>
        static void SetFunction(LuaState state, int mt, string where, string key, LuaCSFunction f)
        {
            StateInfo info = Info(state);
            Lua L = state.lua;
            KeraLua.LuaFunction native = l => f(l);
            info.keep.Add(native);
            L.RawGetInteger(LuaRegistry.Index, mt);
            int pops = 1;
            if (where == "static.__call") { L.GetField(-1, "__static"); pops = 2; key = "__call"; }
            else if (where == "S") { L.GetField(-1, "__static"); L.GetField(-1, "__S"); pops = 3; }
            else if (where != null && where.StartsWith("static.")) { L.GetField(-1, "__static"); L.GetField(-1, where.Substring(7)); pops = 3; }
            else if (where != null) { L.GetField(-1, where); pops = 2; }
            L.RawGetInteger(LuaRegistry.Index, info.lib);
            L.GetField(-1, "wrap");
            L.Remove(-2);
            L.PushCFunction(native);
            L.Call(1, 1);
            L.SetField(-2, key);
            L.Pop(pops);
        }

        static void SetGlobal(LuaState state, string path)
        {
            Lua L = state.lua;
            L.RawGetInteger(LuaRegistry.Index, Info(state).lib);
            L.GetField(-1, "setglobal");
            L.Remove(-2);
            L.PushString(path);
            L.PushCopy(-3);
            L.Call(2, 0);
            L.Pop(1);
        }

        /// <summary>The class of a type: its binding's, or one made by reflection over its public members.</summary>
        internal static int ClassOf(LuaState state, Type type)
        {
            StateInfo info = Info(state);
            if (info.classes.TryGetValue(type, out int mt)) return mt;
            mt = NewClass(state, type, type.Name, type.BaseType);
            Reflect(state, type, mt);
            return mt;
        }

        /// <summary>Registers a class marked [CustomLuaClass] that has no generated binding, under its full name.</summary>
        internal static void Register(LuaState state, Type type)
        {
            int mt = ClassOf(state, type);
            PushStatic(state, mt);
            SetGlobal(state, type.FullName.Replace('+', '.'));
        }

        static void Reflect(LuaState state, Type type, int mt)
        {
            const BindingFlags Flags = BindingFlags.Public | BindingFlags.DeclaredOnly;
            foreach (var group in type.GetMethods(Flags | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => !m.IsSpecialName && !m.IsGenericMethodDefinition).GroupBy(m => m.Name))
            {
                MethodInfo[] overloads = group.ToArray();
                bool isStatic = overloads[0].IsStatic;
                SetFunction(state, mt, isStatic ? "S" : "__methods", group.Key, l => CallMethod(l, overloads, isStatic));
            }
            foreach (PropertyInfo p in type.GetProperties(Flags | BindingFlags.Instance | BindingFlags.Static))
            {
                if (p.GetIndexParameters().Length > 0) continue;
                bool isStatic = (p.GetMethod ?? p.SetMethod).IsStatic;
                PropertyInfo prop = p;
                if (p.GetMethod != null && p.GetMethod.IsPublic)
                    SetFunction(state, mt, isStatic ? "static.__getters" : "__getters", p.Name, l => Guard(l, L => { LuaState.get(l).Push(L, prop.GetValue(isStatic ? null : Self(L))); return 1; }));
                if (p.SetMethod != null && p.SetMethod.IsPublic)
                    SetFunction(state, mt, isStatic ? "static.__setters" : "__setters", p.Name, l => Guard(l, L => { prop.SetValue(isStatic ? null : Self(L), ToType(L, 2, prop.PropertyType)); return 0; }));
            }
            foreach (FieldInfo f in type.GetFields(Flags | BindingFlags.Instance | BindingFlags.Static))
            {
                FieldInfo field = f;
                bool isStatic = f.IsStatic;
                SetFunction(state, mt, isStatic ? "static.__getters" : "__getters", f.Name, l => Guard(l, L => { LuaState.get(l).Push(L, field.GetValue(isStatic ? null : Self(L))); return 1; }));
                if (!f.IsInitOnly && !f.IsLiteral)
                    SetFunction(state, mt, isStatic ? "static.__setters" : "__setters", f.Name, l => Guard(l, L => { field.SetValue(isStatic ? null : Self(L), ToType(L, 2, field.FieldType)); return 0; }));
            }
            ConstructorInfo[] ctors = type.GetConstructors();
            if (ctors.Length > 0 && !type.IsAbstract && !typeof(UnityEngine.Component).IsAssignableFrom(type))
                SetFunction(state, mt, "static.__call", null, l => Guard(l, L =>
                {
                    object[] args;
                    ConstructorInfo c = (ConstructorInfo)Pick(L, ctors, 2, out args);
                    LuaState.get(l).Push(L, c.Invoke(args));
                    return 1;
                }));
            if (typeof(IList).IsAssignableFrom(type))
                SetFunction(state, mt, null, "__item", l => Guard(l, L => { LuaState.get(l).Push(L, ((IList)Self(L))[(int)L.ToNumber(2)]); return 1; }));
        }

        static object Self(Lua L)
        {
            object o = L.Type(1) == LuaType.UserData ? LuaState.get(L.Handle).cache.Get(L, 1) : null;
            if (o == null) throw new ArgumentException("arg 1 expect self, got " + L.TypeName(1));
            return o;
        }

        /// <summary>Runs f, which pushes its results; gives (true, results) or (false, message) as the bindings do.</summary>
        static int Guard(IntPtr l, Func<Lua, int> f)
        {
            Lua L = Lua.FromIntPtr(l);
            int top = L.GetTop();
            try
            {
                // The flag goes in below the results, so f sees only the call's own arguments.
                int n = f(L);
                L.PushBoolean(true);
                L.Insert(top + 1);
                return n + 1;
            }
            catch (Exception e)
            {
                L.SetTop(top);
                return error(l, e);
            }
        }

        static int CallMethod(IntPtr l, MethodInfo[] overloads, bool isStatic)
        {
            return Guard(l, L =>
            {
                object self = isStatic ? null : Self(L);
                object[] args;
                MethodInfo m = (MethodInfo)Pick(L, overloads, isStatic ? 1 : 2, out args);
                object ret = m.Invoke(self, args);
                if (m.ReturnType == typeof(void)) return 0;
                LuaState.get(l).Push(L, ret);
                return 1;
            });
        }

        /// <summary>The first overload whose parameters take the arguments from index first on.</summary>
        static MethodBase Pick(Lua L, MethodBase[] overloads, int first, out object[] args)
        {
            int given = Math.Max(0, L.GetTop() - first + 1);
            foreach (MethodBase m in overloads.OrderBy(o => Math.Abs(o.GetParameters().Length - given)))
            {
                ParameterInfo[] ps = m.GetParameters();
                bool isParams = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute));
                int fixedCount = isParams ? ps.Length - 1 : ps.Length;
                if (given > fixedCount && !isParams) continue;
                if (given < fixedCount && !ps.Skip(given).Take(fixedCount - given).All(p => p.HasDefaultValue)) continue;
                bool ok = true;
                for (int i = 0; i < Math.Min(given, fixedCount) && ok; i++) ok = CanConvert(L, first + i, ps[i].ParameterType);
                if (!ok) continue;
                args = new object[ps.Length];
                for (int i = 0; i < fixedCount; i++)
                    args[i] = i < given ? ToType(L, first + i, ps[i].ParameterType) : ps[i].DefaultValue;
                if (isParams)
                {
                    Type et = ps[ps.Length - 1].ParameterType.GetElementType();
                    Array rest = Array.CreateInstance(et, Math.Max(0, given - fixedCount));
                    for (int i = 0; i < rest.Length; i++) rest.SetValue(ToType(L, first + fixedCount + i, et), i);
                    args[ps.Length - 1] = rest;
                }
                return m;
            }
            throw new ArgumentException("no overload of " + overloads[0].Name + " takes these " + given + " arguments");
        }

        // ---- values ----

        static readonly string[] s_vectorKeys = { "x", "y", "z", "w" };
        static readonly string[] s_colorKeys = { "r", "g", "b", "a" };

        internal static bool CanConvert(Lua L, int p, Type t)
        {
            LuaType lt = L.Type(p);
            if (Nullable.GetUnderlyingType(t) != null) return lt == LuaType.Nil || lt == LuaType.None || CanConvert(L, p, Nullable.GetUnderlyingType(t));
            if (t == typeof(object)) return true;
            switch (lt)
            {
                case LuaType.Nil: case LuaType.None: return !t.IsValueType;
                case LuaType.Boolean: return t == typeof(bool);
                case LuaType.Number: return IsNumber(t) || t.IsEnum || t == typeof(string) || t == typeof(char);
                case LuaType.String: return t == typeof(string) || t == typeof(char) || t == typeof(Type);
                case LuaType.Function: return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                case LuaType.Table:
                    return t == typeof(LuaTable) || t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Quaternion) ||
                        t == typeof(Color) || t.IsArray || IsList(t) || (t == typeof(Type) && LuaState.get(L.Handle).info.statics.ContainsKey(L.ToPointer(p)));
                case LuaType.UserData:
                    object o = LuaState.get(L.Handle).cache.Get(L, p);
                    return o == null || t.IsInstanceOfType(o);
                default: return false;
            }
        }

        static bool IsNumber(Type t)
        {
            return t == typeof(int) || t == typeof(float) || t == typeof(double) || t == typeof(long) || t == typeof(short) || t == typeof(byte) ||
                t == typeof(uint) || t == typeof(ulong) || t == typeof(ushort) || t == typeof(sbyte) || t == typeof(decimal);
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        /// <summary>The Lua value at p as a C# value of type t; a value that cannot be one is an error naming both.</summary>
        internal static object ToType(Lua L, int p, Type t)
        {
            LuaState state = LuaState.get(L.Handle);
            if (!CanConvert(L, p, t)) throw new ArgumentException(string.Format("arg {0} expect {1}, got {2}", p, t.Name, L.TypeName(p)));
            LuaType lt = L.Type(p);
            if (Nullable.GetUnderlyingType(t) != null) t = Nullable.GetUnderlyingType(t);
            if (lt == LuaType.Nil || lt == LuaType.None) return null;
            if (t == typeof(object)) return state.ToObject(L, p);
            switch (lt)
            {
                case LuaType.Boolean: return L.ToBoolean(p);
                case LuaType.Number:
                    double d = L.ToNumber(p);
                    if (t.IsEnum) return Enum.ToObject(t, (long)d);
                    if (t == typeof(string)) return L.ToString(p, false);
                    if (t == typeof(char)) return (char)(int)d;
                    if (t == typeof(float) || t == typeof(double) || t == typeof(decimal)) return Convert.ChangeType(d, t);
                    return Convert.ChangeType(Math.Truncate(d), t);
                case LuaType.String:
                    string s = L.ToString(p, false);
                    if (t == typeof(char)) return s.Length > 0 ? s[0] : '\0';
                    if (t == typeof(Type)) return FindType(s);
                    return s;
                case LuaType.Function:
                    L.PushCopy(p);
                    LuaFunction f = new LuaFunction(state, L.Ref(LuaRegistry.Index));
                    return t == typeof(LuaFunction) ? (object)f : MakeDelegate(t, f);
                case LuaType.Table:
                    if (t == typeof(Type)) return state.info.statics[L.ToPointer(p)];
                    if (t == typeof(LuaTable))
                    {
                        L.PushCopy(p);
                        return new LuaTable(state, L.Ref(LuaRegistry.Index));
                    }
                    if (t == typeof(Vector2)) return new Vector2(Num(L, p, 0, s_vectorKeys), Num(L, p, 1, s_vectorKeys));
                    if (t == typeof(Vector3)) return new Vector3(Num(L, p, 0, s_vectorKeys), Num(L, p, 1, s_vectorKeys), Num(L, p, 2, s_vectorKeys));
                    if (t == typeof(Vector4)) return new Vector4(Num(L, p, 0, s_vectorKeys), Num(L, p, 1, s_vectorKeys), Num(L, p, 2, s_vectorKeys), Num(L, p, 3, s_vectorKeys));
                    if (t == typeof(Quaternion)) return new Quaternion(Num(L, p, 0, s_vectorKeys), Num(L, p, 1, s_vectorKeys), Num(L, p, 2, s_vectorKeys), Num(L, p, 3, s_vectorKeys, 1f));
                    if (t == typeof(Color)) return new Color(Num(L, p, 0, s_colorKeys), Num(L, p, 1, s_colorKeys), Num(L, p, 2, s_colorKeys), Num(L, p, 3, s_colorKeys, 1f));
                    Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                    int n = (int)L.RawLen(p);
                    IList list = t.IsArray ? (IList)Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(t);
                    for (int i = 1; i <= n; i++)
                    {
                        L.RawGetInteger(p, i);
                        object v = ToType(L, L.GetTop(), et);
                        L.Pop(1);
                        if (t.IsArray) list[i - 1] = v; else list.Add(v);
                    }
                    return list;
                default:
                    return state.cache.Get(L, p);
            }
        }

        /// <summary>A vector or colour part: the named field (x, y, z, w or r, g, b, a), else the array slot.</summary>
        static float Num(Lua L, int p, int i, string[] keys, float missing = 0f)
        {
            L.GetField(p, keys[i]);
            if (L.Type(-1) != LuaType.Number)
            {
                L.Pop(1);
                L.RawGetInteger(p, i + 1);
            }
            float v = L.Type(-1) == LuaType.Number ? (float)L.ToNumber(-1) : missing;
            L.Pop(1);
            return v;
        }

        static Type FindType(string name)
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                foreach (string n in new[] { name, "UnityEngine." + name, "UnityEngine.UI." + name })
                {
                    Type t = asm.GetType(n);
                    if (t != null) return t;
                }
            throw new ArgumentException("type not found: " + name);
        }

        /// <summary>A delegate of type t that calls the Lua function and converts what it returns.</summary>
        internal static Delegate MakeDelegate(Type t, LuaFunction f)
        {
            MethodInfo invoke = t.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => (Expression)Expression.Convert(p, typeof(object))));
            Expression call = Expression.Call(Expression.Constant(f), typeof(LuaFunction).GetMethod("call", new[] { typeof(object[]) }), args);
            Expression body = invoke.ReturnType == typeof(void) ? call :
                Expression.Convert(Expression.Call(typeof(LuaObject).GetMethod(nameof(ReturnAs), BindingFlags.NonPublic | BindingFlags.Static), call, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
            return Expression.Lambda(t, body, ps).Compile();
        }

        static object ReturnAs(object value, Type t)
        {
            if (value is object[] many) value = many.Length > 0 ? many[0] : null;
            if (value == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(value)) return value;
            return t.IsEnum ? Enum.ToObject(t, Convert.ToInt64(value)) : Convert.ChangeType(value, t);
        }

        internal static void PushValueType(LuaState state, Lua L, object o)
        {
            string[] keys = o is Color ? s_colorKeys : s_vectorKeys;
            float[] values =
                o is Vector2 v2 ? new[] { v2.x, v2.y } :
                o is Vector3 v3 ? new[] { v3.x, v3.y, v3.z } :
                o is Vector4 v4 ? new[] { v4.x, v4.y, v4.z, v4.w } :
                o is Quaternion q ? new[] { q.x, q.y, q.z, q.w } :
                o is Color c ? new[] { c.r, c.g, c.b, c.a } : null;
            L.CreateTable(0, values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                L.PushNumber(values[i]);
                L.SetField(-2, keys[i]);
            }
        }

        // ---- the helpers the bindings call ----

        public static object checkSelf(IntPtr l) { return Self(Lua.FromIntPtr(l)); }

        public static int error(IntPtr l, Exception e)
        {
            Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            return error(l, inner.Message);
        }

        public static int error(IntPtr l, string err)
        {
            Lua L = Lua.FromIntPtr(l);
            L.PushBoolean(false);
            L.PushString(err);
            return 2;
        }

        public static bool matchType(IntPtr l, int total, int from, params Type[] t)
        {
            if (total - from + 1 != t.Length) return false;
            Lua L = Lua.FromIntPtr(l);
            for (int i = 0; i < t.Length; i++)
                if (!CanConvert(L, from + i, t[i])) return false;
            return true;
        }

        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            v = (T)ToType(Lua.FromIntPtr(l), p, typeof(T));
            return true;
        }

        public static bool checkType(IntPtr l, int p, ref Vector3 v)
        {
            v = (Vector3)ToType(Lua.FromIntPtr(l), p, typeof(Vector3));
            return true;
        }

        public static bool checkValueType<T>(IntPtr l, int p, out T v) where T : struct { return checkType(l, p, out v); }
        public static bool checkEnum<T>(IntPtr l, int p, out T v) where T : struct { return checkType(l, p, out v); }
        public static bool checkArray<T>(IntPtr l, int p, out T[] v) { return checkType(l, p, out v); }

        public static bool checkParams<T>(IntPtr l, int p, out T[] v)
        {
            Lua L = Lua.FromIntPtr(l);
            v = new T[Math.Max(0, L.GetTop() - p + 1)];
            for (int i = 0; i < v.Length; i++) v[i] = (T)ToType(L, p + i, typeof(T));
            return true;
        }

        public static bool checkParams(IntPtr l, int p, out char[] v) { return checkParams<char>(l, p, out v); }

        /// <summary>A function sets the delegate (0); a table {"+=", f} adds it (1) and {"-=", f} removes it (2).</summary>
        public static int checkDelegate<T>(IntPtr l, int p, out T ua) where T : class
        {
            Lua L = Lua.FromIntPtr(l);
            if (L.Type(p) == LuaType.Table)
            {
                L.RawGetInteger(p, 1);
                string op = L.ToString(-1, false);
                L.Pop(1);
                L.RawGetInteger(p, 2);
                ua = (T)ToType(L, L.GetTop(), typeof(T));
                L.Pop(1);
                return op == "+=" ? 1 : op == "-=" ? 2 : 0;
            }
            ua = (T)ToType(L, p, typeof(T));
            return 0;
        }

        public static void pushValue(IntPtr l, object o) { LuaState.get(l).Push(Lua.FromIntPtr(l), o); }
        // Engine objects convert to bool implicitly; this overload keeps them from being pushed as one.
        public static void pushValue(IntPtr l, UnityEngine.Object o) { LuaState.get(l).Push(Lua.FromIntPtr(l), o); }
        public static void pushValue(IntPtr l, Array o) { LuaState.get(l).Push(Lua.FromIntPtr(l), o); }
        public static void pushValue(IntPtr l, bool o) { Lua.FromIntPtr(l).PushBoolean(o); }
        public static void pushValue(IntPtr l, int o) { Lua.FromIntPtr(l).PushInteger(o); }
        public static void pushValue(IntPtr l, long o) { Lua.FromIntPtr(l).PushInteger(o); }
        public static void pushValue(IntPtr l, float o) { Lua.FromIntPtr(l).PushNumber(o); }
        public static void pushValue(IntPtr l, double o) { Lua.FromIntPtr(l).PushNumber(o); }
        public static void pushValue(IntPtr l, string o) { Lua.FromIntPtr(l).PushString(o); }
        public static void pushEnum(IntPtr l, int e) { Lua.FromIntPtr(l).PushInteger(e); }

        // ---- start-up ----

        /// <summary>Runs every [LuaBinder] list's bindings, then registers the [CustomLuaClass] classes left without one.</summary>
        internal static void Bind(LuaState state)
        {
            Info(state);
            Assembly[] assemblies = AllAssemblies();
            var binders = assemblies.SelectMany(SafeTypes).Where(t => t.IsDefined(typeof(LuaBinderAttribute), false))
                .OrderBy(t => t.GetCustomAttribute<LuaBinderAttribute>().order);
            foreach (Type binder in binders)
            {
                MethodInfo list = binder.GetMethod("GetBindList", BindingFlags.Public | BindingFlags.Static);
                if (list == null) continue;
                foreach (Action<IntPtr> reg in (Action<IntPtr>[])list.Invoke(null, null)) reg(state.L);
            }
            foreach (Type t in assemblies.SelectMany(SafeTypes))
                if (t.IsDefined(typeof(CustomLuaClassAttribute), false) && !state.info.bound.Contains(t) && !t.IsGenericTypeDefinition)
                    Register(state, t);
        }

        /// <summary>The loaded assemblies and those they reference, framework ones aside.</summary>
        static Assembly[] AllAssemblies()
        {
            Dictionary<string, Assembly> all = new Dictionary<string, Assembly>();
            Queue<Assembly> queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            if (Assembly.GetEntryAssembly() != null) queue.Enqueue(Assembly.GetEntryAssembly());
            while (queue.Count > 0)
            {
                Assembly a = queue.Dequeue();
                if (all.ContainsKey(a.FullName)) continue;
                all[a.FullName] = a;
                foreach (AssemblyName r in a.GetReferencedAssemblies())
                {
                    if (r.Name.StartsWith("System") || r.Name.StartsWith("Microsoft") || r.Name == "netstandard" || r.Name == "mscorlib" || all.ContainsKey(r.FullName)) continue;
                    try { queue.Enqueue(Assembly.Load(r)); }
                    catch (System.IO.IOException) { }
                }
            }
            return all.Values.ToArray();
        }

        static IEnumerable<Type> SafeTypes(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        internal static void SetMetatable(LuaState state, Lua L, Type type)
        {
            L.RawGetInteger(LuaRegistry.Index, ClassOf(state, type));
            L.SetMetaTable(-2);
        }
    }
}
