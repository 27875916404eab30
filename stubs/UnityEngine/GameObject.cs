// Stand-in for UnityEngine.GameObject (a scene object holding components), written from the callers in src/.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        /// <summary>Every live scene object (prefab assets are not in it), in creation order.</summary>
        internal static readonly List<GameObject> s_all = new List<GameObject>();

        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_dontDestroyOnLoad;
        internal bool m_isAsset;
        Transform m_transform;

        /// <summary>
        /// Any int is kept here, where Unity takes only layers 0 to 31 and logs an error for
        /// others.
        /// </summary>
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool isStatic { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool isAsset, bool rectTransform = false)
        {
            this.name = name;
            m_isAsset = isAsset;
            m_transform = rectTransform ? new RectTransform() : new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (!isAsset) s_all.Add(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// This is always the active scene, even for an object kept with DontDestroyOnLoad, which
        /// Unity moves into a scene of its own.
        /// </summary>
        public SceneManagement.Scene scene { get { return SceneManagement.SceneManager.GetActiveScene(); } }

        internal void SwapToRectTransform()
        {
            if (m_transform is RectTransform) return;
            RectTransform rt = new RectTransform();
            rt.m_gameObject = this;
            rt.CopyFrom(m_transform);
            m_components[0] = rt;
            m_transform = rt;
        }

        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed || !m_activeSelf) return false;
                Transform p = m_transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            bool before = activeInHierarchy;
            m_activeSelf = value;
            if (before != activeInHierarchy) Lifecycle.HierarchyActiveChanged(this, !before);
        }

        /// <summary>Sets this object and every object below it active or inactive.</summary>
        [Obsolete] public void SetActiveRecursively(bool state)
        {
            foreach (Transform child in m_transform.m_children.ToArray()) child.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + componentType);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform)) { SwapToRectTransform(); return m_transform; }
                return null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (!m_isAsset) Lifecycle.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }

        public T[] GetComponents<T>() { return ConvertAll<T>(GetComponents(typeof(T))); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
        public void GetComponents(Type type, List<Component> results) { results.Clear(); results.AddRange(GetComponents(type)); }
        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component[] all = GetComponentsInChildren(type, includeInactive);
            return all.Length > 0 ? all[0] : null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return ConvertAll<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(this, type, includeInactive, list);
            return list.ToArray();
        }
        static void CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !go.m_isAsset && !go.activeInHierarchy) return;
            if (!includeInactive && go.m_isAsset && !go.m_activeSelf) return;
            list.AddRange(go.GetComponents(type));
            foreach (Transform child in go.m_transform.m_children.ToArray())
                CollectInChildren(child.gameObject, type, includeInactive, list);
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            // Every parent is searched, active or not, where Unity's form without includeInactive
            // skips inactive objects.
            for (Transform t = m_transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return ConvertAll<T>(GetComponentsInParent(typeof(T), includeInactive)); }
        public Component[] GetComponentsInParent(Type type) { return GetComponentsInParent(type, false); }
        public Component[] GetComponentsInParent(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            for (Transform t = m_transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents(type));
            return list.ToArray();
        }

        static T[] ConvertAll<T>(Component[] cs)
        {
            T[] r = new T[cs.Length];
            for (int i = 0; i < cs.Length; i++) r[i] = (T)(object)cs[i];
            return r;
        }

        /// <summary>
        /// Any string is compared by plain equality, where Unity logs an error for a tag that is
        /// not defined.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_destroyed && Lifecycle.CallMessage(mb, methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            // The options are not used: each object is sent DontRequireReceiver, so nothing is
            // logged when no component receives the message, where Unity logs an error for
            // RequireReceiver.
            SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in m_transform.m_children.ToArray())
                child.gameObject.BroadcastMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
        }
        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            // As in BroadcastMessage, the options are not used here, so a message that nothing
            // receives logs nothing, unlike Unity with RequireReceiver.
            for (Transform t = m_transform; t != null; t = t.parent)
                t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>Finds an active object by name, or by a path "a/b/c" from any object ("/a/b/c": from a root object).</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in s_all.ToArray())
                {
                    if (go.m_destroyed || (name[0] == '/' && go.m_transform.parent != null) || go.name != rootName) continue;
                    Transform t = slash < 0 ? go.m_transform : go.m_transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in s_all.ToArray())
                if (!go.m_destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            // A tag that is not defined just finds nothing here, where Unity throws an exception.
            foreach (GameObject go in s_all.ToArray())
                if (!go.m_destroyed && go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // Only a MeshFilter and a MeshRenderer are added: unlike Unity, no collider, mesh or
            // material comes with the object.
            return new GameObject(type.ToString(), typeof(MeshFilter), typeof(MeshRenderer));
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            Lifecycle.DestroyGameObject(this);
        }
    }
}
