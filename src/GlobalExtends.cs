/*
 * Extension methods collect every component of one type below a GameObject or Transform, in
 * depth-first pre-order: each child is checked, then its own children, then its later siblings.
 * The root itself is never checked. The GameObject overload forwards to the Transform one, which
 * fills a single list through the recursive helper.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GlobalExtends
{
    ///<summary>
    /// 在子物体中按顺序查找特定组件
    ///</summary> 
    public static List<T> FindAllComponentsInChildrenInOrder<T>(this GameObject go) where T : Component
    {
        return go.transform.FindAllComponentsInChildrenInOrder<T>();
    }
    ///<summary>
    /// 在子物体中按顺序查找特定组件
    ///</summary> 
    public static List<T> FindAllComponentsInChildrenInOrder<T>(this Transform trans) where T : Component
    {
        List<T> result = new List<T>();

        FACICIOLoop<T>(trans, ref result);

        return result;
    }

    ///<summary>
    /// 在子物体中按顺序查找特定组件
    ///</summary> 
    private static void FACICIOLoop<T>(Transform t, ref List<T> list) where T : Component
    {
        for (int i = 0, max = t.childCount; i < max; ++i)
        {
            Transform child = t.GetChild(i);

            // Only the first component of type T on each child is taken.
            T tComp = child.GetComponent<T>();
            if (tComp != null)
            {
                list.Add(tComp);
            }

            if (child.childCount > 0)
            {
                FACICIOLoop<T>(child, ref list);
            }
        }
    }
}
