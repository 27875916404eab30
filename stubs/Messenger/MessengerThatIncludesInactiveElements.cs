// Stand-in for the "Messenger that includes inactive elements" extensions (Unify community): like SendMessage, but the
// named method is called on every script that has it, inactive or disabled scripts included when asked.
using System.Reflection;
using UnityEngine;

namespace MessengerExtensions
{
    public static class MessengerThatIncludesInactiveElements
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Calls the method on the object's scripts.</summary>
        public static void InvokeMethod(this GameObject gameobject, string methodName, bool includeInactive, params object[] parameters)
        {
            foreach (MonoBehaviour m in gameobject.GetComponents<MonoBehaviour>())
                if (includeInactive || m.isActiveAndEnabled) InvokeIfExists(m, methodName, parameters);
        }

        /// <summary>Calls the method on the scripts of the object and all its children.</summary>
        public static void InvokeMethodInChildren(this GameObject gameobject, string methodName, bool includeInactive, params object[] parameters)
        {
            foreach (MonoBehaviour m in gameobject.GetComponentsInChildren<MonoBehaviour>(includeInactive))
                if (includeInactive || m.isActiveAndEnabled) InvokeIfExists(m, methodName, parameters);
        }

        /// <summary>Calls the method on the scripts of the object and of each of its parents.</summary>
        public static void SendMessageUpwardsToAll(this GameObject gameobject, string methodName, bool includeInactive, params object[] parameters)
        {
            for (Transform t = gameobject.transform; t != null; t = t.parent)
                t.gameObject.InvokeMethod(methodName, includeInactive, parameters);
        }

        static void InvokeIfExists(MonoBehaviour target, string methodName, object[] parameters)
        {
            int count = parameters == null ? 0 : parameters.Length;
            for (System.Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(Flags | BindingFlags.DeclaredOnly))
                {
                    if (method.Name != methodName || method.IsGenericMethodDefinition || method.GetParameters().Length != count) continue;
                    method.Invoke(target, count == 0 ? null : parameters);
                    return;
                }
            }
        }
    }
}
