// Stand-in for UnityEngine.AssetBundle and AssetBundleManifest. A bundle file is a zip archive of asset files
// (read as Resources reads them); the entry "AssetBundleManifest" lists one bundle a line: "name: dependency dependency".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> m_entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// This stub does not track bundles that are already open, so the same file can be loaded
        /// twice. Unity logs an error and gives null for a second load of a loaded bundle.
        /// </summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            AssetBundle b = LoadFromMemory(File.ReadAllBytes(path));
            if (b != null) b.name = Path.GetFileName(path);
            return b;
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            try
            {
                AssetBundle b = new AssetBundle();
                using (ZipArchive zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (Stream s = e.Open()) s.CopyTo(ms);
                            b.m_entries[e.FullName] = ms.ToArray();
                        }
                    }
                return b;
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle");
                return null;
            }
        }

        string FindEntry(string name)
        {
            if (m_entries.ContainsKey(name)) return name;
            foreach (string key in m_entries.Keys)
                if (string.Equals(Path.GetFileNameWithoutExtension(key), name, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(Path.GetFileName(key), name, StringComparison.OrdinalIgnoreCase)) return key;
            return null;
        }

        public bool Contains(string name) { return FindEntry(name) != null; }
        /// <summary>
        /// These are the zip entry names as stored. Unity gives lowercase asset paths.
        /// </summary>
        public string[] GetAllAssetNames() { return new List<string>(m_entries.Keys).ToArray(); }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            string key = FindEntry(name);
            if (key == null) return null;
            if (!m_loaded.TryGetValue(key + "|" + type.FullName, out Object o))
            {
                if (Path.GetFileName(key) == "AssetBundleManifest") o = new AssetBundleManifest(Encoding.UTF8.GetString(m_entries[key]));
                else o = AssetFiles.Read(Path.GetFileNameWithoutExtension(key), Path.GetExtension(key), m_entries[key], type);
                if (o == null || !type.IsInstanceOfType(o)) return null;
                m_loaded[key + "|" + type.FullName] = o;
            }
            return o;
        }

        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
        public T[] LoadAllAssets<T>() where T : Object { return Array.ConvertAll(LoadAllAssets(typeof(T)), o => (T)o); }
        public Object[] LoadAllAssets(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (string key in m_entries.Keys)
            {
                Object o = LoadAsset(key, type);
                if (o != null) list.Add(o);
            }
            return list.ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object o in m_loaded.Values) o.m_destroyed = true;
            m_loaded.Clear();
            m_entries.Clear();
            m_destroyed = true;
        }
    }

    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> m_deps = new Dictionary<string, string[]>();

        internal AssetBundleManifest(string text)
        {
            name = "AssetBundleManifest";
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                int colon = raw.IndexOf(':');
                if (raw.Trim().Length == 0 || colon < 0) continue;
                m_deps[raw.Substring(0, colon).Trim()] = raw.Substring(colon + 1).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public string[] GetAllAssetBundles() { return new List<string>(m_deps.Keys).ToArray(); }
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            Collect(assetBundleName, all);
            return all.ToArray();
        }
        public string[] GetDirectDependencies(string assetBundleName)
        {
            return m_deps.TryGetValue(assetBundleName, out string[] d) ? (string[])d.Clone() : new string[0];
        }
        void Collect(string name, List<string> all)
        {
            foreach (string d in GetDirectDependencies(name))
                if (!all.Contains(d)) { all.Add(d); Collect(d, all); }
        }
    }
}
