// Part of the engine stand-in: Object.Instantiate, which copies a hierarchy with its components' serialized fields
// and points references inside the copied hierarchy at their copies, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return original.CloneAsset();

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(srcGo, map);
            foreach (var pair in map)
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
            copy.name = srcGo.name + "(Clone)";

            Transform t = copy.transform;
            if (parent != null) t.SetParent(parent, worldSpace && !position.HasValue);
            if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
            else if (parent != null && worldSpace)
            {
                t.position = srcGo.transform.position;
                t.rotation = srcGo.transform.rotation;
            }

            // Scripts wake once the whole copy exists, parents first, as when an active object is made.
            if (copy.activeInHierarchy) Lifecycle.HierarchyActiveChanged(copy, true);
            return original is GameObject ? (Object)copy : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false, src.transform is RectTransform);
            go.m_activeSelf = src.m_activeSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            Transform st = src.transform, dt = go.transform;
            dt.m_localPosition = st.m_localPosition;
            dt.m_localRotation = st.m_localRotation;
            dt.m_localScale = st.m_localScale;
            if (st is RectTransform sr)
            {
                RectTransform dr = (RectTransform)dt;
                dr.anchorMin = sr.anchorMin; dr.anchorMax = sr.anchorMax; dr.pivot = sr.pivot; dr.sizeDelta = sr.sizeDelta;
            }
            map[st] = dt;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_gameObject = go;
                go.m_components.Add(nc);
                // The copy's scripts get their frame messages like any other (they wake once the copy is built).
                if (nc is MonoBehaviour mb) EngineLoop.s_behaviours.Add(mb);
                map[c] = nc;
            }
            foreach (Transform child in st.m_children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.m_parent = dt;
                dt.m_children.Add(cc.transform);
            }
            return go;
        }

        /// <summary>Copies what Unity serializes: public fields and [SerializeField] ones, not [NonSerialized] or readonly ones.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).enabled = sb.enabled;
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    // The engine's own components keep all their state; scripts keep their serialized fields.
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), true) || t.Assembly == typeof(Object).Assembly;
                    if (!serialized) continue;
                    // A script's dictionaries, sets and queues are not serialized: the copy keeps its own, as initialised.
                    if (t.Assembly != typeof(Object).Assembly && f.FieldType.IsGenericType && f.FieldType.Namespace == "System.Collections.Generic"
                        && f.FieldType.GetGenericTypeDefinition() != typeof(List<>)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : value;
            if (value is Events.UnityEventBase) return Activator.CreateInstance(value.GetType());
            if (value is Array arr)
            {
                Array copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // A script's [Serializable] class (a list's cell type, say) is copied, its serialized fields remapped.
            Type type = value?.GetType();
            if (type != null && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly
                && !(value is Delegate) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(type);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))) f.SetValue(copy, Remap(f.GetValue(value), map));
                return copy;
            }
            return value;
        }
    }
}
