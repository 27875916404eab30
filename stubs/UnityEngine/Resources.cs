// Stand-in for UnityEngine.Resources and the asset files behind it. Assets are read from Application.dataPath +
// "/Resources/<path>.<ext>": .prefab (a plain text view, see AssetFiles.ReadPrefab), .txt/.bytes/.xml/.json/.lua/.csv
// (TextAsset), .shader, .mat, .png/.jpg (Texture2D or Sprite, a blank placeholder), .wav/.ogg/.mp3 (AudioClip), .ttf.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.FullName;
            if (s_cache.TryGetValue(key, out Object cached) && cached) return cached;
            string file = AssetFiles.FindFile(Path.Combine(Application.dataPath, "Resources"), path);
            if (file == null) return null;
            Object asset = AssetFiles.Read(Path.GetFileNameWithoutExtension(file), Path.GetExtension(file), File.ReadAllBytes(file), systemTypeInstance);
            if (asset != null) s_cache[key] = asset;
            return asset;
        }

        public static T GetBuiltinResource<T>(string path) where T : Object
        {
            // Any path gives a new Font named after the path when T is Font, and every other type
            // gives null, while Unity returns the engine's own built-in asset of that name.
            if (typeof(T) == typeof(Font)) return new Font(Path.GetFileNameWithoutExtension(path)) as T;
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // The operation is already complete when it is returned and nothing is freed, while
            // Unity unloads the assets that nothing references and finishes the operation over
            // later frames.
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }
        /// <summary>
        /// Empty body: the asset stays in the cache that Load returns from, while Unity frees the
        /// asset's loaded data from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }

    internal static class AssetFiles
    {
        static readonly string[] s_exts = { ".prefab", ".txt", ".bytes", ".xml", ".json", ".lua", ".csv", ".shader", ".mat", ".png", ".jpg", ".wav", ".ogg", ".mp3", ".ttf", ".asset" };

        internal static string FindFile(string folder, string path)
        {
            string basePath = Path.Combine(folder, path);
            if (File.Exists(basePath) && Path.HasExtension(basePath)) return basePath;
            foreach (string ext in s_exts)
                if (File.Exists(basePath + ext)) return basePath + ext;
            return null;
        }

        /// <summary>Turns an asset file into the object of the wanted type, or null when it is not of that type.</summary>
        internal static Object Read(string name, string ext, byte[] bytes, Type wanted)
        {
            ext = ext.ToLowerInvariant();
            Object asset;
            switch (ext)
            {
                case ".prefab": asset = ReadPrefab(Encoding.UTF8.GetString(bytes)); break;
                case ".shader": asset = Shader.Find(Encoding.UTF8.GetString(bytes).Trim().Length > 0 ? FirstLine(bytes) : name); break;
                case ".mat": asset = new Material(Shader.Find(FirstLine(bytes))); break;
                case ".png": case ".jpg":
                    Texture2D tex = new Texture2D(1, 1) { name = name };
                    asset = wanted == typeof(Sprite) ? (Object)Sprite.Create(tex, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f)) : tex;
                    break;
                // The file's bytes are ignored, so the clip holds none of the file's audio, unlike
                // Unity, which imports the sound data.
                case ".wav": case ".ogg": case ".mp3": asset = new AudioClip(); break;
                // As with audio, the font file's bytes are not read here, while Unity's imported
                // font carries the file's glyphs.
                case ".ttf": asset = new Font(); break;
                default: asset = new TextAsset(name, bytes); break;
            }
            asset.name = name;
            if (wanted.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(wanted)) return go.GetComponent(wanted);
            return null;
        }

        static string FirstLine(byte[] bytes)
        {
            string text = Encoding.UTF8.GetString(bytes).Trim();
            int nl = text.IndexOf('\n');
            return (nl < 0 ? text : text.Substring(0, nl)).Trim();
        }

        /// <summary>
        /// A view in its plainest form: one object per line, indented two spaces under its parent, written
        /// "Name : Component, Component" ("!" before the name makes it inactive; "#" starts a comment).
        /// A component's public field or property can be given as Type(member=value; member=value); a member that holds
        /// an object names an object of the view by its path under the root, or else an asset under Resources; a list or
        /// array member is [item, item], and an item of a plain class {member=value, member=value}.
        /// </summary>
        internal static GameObject ReadPrefab(string text)
        {
            GameObject root = null;
            List<GameObject> stack = new List<GameObject>();
            List<Action<GameObject>> links = new List<Action<GameObject>>();
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int depth = (raw.Length - raw.TrimStart().Length) / 2;
                string line = raw.Trim();
                bool inactive = line.StartsWith("!");
                if (inactive) line = line.Substring(1);
                int colon = line.IndexOf(':');
                string name = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                GameObject go = new GameObject(name, true);
                go.m_activeSelf = !inactive;
                if (colon >= 0)
                    foreach (string spec in SplitTop(line.Substring(colon + 1)))
                        AddComponent(go, spec.Trim(), links);
                if (root == null) root = go;
                else
                {
                    GameObject parent = stack[Math.Min(depth, stack.Count) - 1];
                    go.transform.m_parent = parent.transform;
                    parent.transform.m_children.Add(go.transform);
                }
                if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
            }
            foreach (Action<GameObject> link in links) link(root);
            return root;
        }

        static IEnumerable<string> SplitTop(string s)
        {
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(' || s[i] == '[' || s[i] == '{') depth++;
                else if (s[i] == ')' || s[i] == ']' || s[i] == '}') depth--;
                else if (s[i] == ',' && depth == 0) { yield return s.Substring(start, i - start); start = i + 1; }
            }
            if (s.Substring(start).Trim().Length > 0) yield return s.Substring(start);
        }

        static void AddComponent(GameObject go, string spec, List<Action<GameObject>> links)
        {
            int paren = spec.IndexOf('(');
            string typeName = (paren < 0 ? spec : spec.Substring(0, paren)).Trim();
            Type type = FindType(typeName);
            if (type == null) { Debug.LogError("Prefab component type not found: " + typeName); return; }
            if (typeof(UI.Graphic).IsAssignableFrom(type) || type == typeof(RectTransform) || typeof(Canvas).IsAssignableFrom(type)) go.SwapToRectTransform();
            Component c = type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
            if (paren < 0 || c == null) return;
            foreach (string assign in spec.Substring(paren + 1).TrimEnd(')').Split(';'))
            {
                int eq = assign.IndexOf('=');
                if (eq < 0) continue;
                SetMember(c, assign.Substring(0, eq).Trim(), assign.Substring(eq + 1).Trim(), links);
            }
        }

        static void SetMember(object target, string member, string value, List<Action<GameObject>> links)
        {
            Type t = target.GetType();
            var f = t.GetField(member);
            var p = f == null ? t.GetProperty(member) : null;
            Type mt = f != null ? f.FieldType : p?.PropertyType;
            if (mt == null) { Debug.LogError("Prefab member not found: " + t.Name + "." + member); return; }
            if (typeof(Object).IsAssignableFrom(mt))
            {
                links.Add(root => { if (f != null) f.SetValue(target, Link(root, value, mt)); else p.SetValue(target, Link(root, value, mt)); });
                return;
            }
            object v = Value(value, mt, links);
            if (f != null) f.SetValue(target, v); else p.SetValue(target, v);
        }

        // An object of the view by its path under the root, or else an asset under Resources.
        static object Link(GameObject root, string value, Type mt)
        {
            Transform found = root.name == value ? root.transform : root.transform.Find(value);
            return found == null ? Resources.Load(value, mt) : mt == typeof(GameObject) ? found.gameObject : (object)found.GetComponent(mt);
        }

        // A list or array is [item, item]; an item of a plain class is {member=value, member=value}.
        static object Value(string value, Type mt, List<Action<GameObject>> links)
        {
            if (value.StartsWith("[") && (mt.IsArray || typeof(IList).IsAssignableFrom(mt)))
            {
                Type et = mt.IsArray ? mt.GetElementType() : mt.GetGenericArguments()[0];
                List<string> items = new List<string>(SplitTop(value.Substring(1, value.Length - 2)));
                IList list = mt.IsArray ? Array.CreateInstance(et, items.Count) : (IList)Activator.CreateInstance(mt);
                for (int i = 0; i < items.Count; i++)
                {
                    string item = items[i].Trim();
                    int index = i;
                    if (typeof(Object).IsAssignableFrom(et)) links.Add(root => list[index] = Link(root, item, et));
                    object v = typeof(Object).IsAssignableFrom(et) ? null : Value(item, et, links);
                    if (mt.IsArray) list[i] = v; else list.Add(v);
                }
                return list;
            }
            if (value.StartsWith("{"))
            {
                object o = Activator.CreateInstance(mt);
                foreach (string assign in SplitTop(value.Substring(1, value.Length - 2)))
                {
                    int eq = assign.IndexOf('=');
                    if (eq >= 0) SetMember(o, assign.Substring(0, eq).Trim(), assign.Substring(eq + 1).Trim(), links);
                }
                return o;
            }
            return mt.IsEnum ? Enum.Parse(mt, value) : Convert.ChangeType(value, mt, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static Type FindType(string name)
        {
            foreach (string prefix in new[] { "UnityEngine.", "UnityEngine.UI.", "" })
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type t = asm.GetType(prefix + name);
                    if (t != null) return t;
                }
            return null;
        }
    }
}
