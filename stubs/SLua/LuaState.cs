// Stand-in for SLua (the Lua bridge the game's scripts run on): LuaState, LuaSvr, LuaVar, LuaFunction, LuaTable and the
// attributes, doing the real work on a KeraLua (Lua 5.4) state. Written from the callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using KeraLua;

namespace SLua
{
    /// <summary>
    /// Hosts a Lua interpreter through KeraLua behind SLua's public surface. Each LuaState owns one
    /// Lua state and is kept in a static map by handle, so get can find it again from any thread's
    /// handle. print goes to the log, and a package searcher is placed ahead of Lua's file
    /// searchers so that require reads scripts from loaderDelegate or from .lua files. doBuffer and
    /// PCall put a traceback handler beneath the call, report errors to the Unity log and
    /// errorDelegate, and return null, one value or an object array. Tables and functions come back
    /// as LuaTable and LuaFunction, which hold registry references until disposed, while other C#
    /// objects cross as userdata holding an id into ObjectCache.
    /// </summary>
    public delegate int LuaCSFunction(IntPtr luaState);

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum)]
    public class CustomLuaClassAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type t) { } }

    public enum LuaSvrFlag { LSF_BASIC = 0, LSF_DEBUG = 1, LSF_EXTLIB = 2, LSF_3RDDLL = 4 }

    public class LuaState : IDisposable
    {
        public delegate byte[] LoaderDelegate(string fn);
        public delegate void OutputDelegate(string msg);

        /// <summary>Reads a script by its name ("app.script.x" or "app/script/x"); null when there is none.</summary>
        public static LoaderDelegate loaderDelegate;
        public static OutputDelegate logDelegate;
        public static OutputDelegate errorDelegate;
        public static LuaState main;

        static readonly Dictionary<IntPtr, LuaState> s_states = new Dictionary<IntPtr, LuaState>();
        internal readonly Lua lua;
        readonly List<LuaFunction> m_keep = new List<LuaFunction>();
        readonly KeraLua.LuaFunction m_print, m_searcher, m_traceback;
        internal readonly ObjectCache cache = new ObjectCache();
        internal LuaObject.StateInfo info;

        public IntPtr L { get { return lua.Handle; } }

        public LuaState()
        {
            // SLua passes strings as UTF-8 (KeraLua's default is ASCII); the states made from this handle take it over.
            lua = new Lua { Encoding = Encoding.UTF8 };
            s_states[lua.Handle] = this;
            if (main == null) main = this;
            m_print = Print;
            m_searcher = Searcher;
            m_traceback = Traceback;
            lua.Register("print", m_print);
            // Scripts found by the loader come before Lua's own file searchers.
            lua.GetGlobal("package");
            lua.GetField(-1, "searchers");
            int n = (int)lua.RawLen(-1);
            for (int i = n; i >= 2; i--) { lua.RawGetInteger(-1, i); lua.RawSetInteger(-2, i + 1); }
            lua.PushCFunction(m_searcher);
            lua.RawSetInteger(-2, 2);
            lua.Pop(2);
        }

        public static LuaState get(IntPtr l)
        {
            Lua main = Lua.FromIntPtr(l).MainThread;
            return s_states.TryGetValue(main.Handle, out LuaState s) ? s : null;
        }

        int Print(IntPtr l)
        {
            Lua state = Lua.FromIntPtr(l);
            int n = state.GetTop();
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i <= n; i++)
            {
                if (i > 1) sb.Append('\t');
                sb.Append(state.ToString(i, true) ?? "nil");
            }
            if (logDelegate != null) logDelegate(sb.ToString());
            else UnityEngine.Debug.Log(sb.ToString());
            return 0;
        }

        int Searcher(IntPtr l)
        {
            Lua state = Lua.FromIntPtr(l);
            string name = state.ToString(1, false);
            byte[] bytes = loadFile(name);
            if (bytes == null)
            {
                state.PushString("\n\tno script '" + name + "' from the loader");
                return 1;
            }
            if (state.LoadBuffer(bytes, "@" + name) != LuaStatus.OK) return state.Error();
            state.PushString(name);
            return 2;
        }

        int Traceback(IntPtr l)
        {
            Lua state = Lua.FromIntPtr(l);
            string msg = state.ToString(1, false) ?? state.TypeName(1);
            state.Traceback(state, msg, 1);
            return 1;
        }

        static byte[] loadFile(string fn)
        {
            if (loaderDelegate != null)
            {
                try { return loaderDelegate(fn); }
                catch (IOException) { return null; }
                catch (UnauthorizedAccessException) { return null; }
            }
            string path = fn.EndsWith(".lua") ? fn : fn.Replace('.', '/') + ".lua";
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public object doFile(string fn)
        {
            byte[] bytes = loadFile(fn);
            if (bytes == null)
            {
                UnityEngine.Debug.LogError("Can't find " + fn);
                return null;
            }
            object ret;
            doBuffer(bytes, "@" + fn, out ret);
            return ret;
        }

        public object doString(string str) { return doString(str, "temp buffer"); }
        public object doString(string str, string chunkname)
        {
            object ret;
            doBuffer(Encoding.UTF8.GetBytes(str), chunkname, out ret);
            return ret;
        }

        public bool doBuffer(byte[] bytes, string fn, out object ret)
        {
            ret = null;
            int top = lua.GetTop();
            lua.PushCFunction(m_traceback);
            if (lua.LoadBuffer(bytes, fn) != LuaStatus.OK)
            {
                ReportError(lua.ToString(-1, false));
                lua.SetTop(top);
                return false;
            }
            if (lua.PCall(0, -1, top + 1) != LuaStatus.OK)
            {
                ReportError(lua.ToString(-1, false));
                lua.SetTop(top);
                return false;
            }
            ret = Results(top + 1);
            lua.SetTop(top);
            return true;
        }

        /// <summary>Calls the function just above base with nargs arguments pushed; gives null, one value or an array.</summary>
        internal object PCall(int nargs)
        {
            int top = lua.GetTop() - nargs - 1;
            lua.PushCFunction(m_traceback);
            lua.Insert(top + 1);
            if (lua.PCall(nargs, -1, top + 1) != LuaStatus.OK)
            {
                ReportError(lua.ToString(-1, false));
                lua.SetTop(top);
                return null;
            }
            object ret = Results(top + 1);
            lua.SetTop(top);
            return ret;
        }

        object Results(int errfunc)
        {
            int n = lua.GetTop() - errfunc;
            if (n <= 0) return null;
            if (n == 1) return ToObject(errfunc + 1);
            object[] all = new object[n];
            for (int i = 0; i < n; i++) all[i] = ToObject(errfunc + 1 + i);
            return all;
        }

        internal static void ReportError(string msg)
        {
            UnityEngine.Debug.LogError(msg);
            if (errorDelegate != null) errorDelegate(msg);
        }

        /// <summary>Pushes the value at a dotted global path ("a.b.c"), nil when a part is missing.</summary>
        void PushPath(string path)
        {
            string[] parts = path.Split('.');
            lua.GetGlobal(parts[0]);
            for (int i = 1; i < parts.Length; i++)
            {
                if (lua.Type(-1) != LuaType.Table) { lua.Pop(1); lua.PushNil(); return; }
                lua.GetField(-1, parts[i]);
                lua.Remove(-2);
            }
        }

        public object getObject(string key)
        {
            PushPath(key);
            object o = ToObject(-1);
            lua.Pop(1);
            return o;
        }

        public void setObject(string key, object value)
        {
            int dot = key.LastIndexOf('.');
            if (dot < 0) { Push(value); lua.SetGlobal(key); return; }
            PushPath(key.Substring(0, dot));
            Push(value);
            lua.SetField(-2, key.Substring(dot + 1));
            lua.Pop(1);
        }

        public object this[string path] { get { return getObject(path); } set { setObject(path, value); } }
        public LuaFunction getFunction(string key) { return getObject(key) as LuaFunction; }
        public LuaTable getTable(string key) { return getObject(key) as LuaTable; }

        internal object ToObject(int idx) { return ToObject(lua, idx); }
        internal void Push(object o) { Push(lua, o); }

        /// <summary>The C# value of the Lua value at idx: numbers come back as double, tables and functions as references.</summary>
        internal object ToObject(Lua L, int idx)
        {
            switch (L.Type(idx))
            {
                case LuaType.Nil: case LuaType.None: return null;
                case LuaType.Boolean: return L.ToBoolean(idx);
                case LuaType.Number: return L.ToNumber(idx);
                case LuaType.String: return L.ToString(idx, false);
                case LuaType.Table: L.PushCopy(idx); return new LuaTable(this, L.Ref(LuaRegistry.Index));
                case LuaType.Function: L.PushCopy(idx); return new LuaFunction(this, L.Ref(LuaRegistry.Index));
                case LuaType.UserData: return cache.Get(L, idx);
                default: return null;
            }
        }

        /// <summary>Pushes a C# value: numbers, strings and booleans as themselves, enums as numbers, vectors and colours as
        /// tables {x, y, z} / {r, g, b, a}, references as what they refer to, other objects as userdata of their class.</summary>
        internal void Push(Lua L, object o)
        {
            switch (o)
            {
                case null: L.PushNil(); break;
                case bool b: L.PushBoolean(b); break;
                case string s: L.PushString(s); break;
                case int i: L.PushInteger(i); break;
                case long lg: L.PushInteger(lg); break;
                case short sh: L.PushInteger(sh); break;
                case byte by: L.PushInteger(by); break;
                case uint ui: L.PushInteger(ui); break;
                case char ch: L.PushInteger(ch); break;
                case float f: L.PushNumber(f); break;
                case double d: L.PushNumber(d); break;
                case LuaVar v: v.push(L); break;
                case Enum e: L.PushInteger(Convert.ToInt64(e)); break;
                case UnityEngine.Vector2 _: case UnityEngine.Vector3 _: case UnityEngine.Vector4 _: case UnityEngine.Quaternion _: case UnityEngine.Color _:
                    LuaObject.PushValueType(this, L, o); break;
                default: cache.Push(this, L, o); break;
            }
        }

        public void Dispose()
        {
            s_states.Remove(lua.Handle);
            if (main == this) main = null;
            lua.Dispose();
        }
    }

    /// <summary>C# objects held by Lua: a userdata holds an id into this table, and one userdata stands for an object while
    /// Lua keeps it (a weak registry table maps ids to userdata); its finaliser lets the object go.</summary>
    internal sealed class ObjectCache
    {
        readonly Dictionary<int, object> m_objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> m_ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        int m_next = 1;
        int m_userdata;

        internal void Push(LuaState state, Lua L, object o)
        {
            if (m_userdata == 0)
            {
                L.NewTable();
                L.NewTable();
                L.PushString("v");
                L.SetField(-2, "__mode");
                L.SetMetaTable(-2);
                m_userdata = L.Ref(LuaRegistry.Index);
            }
            L.RawGetInteger(LuaRegistry.Index, m_userdata);
            if (m_ids.TryGetValue(o, out int id))
            {
                if (L.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    L.Remove(-2);
                    return;
                }
                L.Pop(1);
            }
            id = m_next++;
            m_objects[id] = o;
            m_ids[o] = id;
            IntPtr block = L.NewUserData(sizeof(int));
            System.Runtime.InteropServices.Marshal.WriteInt32(block, id);
            LuaObject.SetMetatable(state, L, o.GetType());
            L.PushCopy(-1);
            L.RawSetInteger(-3, id);
            L.Remove(-2);
        }

        internal object Get(Lua lua, int idx)
        {
            IntPtr block = lua.ToUserData(idx);
            if (block == IntPtr.Zero) return null;
            return m_objects.TryGetValue(System.Runtime.InteropServices.Marshal.ReadInt32(block), out object o) ? o : null;
        }

        internal void Release(int id)
        {
            if (!m_objects.TryGetValue(id, out object o)) return;
            m_objects.Remove(id);
            if (m_ids.TryGetValue(o, out int current) && current == id) m_ids.Remove(o);
        }
    }

    public class LuaVar : IDisposable
    {
        protected readonly LuaState state;
        protected int valueref;

        internal LuaVar(LuaState state, int r)
        {
            this.state = state;
            valueref = r;
        }

        internal void push(Lua l) { l.RawGetInteger(LuaRegistry.Index, valueref); }

        public void Dispose()
        {
            if (valueref > 0 && LuaState.get(state.L) == state) state.lua.Unref(LuaRegistry.Index, valueref);
            valueref = 0;
        }
    }

    public class LuaFunction : LuaVar
    {
        internal LuaFunction(LuaState state, int r) : base(state, r) { }

        public object call()
        {
            push(state.lua);
            return state.PCall(0);
        }

        public object call(params object[] args)
        {
            push(state.lua);
            if (args == null) { state.lua.PushNil(); return state.PCall(1); }
            foreach (object a in args) state.Push(a);
            return state.PCall(args.Length);
        }

        public object call(object a1)
        {
            push(state.lua);
            state.Push(a1);
            return state.PCall(1);
        }
    }

    public class LuaTable : LuaVar, IEnumerable<LuaTable.TablePair>
    {
        public struct TablePair
        {
            public object key;
            public object value;
        }

        internal LuaTable(LuaState state, int r) : base(state, r) { }

        public LuaTable(LuaState state) : base(state, 0)
        {
            state.lua.NewTable();
            valueref = state.lua.Ref(LuaRegistry.Index);
        }

        public object this[string key]
        {
            get { return Get(key); }
            set { Set(key, value); }
        }
        public object this[int index]
        {
            get { return Get(index); }
            set { Set(index, value); }
        }

        object Get(object key)
        {
            Lua l = state.lua;
            push(l);
            state.Push(key);
            l.GetTable(-2);
            object v = state.ToObject(-1);
            l.Pop(2);
            return v;
        }

        void Set(object key, object value)
        {
            Lua l = state.lua;
            push(l);
            state.Push(key);
            state.Push(value);
            l.SetTable(-3);
            l.Pop(1);
        }

        public int length()
        {
            push(state.lua);
            int n = (int)state.lua.RawLen(-1);
            state.lua.Pop(1);
            return n;
        }

        public IEnumerator<TablePair> GetEnumerator()
        {
            List<TablePair> pairs = new List<TablePair>();
            Lua l = state.lua;
            push(l);
            l.PushNil();
            while (l.Next(-2))
            {
                pairs.Add(new TablePair { key = state.ToObject(-2), value = state.ToObject(-1) });
                l.Pop(1);
            }
            l.Pop(1);
            return pairs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class LuaSvr
    {
        public class MainState : LuaState { }

        public static MainState mainState;

        public LuaSvr()
        {
            mainState = new MainState();
            LuaState.main = mainState;
        }

        /// <summary>Registers the C# classes Lua can reach, then reports completion.</summary>
        public void init(Action<int> tick, Action complete, LuaSvrFlag flag = LuaSvrFlag.LSF_BASIC)
        {
            // Here binding runs at once, tick is called a single time with 100 and flag is
            // ignored, whereas SLua's init binds in steps, reports progress through tick and uses
            // the flag to open extra libraries.
            LuaObject.Bind(mainState);
            tick?.Invoke(100);
            complete?.Invoke();
        }

        /// <summary>Runs the main script and then its global function main, as SLua's start does.</summary>
        public object start(string main)
        {
            if (string.IsNullOrEmpty(main)) return null;
            mainState.doFile(main);
            LuaFunction func = mainState.getFunction("main");
            return func != null ? func.call() : null;
        }
    }

    /// <summary>
    /// Only wraps a byte array in this stub, while SLua's ByteArray also offers methods to read and
    /// write typed values.
    /// </summary>
    public class ByteArray
    {
        readonly byte[] m_data;
        public ByteArray() : this(new byte[0]) { }
        public ByteArray(byte[] data) { m_data = data; }
        public byte[] GetData() { return m_data; }
        public int Length { get { return m_data.Length; } }
    }
}
