// Stand-in for UnityEngine.Shader and Material: a material keeps its shader, properties, keywords and render queue
// and gives them back; nothing is drawn. Shader globals are kept by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
        static readonly Dictionary<string, Vector4> s_globalVectors = new Dictionary<string, Vector4>();
        internal Shader(string name) { this.name = name; }
        /// <summary>
        /// Any name gives a shader here, which is made and kept on first use; Unity's Find returns
        /// null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            if (!s_shaders.TryGetValue(name, out Shader s)) s_shaders[name] = s = new Shader(name);
            return s;
        }
        public static void WarmupAllShaders() { }
        public static int PropertyToID(string name)
        {
            if (!s_ids.TryGetValue(name, out int id)) s_ids[name] = id = s_ids.Count + 1;
            return id;
        }
        public static void SetGlobalVector(string name, Vector4 value) { s_globalVectors[name] = value; }
        public static Vector4 GetGlobalVector(string name) { return s_globalVectors.TryGetValue(name, out Vector4 v) ? v : Vector4.zero; }
        public bool isSupported { get { return true; } }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        readonly HashSet<string> m_keywords = new HashSet<string>();
        internal Renderer m_owner;   // the renderer that made this copy through Renderer.material
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) : this(source.shader) { name = source.name; CopyPropertiesFromMaterial(source); }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return Get("_MainTex_ST.offset", Vector2.zero); } set { m_props["_MainTex_ST.offset"] = value; } }
        public Vector2 mainTextureScale { get { return Get("_MainTex_ST.scale", new Vector2(1f, 1f)); } set { m_props["_MainTex_ST.scale"] = value; } }
        T Get<T>(string key, T otherwise) { return m_props.TryGetValue(key, out object v) ? (T)v : otherwise; }

        /// <summary>
        /// This is true only once the property has been set on this material; Unity answers from
        /// the shader, so a property the shader declares counts even if it was never set.
        /// </summary>
        public bool HasProperty(string name) { return m_props.ContainsKey(name); }
        public void SetFloat(string name, float value) { m_props[name] = value; }
        public void SetInt(string name, int value) { m_props[name] = (float)value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetColor(string name, Color value) { m_props[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetVector(string name, Vector4 value) { m_props[name] = value; }
        public void SetTexture(string name, Texture value) { m_props[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }

        public void EnableKeyword(string keyword) { m_keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_keywords.Contains(keyword); }

        /// <summary>Takes the other material's properties and keywords and render queue; the shader stays.</summary>
        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (var pair in mat.m_props) m_props[pair.Key] = pair.Value;
            m_keywords.Clear();
            m_keywords.UnionWith(mat.m_keywords);
            renderQueue = mat.renderQueue;
        }

        // Instantiate gives a copy with its own property table.
        internal override Object CloneAsset() { return new Material(this) { name = name + "(Clone)" }; }
    }
}
