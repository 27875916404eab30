/*
 * Gives Lua scripts, exported through SLua, a flat set of calls for working with Unity objects
 * that Lua refers to only by integer indices. Nearly every method first resolves its index through
 * ObjectIndexManager. It then reads or changes the Transform, a uGUI component, an Animator, a
 * VideoPlayer or a DOTween tween on the object found, and usually does nothing or returns a
 * default such as zero, -1 or an empty string when the index resolves to null. Lua callbacks are
 * wrapped in closures and attached to Unity events, and several registration calls clear earlier
 * runtime listeners first. Within this class only AddToUIRoot fills the static UI root fields that
 * the canvas, scale and raycaster helpers read. TextNumberHandle and IsArabicleggle are string
 * helpers that touch no objects.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using SLua;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// SLua exports this class to Lua. Static members are called directly. The instance members
/// RegisterDropDownEvent, UnRegisterDropdownEvent, GetActive and GetPrefabExist need the object
/// returned by LuaInstance.
/// </summary>
[CustomLuaClass]
/// <summary>
///  将现有API都拆到这个类中，以避免SLua编译出错
/// </summary>
public class LuaObjectUtils : Singleton<LuaObjectUtils>
{
    /// <summary>
    /// Root UI canvas object, found by the name UIROOT on the first AddToUIRoot call. Its Canvas
    /// camera, CanvasScaler and GraphicRaycaster are read by the projection, scale-factor and
    /// interactivity helpers below.
    /// </summary>
    public static GameObject uiroot;
    /// <summary>
    /// Child named panel_adapt under uiroot, set once in AddToUIRoot. It is the default parent for
    /// windows and the fallback ArabReverse host that is asked to refresh reparented nodes.
    /// </summary>
    public static GameObject m_AdaptPanel;
    /// <summary>
    /// Top UI root, found by the name UIROOTTOP. AddToUIRoot parents a window here instead of under
    /// the adapt panel when isTop is true.
    /// </summary>
    public static GameObject uiroot_top;
    /// <summary>
    /// System UI root, found by the name UIROOTSYSTEM. This class only locates it and registers its
    /// subtree.
    /// </summary>
    public static GameObject uiroot_system;

    /// <summary>
    /// Hands Lua the shared singleton, which it needs to reach the instance (non-static) methods of
    /// this class.
    /// </summary>
    public static LuaObjectUtils LuaInstance()
    {
        return Singleton<LuaObjectUtils>.Instance;
    }

    /// <summary>
    /// Both name lookups go unchanged to ObjectIndexManager, so how duplicate names are resolved is
    /// decided there.
    /// </summary>
    public static int GetGameObjectIndexByName(string name)
    {
        return Singleton<ObjectIndexManager>.Instance.GetGameObjectIndexByName(name);
    }

    public static List<int> GetAllGameObjectIndexByName(string name)
    {
        return Singleton<ObjectIndexManager>.Instance.GetAllGameObjectIndexByName(name);
    }

    /// <summary>
    ///  递归push 所有的 Trasform 返回Trasform的  名字 index  名字 index  名字 index
    /// </summary>
    public static void AnalysisAllChildren(int gameObject, LuaFunction callback)
    {
        // Walks the whole subtree, registers every node with ObjectIndexManager, and hands Lua one
        // flat list in which name and index alternate.
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject); ;
        // Passing true includes inactive nodes. The array starts with the root itself, so the
        // root's own GameObject is also pushed and recorded.
        var trans = obj.GetComponentsInChildren<Transform>(true);
        List<string> childrens = new List<string>();
        for (var i = 0; i < trans.Length; i++)
        {
            // Each node is pushed and then linked with AddToParent to the index passed in. The
            // whole subtree is therefore recorded against that single index rather than mirroring
            // the nesting; Destory later passes this same index to ClearChilds.
            int index = Singleton<ObjectIndexManager>.Instance.PushGameObject(trans[i].gameObject);
            Singleton<ObjectIndexManager>.Instance.AddToParent(gameObject, index);
            // Entries are appended in pairs, so Lua reads the list two at a time. A root 'panel'
            // with one child 'btn' gives panel, its index text, btn, its index text, where each
            // index text is what CSharpUtils.String makes of the pushed index.
            childrens.Add(trans[i].gameObject.name);
            childrens.Add(CSharpUtils.String(index));
        }

        if (callback != null)
        {
            // The callback receives the whole list in one call, after every node has been
            // registered.
            callback.call(childrens);
        }

        Singleton<ObjectIndexManager>.Instance.LogGameObjectCount();

    }





    /// <summary>
    ///  实例化 一个节点下所有脚本
    /// </summary>
    public static int HierarchyInstantiate(int gameObject, int parent)
    {
        // Clones the registered object, resets the clone to local origin and unit scale, activates
        // it and registers it. Returns the new index, or -1 when the source index does not
        // resolve; the source object itself is left as it was.
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            GameObject obj = GameObject.Instantiate(go);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.gameObject.SetActive(true);
            // A parent index of zero or less means no parent. SetParent with worldPositionStays
            // false keeps the zeroed local position and unit scale relative to the new parent, so
            // the clone appears at the parent's origin at the parent's scale.
            if (parent > 0)
            {
                GameObject p = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(parent);
                if (p != null)
                {
                    obj.transform.SetParent(p.transform, false);
                }
            }
            return Singleton<ObjectIndexManager>.Instance.PushGameObject(obj);
        }
        return -1;
    }


    /// <summary>
    /// Destroys the first component of the given type on the object. Unity performs Destroy at the
    /// end of the frame, so the component can still be found for the rest of the current frame.
    /// </summary>
    public static void DestoryComponent(int gameObject, System.Type component)
    {
        Component cpt = GetComponent(gameObject, component);

        if (cpt != null)
        {
            GameObject.Destroy(cpt);
        }
    }

    /// <summary>
    /// Returns the existing component when one is already attached, so repeated calls never add
    /// duplicates. Returns null when the index does not resolve.
    /// </summary>
    public static Component AddComponent(int gameObject, System.Type component)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Component cpt = obj.GetComponent(component);
            if (cpt == null)
            {
                return obj.AddComponent(component);
            }
            return cpt;
        }
        return null;
    }

    public static void Destory(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            // The Unity object disappears only at the end of the frame, but its index and recorded
            // children are released from ObjectIndexManager right away.
            GameObject.Destroy(obj);
            Singleton<ObjectIndexManager>.Instance.UnloadGameObject(gameObject);
            Singleton<ObjectIndexManager>.Instance.ClearChilds(gameObject);
        }
    }

    /// <summary>
    /// Reuses the GameObject overload, whose null check turns an unresolved index into a null
    /// result rather than an exception.
    /// </summary>
    public static Component GetComponent(int gameObject, System.Type component)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        return GetComponent(obj, component);
    }

    public static void SwitchComponent(int gameObject, System.Type componentType, bool isEnable)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            Component cpt = GetComponent(go, componentType);
            if (cpt != null)
            {
                // Only Behaviour subclasses expose enabled. A Renderer, Collider or Transform
                // found for componentType is left unchanged.
                if (cpt is Behaviour)
                {
                    (cpt as Behaviour).enabled = isEnable;
                }
            }
        }
    }

    /// <summary>
    /// true canvs独立 排序生效  false canvs和radcet公用同一层 edit editorWindow
    /// </summary>
    public static void SetCanvasSortingOverride(int gameObject, bool isOverride)
    {
        // Does nothing when the object has no Canvas. With overrideSorting on, the canvas uses its
        // own sortingOrder instead of inheriting the order of the parent canvas.
        Component cpt = GetComponent(gameObject, typeof(Canvas));
        if (cpt != null)
        {
            (cpt as Canvas).overrideSorting = isOverride;
        }
    }

    public static bool CheckComponent(int gameObject, System.Type componentType)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            Component cpt = GetComponent(go, componentType);
            if (cpt != null)
            {
                // Returns true only when the component exists and derives from Behaviour; whether
                // it is enabled is not checked. A present component that is not a Behaviour, such
                // as a Renderer, also gives false.
                if (cpt is Behaviour)
                {
                    return true;
                }
            }
            return false;
        }

        return false;
    }


    /// <summary>
    /// The index overloads above route through this null guard, so an unresolved index yields null
    /// instead of calling GetComponent on a missing object.
    /// </summary>
    public static Component GetComponent(GameObject obj, System.Type component)
    {
        if (obj != null)
            return obj.GetComponent(component);
        return null;
    }

    //gameobject component components
    public static Component[] GetComponentsInChildren(int gameObject, System.Type component)
    {
        // Searches the object and its active descendants, since includeInactive is not passed.
        // Returns null when the index does not resolve and an empty array when nothing matches.
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            return obj.GetComponentsInChildren(component);
        }
        return null;
    }

    /// <summary>
    /// Same steps as DestoryComponent: the component is removed at frame end, not immediately.
    /// </summary>
    public static void RemoveComponent(int gameObject, System.Type component)
    {
        Component obj = GetComponent(gameObject, component);

        if (obj != null)
        {
            GameObject.Destroy(obj);
        }
    }

    #region GameObject

    /// <summary>
    /// 设置 一个节点下名称互相包含的 节点 隐藏 显示
    /// </summary>
    public static void SetChildActive(int gameObject, string childName, bool active)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // Transform.Find matches a direct child by name, or a deeper node by a slash-separated
            // path such as 'content/title'. A bare name does not reach grandchildren.
            Transform transChild = obj.transform.Find(childName);
            if (transChild != null && transChild.gameObject.activeSelf != active)
            {
                transChild.gameObject.SetActive(active);
            }
        }
    }


    public static void setParent(int child, int parent, bool ignorePosZero)
    {
        GameObject childGO = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(child);
        GameObject parentGO = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(parent);
        // When both indices resolve, the child is reparented and then one ArabReverse is asked to
        // refresh it. That is the new parent's own one if it has one, otherwise the one on
        // m_AdaptPanel, otherwise none.
        if (childGO != null && parentGO != null)
        {
            // worldPositionStays false keeps the child's local position, rotation and scale, so a
            // UI node keeps its authored layout under the new parent.
            if (childGO.transform != null && parentGO.transform != null)
                childGO.transform.SetParent(parentGO.transform, false);
            
            //子UI节点刷新
            if (parentGO.GetComponent<ArabReverse>() != null)
                parentGO.GetComponent<ArabReverse>().RefreshChildren(childGO);
            else if (m_AdaptPanel != null && m_AdaptPanel.GetComponent<ArabReverse>() != null)
                m_AdaptPanel.GetComponent<ArabReverse>().RefreshChildren(childGO);

        }
        
    }
        

    public static void setParents(int child, int parent)
    {
        GameObject childGO = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(child);
        GameObject parentGO = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(parent);
        if (childGO != null && parentGO != null)
        {
            // Assigning transform.parent keeps the world position, unlike setParent, so local
            // values change to compensate. A child at world (0,0,0) placed under a parent at
            // (5,0,0) ends up with local position (-5,0,0). No ArabReverse refresh happens here.
            childGO.transform.parent = parentGO.transform;
        }
    }

    public static void SetParentFree(int gameObj)
    {
        GameObject gameObject = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObj);
        if (gameObject != null)
        {
            // One-argument SetParent(null) moves the object to the scene root and keeps its world
            // position.
            gameObject.transform.SetParent(null);
        }
    }

    public static int GetParent(int child)
    {
        GameObject childGO = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(child);
        if (childGO != null && childGO.transform.parent != null)
        {
            // The parent is looked up by its current name through ObjectIndexManager, not by
            // identity, so the result is whatever index the manager holds for that name. Returns
            // -1 when the child is missing or has no parent.
            return Singleton<ObjectIndexManager>.Instance.GetGameObjectIndexByName(childGO.transform.parent.name);
        }
        return -1;
    }

    /// <summary>
    /// True when any single axis differs by more than the threshold; a difference exactly equal to
    /// it counts as unchanged. With 0.002, (1,1,0) to (1.001,1,0) is unchanged, while (1,1,0) to
    /// (1,1.003,0) is a change.
    /// </summary>
    static bool IsChange(Vector3 oldValue,Vector3 newValue,float isChangeValue)
    {
        Vector3 sub = newValue - oldValue;
        return Mathf.Abs(sub.x) > isChangeValue || Mathf.Abs(sub.y) > isChangeValue || Mathf.Abs(sub.z) > isChangeValue;
    }

    public static void SetPosition(int gameObject, float x, float y, float z)
    {
        // Goes through the Vector3 overload, so the default 0.002 threshold applies.
        SetPosition(gameObject, new Vector3(x, y, z));
    }

    public static void SetChildrenPosition(int gameObject, float x, float y, float z)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Vector3 pos;
            // Only direct children are moved, all to the same local position, and no threshold
            // check is made.
            for(int i = 0; i < obj.transform.childCount; i++)
            {
                Transform t = obj.transform.GetChild(i).transform;
                pos = t.localPosition;
                pos.x = x;
                pos.y = y;
                pos.z = z;
                t.localPosition = pos;
            }
        }
    }

    public static void SetPosition(int toGameObject, int fromGameobject)
    {
        GameObject fromObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(fromGameobject);
        if (fromObj != null)
        {
            // Copies the source's local position. The two objects therefore coincide in world
            // space only when their parents place local space the same way.
            SetPosition(toGameObject, fromObj.transform.localPosition);
        }
    }

    /// <summary>
    /// 检测位置是否发生潜在变化，再去设置，节省静态合并批次生成时间，isChangeValue为变化的阈值限定
    /// </summary>
    public static void SetPosition(int gameObject, Vector3 pos,float isChangeValue = 0.002f)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // Returning before the assignment leaves the Transform untouched when Lua sends
            // sub-threshold jitter.
            if (!IsChange(obj.transform.localPosition, pos, isChangeValue)) return;
            obj.transform.localPosition = pos;
        }
    }

    public static void SetWorldPosition(int gameObject, float x, float y, float z)
    {
        SetWorldPosition(gameObject, new Vector3(x, y, z));
    }

    public static void SetWorldPosition(int toGameObject, int fromGameobject)
    {
        GameObject fromObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(fromGameobject);
        if (fromObj != null)
        {
            // Copies world position, so the two objects coincide whatever their parents are.
            SetWorldPosition(toGameObject, fromObj.transform.position);
        }
    }

    /// <summary>
    ///  和上面的逻辑结构一样，不同之处是这里针对position
    /// </summary>
    public static void SetWorldPosition(int gameObject, Vector3 pos,float isChangeValue = 0.002f)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // Same threshold rule as SetPosition, applied to world position.
            if (!IsChange(obj.transform.position, pos, isChangeValue)) return;
            obj.transform.position = pos;
        }
    }

    /// <summary>
    ///  相同层级 设置yaxis
    /// </summary>
    public static void SetUIPosition(int gameObject, float x, float y)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            RectTransform rect = obj.GetComponent<RectTransform>();
            // anchoredPosition is measured from the anchor reference point, so the same x and y
            // land in different places for objects with different anchors.
            rect.anchoredPosition = new Vector2(x, y);
        }
    }

    public static Vector3 GetPosition(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // Returns local position, or Vector3.zero when the index does not resolve. A real
            // origin cannot be told apart from a missing object by the result alone.
            return obj.transform.localPosition;
        }

        return Vector3.zero;
    }

    public static Vector3 GetWorldPosition(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            return obj.transform.position;
        }

        return Vector3.zero;
    }

    public static Vector2 ScreenPointToLocalPointInRectangle(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            // Projects the object's world position to the screen through the root canvas's
            // worldCamera, then back into the root canvas rectangle. The result is in that
            // canvas's local space, relative to its pivot.
            Canvas c = uiroot.GetComponent<Canvas>();
            Vector2 v = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(c.transform as RectTransform, c.worldCamera.WorldToScreenPoint(obj.transform.position), c.worldCamera, out v);
            return v;
        }
        return Vector2.zero;
    }

    public static Vector2 ScreenPointToDefinedLocalPointInRectangle(int gameObject, int canvasObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        GameObject canvasObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(canvasObject);

        if (obj != null)
        {
            // Same projection, but into the canvas on canvasObject; returns zero when that object
            // has no Canvas.
            Canvas c = canvasObj.GetComponent<Canvas>();
            if (c == null)
                return Vector2.zero;

            Vector2 v = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(c.transform as RectTransform, c.worldCamera.WorldToScreenPoint(obj.transform.position), c.worldCamera, out v);
            return v;
        }
        return Vector2.zero;
    }




    public static void SetCanvsRootCamera(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj)
        {
            Canvas canvs = obj.GetComponent<Canvas>();

            if (canvs != null)
            {
                // Copies the root canvas's camera, so a separately created canvas renders through
                // the same UI camera as uiroot.
                canvs.worldCamera = uiroot.GetComponent<Canvas>().worldCamera;
            }
        }
    }

    public static Vector3 GetForwardPosition(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // World-space forward unit vector of the object, or zero when it is missing.
            return obj.transform.forward;
        }
        return Vector3.zero;
    }

    public static void SetSceneObjActive(string name, bool active)
    {
        // GameObject.Find returns only active objects, so this can hide a scene object but cannot
        // show again one that is already inactive.
        GameObject sceneObj = GameObject.Find(name);
        if (sceneObj != null)
        {
            sceneObj.gameObject.SetActive(active);
        }
    }

    public static void SetActive(int gameObject, bool active)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        // Compares activeSelf, the object's own flag. GetActive below reports activeInHierarchy
        // instead, which also reflects the ancestors.
        if (obj != null&&obj.activeSelf!=active)
        {
            obj.SetActive(active);
        }
    }

    public static void SetCanvasGroupEnable(int gameObject, bool flag)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        // Only CanvasGroup.interactable changes; alpha and blocksRaycasts are untouched.
        CanvasGroup cpt = obj.GetComponent<CanvasGroup>();

        if (cpt != null)
        {
            cpt.interactable = flag;
        }
    }

    public static void SetPivot(int gameObject, float x, float y)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            RectTransform rect = obj.GetComponent<RectTransform>();

            Vector2 newV = new Vector2(x, y);

            // Anchors and pivot are set to the same normalized point. For example, (0.5, 1) pins
            // the object to the top centre of its parent, and size changes then grow downward from
            // there.
            rect.anchorMin = newV;
            rect.anchorMax = newV;
            rect.pivot = newV;
        }
    }

    public static void SetScale(int gameObject, float scale)
    {
        // Uniform 2D scale: x and y take the value and z is fixed at 1.
        SetScale(gameObject, new Vector3(scale, scale, 1.0f));
    }

    public static void SetScale(int gameObject, float scaleX, float scaleY, float scaleZ)
    {
        SetScale(gameObject, new Vector3(scaleX, scaleY, scaleZ));
    }

    public static void SetScale(int gameObject, Vector3 scale, float isChangeValue = 0.002f)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // Same 0.002 per-axis threshold as SetPosition. IsChange compares absolute
            // differences, so the order of its two vectors does not change the result.
            if(!IsChange(scale, obj.transform.localScale, isChangeValue)) return;
            obj.transform.localScale = scale;
        }
    }

    public static Vector3 GetScale(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            return obj.transform.localScale;
        }

        // Defaults to Vector3.one, not zero, when the object is missing.
        return Vector3.one;
    }

    public static void SetRotation(int gameObject, float x, float y, float z)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Transform trans = obj.GetComponent<Transform>();
            // Local Euler angles in degrees, relative to the parent.
            trans.localEulerAngles = new Vector3(x, y, z);
        }
    }

    public static void SetRotation(int gameObject, float angle)
    {
        // Rotation about z only, as for flat UI elements; the x and y angles are reset to 0.
        SetRotation(gameObject, 0.0f, 0.0f, angle);
    }

    public static Vector3 GetRotation(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Transform trans = obj.GetComponent<Transform>();

            return trans.localEulerAngles;
        }

        // Returns Vector3.one when the object is missing, which reads as one degree on each axis.
        return Vector3.one;
    }

    public static void SetEulerRotation(int gameObject, float x, float y, float z)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Transform trans = obj.GetComponent<Transform>();
            // Unlike SetRotation, this writes world rotation, through a quaternion built from x, y
            // and z in degrees.
            trans.rotation = Quaternion.Euler(x, y, z);
        }
    }

    public static void TransferEulerRotation(int toGameObject, int fromGameobject)
    {
        GameObject toObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(toGameObject);
        GameObject fromObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(fromGameobject);

        if (toObj != null && fromObj != null)
        {
            // Copies the world rotation as a quaternion.
            toObj.transform.rotation = fromObj.transform.rotation;
        }
    }

    public static void SetEulerAngles(int toGameObject, int fromGameobject)
    {
        GameObject toObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(toGameObject);
        GameObject fromObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(fromGameobject);

        if (toObj != null && fromObj != null)
        {
            // Copies world Euler angles. The resulting world rotation matches
            // TransferEulerRotation, though Unity may store a different but equivalent angle
            // triple.
            toObj.transform.eulerAngles = fromObj.transform.eulerAngles;
        }
    }

    //透明度域畅
    public static void Setalpha(int gameObject, float alpha)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // A CanvasGroup takes priority and fades the whole subtree. Without one, only an
            // Image, or else a Text, on this object gets its alpha changed and keeps its RGB;
            // objects with neither are left as they are.
            CanvasGroup cg = obj.GetComponent<CanvasGroup>();
            if (cg != null)
            {
                cg.alpha = alpha;
            }
            else
            {
                //image text renderer
                Image i = obj.GetComponent<Image>();
                if (i != null)
                {
                    i.color = new Color(i.color.r, i.color.g, i.color.b, alpha);

                    return;
                }
                //textmeterial
                Text t = obj.GetComponent<Text>();

                if (t != null)
                {
                    t.color = new Color(t.color.r, t.color.g, t.color.b, alpha);

                    return;
                }
                return;
            }
        }
    }

    public static void SetMeshRenderColor(int gameObject, System.Type component, string name, Color color)
    {
        Renderer r = ((Renderer)GetComponent(gameObject, component));
        if (r != null)
        {
            // Reading Renderer.materials gives this renderer its own material instances, so the
            // colour set on the first slot affects only this renderer. name is a shader property
            // name such as _Color.
            r.materials[0].SetColor(name, color);
        }
    }

    /// <summary>
    /// 由于进出功能交互用到了可将模型靠近摄像机，需要将模型LookAt方向调整为摄像机看过去，否则会出现模型翻转等视觉问题
    /// </summary>
    public static void LookAt(int gameObject, Vector3 vec)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // vec is a world-space point. The object's forward axis is turned toward it, with
            // world up as the up direction.
            obj.transform.LookAt(vec);
        }
    }


    #endregion

    #region UI

    public static CanvasGroup GetCanvasGroup(int gameObject)
    {

        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // Returns the CanvasGroup, or null when there is none.
            CanvasGroup cg = obj.GetComponent<CanvasGroup>();
            return cg;
        }
        return null;
    }

    public static RectTransform GetRectTransform(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        return obj.GetComponent<RectTransform>();
    }

    public static void SetAsFirstSibling(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // In uGUI the first sibling draws first, so it ends up behind its siblings.
            obj.transform.SetAsFirstSibling();
        }
    }

    //Arab_Control
    public static void AddToUIRoot(int gameObject, LuaFunction callback, bool AsLastSibling, bool isTop = false)
    {
        // Lua-facing entry that places a window under the UI roots. It also initializes the cached
        // root fields that other helpers read.
        GameObject parent = null;

        // The three roots are looked up and indexed only while their fields are null. On the first
        // call the callback may therefore run up to three times, once per root, with that root's
        // name/index list from AnalysisAllChildren; later calls skip this.
        if (uiroot_top == null)
        {
            uiroot_top = GameObject.Find("UIROOTTOP");
            var uiroot_top_index = Singleton<ObjectIndexManager>.Instance.PushGameObject(uiroot_top);
            AnalysisAllChildren(uiroot_top_index, callback);
        }
        if (uiroot == null)
        {
            uiroot = GameObject.Find("UIROOT");
            var uiroot_index = Singleton<ObjectIndexManager>.Instance.PushGameObject(uiroot);
            AnalysisAllChildren(uiroot_index, callback);
        }
        if (uiroot_system == null)
        {
            uiroot_system = GameObject.Find("UIROOTSYSTEM");
            var uiroot_system_index = Singleton<ObjectIndexManager>.Instance.PushGameObject(uiroot_system);
            AnalysisAllChildren(uiroot_system_index, callback);
        }

        if (m_AdaptPanel == null)
        {
            // Found once, as the direct child named panel_adapt of uiroot.
            m_AdaptPanel = uiroot.transform.Find("panel_adapt").gameObject;
        }



        // isTop chooses the top root. Otherwise the window goes under the adapt panel, not
        // directly under uiroot.
        if (isTop)
        {
            parent = uiroot_top;
        }
        else
        {
            parent = m_AdaptPanel;
        }
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            // worldPositionStays false keeps the window's authored local layout under its new
            // parent.
            obj.transform.SetParent(parent.transform, false);

            // Last sibling draws over its siblings; first sibling draws behind them.
            if (AsLastSibling)
            {
                obj.transform.SetAsLastSibling();
            }
            else
            {
                obj.transform.SetAsFirstSibling();
            }
        }

        // The adapt panel's ArabReverse refreshes the node even when it was parented under the top
        // root. obj is passed as is, so it is null when the index did not resolve.
        if (m_AdaptPanel != null && m_AdaptPanel.GetComponent<ArabReverse>() != null)
            m_AdaptPanel.GetComponent<ArabReverse>().RefreshChildren(obj);
    }

    public static void changeWindowOderInLayer(int gameObject, int addOnLayer)
    {
        GameObject animObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (animObj != null)
        {
            // Shifts the sorting order of every Canvas, or else Renderer, in the active subtree by
            // addOnLayer; a node with both gets only its Canvas shifted. The shift is relative, so
            // calls add up: order 5 after two calls with +10 is 25, and a matching negative call
            // undoes one.
            Transform[] trs = animObj.GetComponentsInChildren<Transform>();

            foreach (Transform tr in trs)
            {
                if (tr.GetComponent<Canvas>())
                {
                    tr.GetComponent<Canvas>().sortingOrder += addOnLayer;
                }
                else if (tr.GetComponent<Renderer>())
                {
                    tr.GetComponent<Renderer>().sortingOrder += addOnLayer;
                }
            }
        }
    }

    public static Vector2 GetResolution()
    {
        // Reference resolution of the root CanvasScaler, read through uiroot.
        CanvasScaler scaler = uiroot.GetComponent<CanvasScaler>();
        return scaler.referenceResolution;
    }

    public static float GetScaleFactor()
    {
        CanvasScaler scaler = uiroot.GetComponent<CanvasScaler>();

        float match = scaler.matchWidthOrHeight;

        // Only an exact 0 takes the width branch; any other match value, even 0.5, uses height.
        // With reference 1080x1920 on a 720x1600 screen, match 0 gives 1080/720 = 1.5 and match 1
        // gives 1920/1600 = 1.2.
        if (match == .0f)
        {
            Vector2 ratator = scaler.referenceResolution;
            return ratator.x / Screen.width;
        }

        return scaler.referenceResolution.y / Screen.height;

    }

    public static void SetAsLastSibling(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            obj.transform.SetAsLastSibling();
        }
    }

    public static void SetSiblingIndex(int gameObject, int index)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            obj.transform.SetSiblingIndex(index);
        }
    }

    public static int GetSiblingIndex(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // Returns 0 when the object is missing, which is the same value a real first sibling
            // gives.
            return obj.transform.GetSiblingIndex();
        }
        return 0;
    }
     
    public static void SetOverrideSorting(int gameObject, bool isEnable, int layer = 0)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Canvas can = obj.transform.GetComponent<Canvas>();
        can.overrideSorting = isEnable;
        // sortingOrder is written only when enabling. Disabling leaves the old order stored on the
        // canvas for a later re-enable.
        if (can.overrideSorting)
            can.sortingOrder = layer;
    }

    public static void RegisterBtnEvent(int gameObject, LuaFunction callback)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Button btn = obj.GetComponent<Button>();
            // RemoveAllListeners clears only listeners added from code; ones set in the Inspector
            // keep firing. The new listener replaces any earlier Lua registration, including ones
            // from insertBtBackCall.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                callback.call();
            });
        }
    }

    public static void RemoveAllBtnEvent(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Button btn = obj.GetComponent<Button>();
            // Clears runtime listeners from RegisterBtnEvent and both insert helpers; Inspector
            // listeners stay.
            btn.onClick.RemoveAllListeners();
        }
    }
    /// <summary>
    /// 由于luaframework中监听了button的所有事件，但调用lua中btn函数时可以不用打开
    /// 打开方式是打开ui时注册按键事件，执行按键事件，取消所有注册的事件三步
    /// 如果按键事件中要对自身的active和visible进行操作那么可以直接执行，不需要其他的取消注册等操作
    /// </summary>
    /// <param name="gameObject"></param>
    public static void EnableRegisterdBtnEvent(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Button btn = obj.GetComponent<Button>();
            if (btn != null)
            {
                // UnityEvent.Invoke runs the listeners directly, bypassing the Button's
                // interactable state and its click transition.
                btn.onClick.Invoke();
            }

        }
    }

    /// <summary>
    /// Instance method, called on LuaInstance(). The callback receives the new option index, and
    /// earlier runtime listeners are cleared first.
    /// </summary>
    public void RegisterDropDownEvent(int gameObject,LuaFunction callback)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Dropdown dd = obj.GetComponent<Dropdown>();

            if(dd == null)
            {
                return;
            }

            dd.onValueChanged.RemoveAllListeners();
            dd.onValueChanged.AddListener((index) =>
            {
                callback.call(index);
            });
        }
    }

    public void UnRegisterDropdownEvent(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if(obj == null)
        {
            return;
        }

        Dropdown dd = obj.GetComponent<Dropdown>();

        if(dd == null)
        {
            return;
        }

        // Clears runtime listeners only; Inspector listeners stay.
        dd.onValueChanged.RemoveAllListeners();
    }

    public bool GetActive(int GameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(GameObject);

        if (obj != null)
        {
            // activeInHierarchy is false when any ancestor is inactive, even if the object's own
            // flag is on.
            return obj.activeInHierarchy;
        }
        return false;
    }

    public static void insertBtBackCall(int gameObject, LuaFunction callback)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Button btn = obj.GetComponent<Button>();
            // Adds a one-shot listener without clearing others. The listener stays attached after
            // it fires, until RemoveAllBtnEvent or RegisterBtnEvent clears it.
            btn.onClick.AddListener(() =>
            {
                if (callback != null)
                {
                    callback.call();
                    // Nulling the captured variable makes later clicks reach this listener but
                    // call nothing. Each call creates its own closure, so several one-shot
                    // callbacks can be queued.
                    callback = null;
                }
            });
        }
    }

    public static void insertBtBackTailCall(int gameObject, LuaFunction callback)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Button btn = obj.GetComponent<Button>();
            // Fires on every click and is appended after the existing listeners, which are kept.
            btn.onClick.AddListener(() =>
            {
                callback.call();
            });
        }
    }


    public static void RemoveSliderEvent(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Slider btn = obj.GetComponent<Slider>();
            // Clears runtime value-changed listeners.
            btn.onValueChanged.RemoveAllListeners();
        }
    }


    public static void RegisterSliderEvent(int gameObject, LuaFunction callback)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Slider btn = obj.GetComponent<Slider>();
            btn.onValueChanged.RemoveAllListeners();
            // Replaces earlier runtime listeners; the callback gets the new float value.
            btn.onValueChanged.AddListener((value) =>
            {
                callback.call(value);
            });
        }
    }

    public static void SetSliderInteractable(int gameObject,bool isInteractable)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Slider btn = obj.GetComponent<Slider>();
            if(btn != null)
            {
                btn.interactable = isInteractable;
            }
        }
    }

    public static void SetSliderValue(int gameObject, float value,float min,float max)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            Slider btn = obj.GetComponent<Slider>();
            // The range is set before the value because Slider clamps the value into [min, max].
            // With range 0..1, passing value 50, min 0, max 100 keeps 50; setting the value first
            // would clamp it to 1. Assigning the value fires onValueChanged, so a registered Lua
            // callback runs.
            btn.minValue = min;
            btn.maxValue = max;
            btn.value = value;
        }
    }

    public static void SetSliderMaxValue(int gameObject,float max)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            Slider btn = obj.GetComponent<Slider>();
            // Lowering max below the current value clamps the value, which can fire
            // onValueChanged.
            btn.maxValue = max;
        }
    }

    public static void SetSliderMinValue(int gameObject, float min)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            Slider btn = obj.GetComponent<Slider>();
            btn.minValue = min;
        }
    }

    public static void SetSliderValue(int gameObject, float value)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            Slider btn = obj.GetComponent<Slider>();
            // Fires onValueChanged when the clamped value differs from the current one.
            btn.value = value;
        }
    }

    public static float GetSliderValue(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            Slider btn = obj.GetComponent<Slider>();
            return btn.value;
        }
        // Returns 0 when the object is missing, indistinguishable from a real zero.
        return 0.0f;
    }

    public static float GetSliderMaxValue(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            Slider btn = obj.GetComponent<Slider>();
            return btn.maxValue;
        }
        return 0.0f;
    }

    public static float GetSliderMinValue(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            Slider btn = obj.GetComponent<Slider>();
            return btn.minValue;
        }
        return 0.0f;
    }


    public static void RegisterCheckBoxEvent(int gameObject, LuaFunction callback)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            Toggle btn = obj.GetComponent<Toggle>();
            btn.onValueChanged.RemoveAllListeners();
            // The callback gets the new isOn state; earlier runtime listeners are cleared first.
            btn.onValueChanged.AddListener((value) =>
            {
                callback.call(value);
            });
        }
    }



    /// <summary>
    /// 由于UiTabButton不再使用UnityUI的button而是自己实现的一个button，所以需要特殊化处理
    /// 该处理为UiTabButton 注册tab事件
    /// </summary>
    public static void RegisterTabBtnEvent(int gameObject, LuaFunction callback)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            var tabButton = obj.GetComponent<UiTabButton>();
            // Assigns a handler rather than adding one, so any earlier handler on this UiTabButton
            // is replaced.
            tabButton.onValueChanged = value =>
                {
                    callback.call(value);
                };
        }
    }

    /// <summary>
    /// 获得当前tabBtn选中的index
    /// </summary>
    public static int GetTabBtnSelectIndex(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            var tabButton = obj.GetComponent<UiTabButton>();
            return tabButton.SelectedIndex;
        }

        // Returns 1 when the index does not resolve.
        return 1;
    }

    public static Vector2 GetContentRectSize(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Vector2 size = new Vector2(0.0f, 0.0f);
        if (obj != null)
        {
            RectTransform rect = obj.GetComponent<RectTransform>();

            // Uses rect, the laid-out size, which accounts for stretched anchors. GetContentSize
            // returns sizeDelta instead, which equals the real size only when the anchors meet at
            // one point.
            size.x = rect.rect.width;
            size.y = rect.rect.height;
        }
        return size;
    }

    public static void SetContentSize(int gameObject, float width, float height)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            RectTransform rect = obj.GetComponent<RectTransform>();

            // Writes sizeDelta, so with stretched anchors the values are added to the
            // anchor-defined size rather than replacing it.
            rect.sizeDelta = new Vector2(width, height);
        }
    }


    public static Vector2 GetContentSize(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Vector2 size = new Vector2(0.0f, 0.0f);

        if (obj != null)
        {
            RectTransform rect = obj.GetComponent<RectTransform>();

            size = rect.sizeDelta;
        }

        return size;
    }

    public static float GetContentSizeHeight(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            RectTransform rect = obj.GetComponent<RectTransform>();

            return rect.rect.height;
        }

        return 0.0f;
    }
    public static float GetContentSizeWidth(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            RectTransform rect = obj.GetComponent<RectTransform>();

            return rect.rect.width;
        }

        return 0.0f;
    }

    public static void SetContentSizeUnderSize(int gameObject, float width)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            RectTransform rect = obj.GetComponent<RectTransform>();

            var size = rect.sizeDelta;
            // Scales down proportionally only when the sizeDelta width exceeds the limit. 400x200
            // with a limit of 300 becomes 300x150; narrower content is left alone.
            if (size.x > width)
            {
                rect.sizeDelta = new Vector2(width, rect.sizeDelta.y * width / rect.sizeDelta.x);
            }
        }
    }

    public static Vector2 GetUIROOTRect()
    {
        // Finds UIROOT by name on every call instead of using the cached uiroot field, and returns
        // its sizeDelta or zero.
        GameObject obj = GameObject.Find("UIROOT");
        if (obj != null)
        {
            RectTransform rect = obj.GetComponent<RectTransform>();
            if (rect != null)
            {
                return rect.sizeDelta;
            }
        }
        return Vector2.zero;
    }

    public static void SetObjectSblingIndex(int gameObject, int index)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            obj.transform.SetSiblingIndex(index);
        }
    }

    public static void SetTexture(int gameObject, string texture)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            // Only an Image receives the sprite. A null sprite from TextureManage leaves the
            // current sprite, and a missing Image is logged only in debug mode.
            Image img = obj.GetComponent<Image>();
            if (img != null)
            {
                Sprite sprite = TextureManage.Instance.LoadSprite(texture);
                if (sprite != null)
                {
                    img.sprite = sprite;
                }
            }
            else
            {
                if (AppEngine.IsDebugMode())
                {
                    Debug.LogError("image组件不存在 " + obj.name + "   " + texture);
                }
            }
        }
    }

    public static void SetMainTexture( int gameObject, string texture)
    {
        MeshRenderer render = ((MeshRenderer)GetComponent(gameObject, typeof(MeshRenderer)));
        
        if (render != null)
        {
            // Puts the loaded sprite's texture on the first material instance of the MeshRenderer.
            render.materials[0].mainTexture = TextureManage.Instance.LoadSprite(texture).texture;
        }
    }

    //Texture ！= sprite
    public static void SetTexture(int gameObject, string texture,String childrenName)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        Transform[] trans= obj.GetComponentsInChildren<Transform>();
        for (int i = 0; i < trans.Length; i++)
        {
            // Matches by substring, so childrenName 'icon' also hits 'icon_bg'. The search covers
            // the root and its active descendants.
            if (trans[i].gameObject.name.Contains(childrenName))
            {
                Image img = trans[i].GetComponent<Image>();
                img.sprite = TextureManage.Instance.LoadSprite(texture);
            }

        }
    }

    public static void SetRawTexture(int gameObject, Texture2D rt)
    {
        RawImage cpt = (RawImage)GetComponent(gameObject, typeof(RawImage));
        if (cpt != null)
        {
            // Assigns the texture to a RawImage when one is present.
            cpt.texture = rt;
        }
    }

    /// <summary>
    /// 该组件用于设置能否对数字进行自动添加 "，"的处理
    /// </summary>
    public static bool IsSpeNumber(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            // Returns the i18n component's m_separateNumber flag, true when the object has no i18n
            // component, and false when the index does not resolve.
            i18n langComponent = obj.GetComponent<i18n>();
            if(langComponent!=null)
                return langComponent.m_separateNumber;
            return true;
        }
        return false;
    }

    public static void SetText(int gameObject, string contentStr, int willTranslate = 1, int isWrapLine = 1)
    {       
        string newStr = contentStr;
        Text text = GetTextComponent(gameObject);

        // The device language is read as an integer and compared with fixed values below to choose
        // special handling.
        int sysLang = (int)CSharpUtils.GetDeviceSysLanguage();

        if (text != null)
        {
            // For language value 10, when best fit is on, the maximum best-fit size is capped at
            // the current fontSize. Best fit can then only shrink the text, never enlarge it.
            if (sysLang==10)
            {
                Text lang = text.GetComponent<Text>();
                if (lang.resizeTextForBestFit)
                {
                    int langMinSize = lang.fontSize;
                    lang.resizeTextMaxSize = langMinSize;
                }
            }
            // For language value 1, non-empty text goes through CSharpUtils.SetArabicUIText when
            // willTranslate is 1, with isWrapLine passed along. Otherwise, and for every other
            // language, the string is assigned as is.
            if (sysLang == 1 && newStr != string.Empty && newStr != null)
            {
                if (willTranslate == 1)
                {
                    CSharpUtils.SetArabicUIText(text, newStr, isWrapLine);
                }
                else
                {
                    text.text = newStr;
                }
            }
            else
            {
                text.text = newStr;
            }
        }
        else
        {
            // Without a uGUI Text the string goes to a TextMesh, if any. The language handling
            // above applies only to Text.
            GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
            if (obj != null)
            {
                TextMesh textmesh = obj.GetComponent<TextMesh>();
                if (textmesh != null)
                {
                    textmesh.text = newStr;
                }
            }
        }
    }

    /// <summary>
    /// 只对第一行进行省略操作
    /// </summary>
    public static void SetTextWithEllipsis(int gameObject, string contentStr,int charNum = 0)
    {
        // Every UTF-16 surrogate code unit is replaced by the token [emoji]. A single emoji stored
        // as a surrogate pair therefore becomes two tokens before the text is measured.
        contentStr = System.Text.RegularExpressions.Regex.Replace(contentStr, @"\p{Cs}", "[emoji]");

        Text text = GetTextComponent(gameObject);

        TextGenerator textGenerator = new TextGenerator();

        RectTransform rect = text.GetComponent<RectTransform>();

        // TextGenerator lays the string out with the Text's own settings at its current rect size.
        // characterCountVisible is how many characters fit in that layout.
        TextGenerationSettings textGenerationSettings = text.GetGenerationSettings(rect.rect.size);

        textGenerator.Populate(contentStr, textGenerationSettings);

        // A positive charNum overrides the measured count.
        int chatNum = charNum <= 0 ? textGenerator.characterCountVisible : charNum;

        string output = contentStr;

        // When the text is longer than the limit, it keeps limit - 3 characters and appends three
        // dots, so the result is exactly limit long: 15 characters with a limit of 10 become 7
        // characters plus '...'. A limit below 3 makes Substring throw; the catch logs it and the
        // full text is shown.
        if (contentStr.Length > chatNum)
        {
            try
            {
                output = contentStr.Substring(0, chatNum - 3);
                output += "...";
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
        }

        text.text = output;
    }

    public static string GetTextContent(int gameObject)
    {
        Text text = GetTextComponent(gameObject);
        if (text != null)
            return text.text;
        return string.Empty;
    }

    public static string GetInputContent(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        InputField inputField = null;
        if (go != null)
        {
            // Reads InputField.text. Returns an empty string when there is no object or no
            // InputField.
            inputField = go.GetComponent<InputField>();
        }
        if (inputField != null)
            return inputField.text;
        return string.Empty;
    }

    public static float GetTextPreferredWidth(int gameObject)
    {
        Text text = GetTextComponent(gameObject);
        if (text != null)
            return text.preferredWidth;
        return 0.0f;
    }

    public static float GetTextPreferredHeight(int gameObject)
    {
        Text text = GetTextComponent(gameObject);
        if (text != null)
        {
            // Non-positive preferred heights are reported as 0.
            if (text.preferredHeight > 0)
                return text.preferredHeight;
        }
        return 0.0f;
    }

    public static void SetTextAlignment(int gameObject, TextAnchor alignment)
    {
        Text text = GetTextComponent(gameObject);
        if (text != null)
        {
            text.alignment = alignment;
        }
    }

    public static void SetFontSize(int gameObject, int fontSize)
    {
        Text text = GetTextComponent(gameObject);
        if (text != null)
        {
            text.fontSize = fontSize;
        }
    }

    public static Text GetTextComponent(int gameObject)
    {
        // Shared by the Text helpers; null when the index does not resolve or the object has no
        // Text.
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            return obj.GetComponent<Text>();
        }
        return null;
    }

    public static Image GetImageComponent(int gameObject)
    {
        Image imageCom = (Image)GetComponent(gameObject, typeof(Image));

        return imageCom;
    }

    public static Button GetButtonComponent(int gameObject)
    {
        Button imageCom = (Button)GetComponent(gameObject, typeof(Button));

        return imageCom;
    }

    /// <summary>
    /// 设置image颜色 仅仅是vertex.color值的改变 但为了保持接口统一  这里 new color
    /// </summary>
    public static void SetImageColor(int gameObject, float r, float g, float b)
    {
        // The three-argument Color sets alpha to 1, so this also makes the image fully opaque.
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Image image = obj.GetComponent<Image>();
        if (image != null)
        {
            image.color = new Color(r, g, b);
        }
    }

    public static LuaTable GetImageColor(int gameObject)
    {
        // Returns a Lua table of r, g and b without alpha. The table is empty when the object has
        // no Image.
        List<float> colorList = new List<float>();
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Image image = obj.GetComponent<Image>();
        if (image != null)
        {
            colorList.Add(image.color.r);
            colorList.Add(image.color.g);
            colorList.Add(image.color.b);
        }
        return CSharpWriteLuaTable.CreateLuaTable<float>(colorList);
    }

    public static LuaTable GetTextColor(int gameObject)
    {
        // Same shape as GetImageColor, read from a Text.
        List<float> colorList = new List<float>();
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Text text = obj.GetComponent<Text>();
        if (text != null)
        {
            colorList.Add(text.color.r);
            colorList.Add(text.color.g);
            colorList.Add(text.color.b);
        }
        return CSharpWriteLuaTable.CreateLuaTable<float>(colorList);
    }

    public static void SetColorBright(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj.GetComponent<Text>() != null)
        {
            Text t = obj.GetComponent<Text>();
            // Doubles each channel and resets alpha to 1. Color does not clamp, so a channel of
            // 0.8 becomes 1.6. SetColorDark halves the channels and reverses this.
            t.color = new Color(t.color.r * 2, t.color.g * 2, t.color.b * 2); // value multiply by 2 by default
        }
        else if (obj.GetComponent<Image>() != null)
        {
            Image t = obj.GetComponent<Image>();
            t.color = new Color(t.color.r * 2, t.color.g * 2, t.color.b * 2); // value multiply by 2 by default

        }
    }

    public static void SetColorDark(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj.GetComponent<Text>() != null)
        {
            Text t = obj.GetComponent<Text>();
            // Halves each channel, for example 0.6 to 0.3, and resets alpha to 1.
            t.color = new Color(t.color.r / 2, t.color.g / 2, t.color.b / 2);
        }
        else if (obj.GetComponent<Image>() != null)
        {
            Image t = obj.GetComponent<Image>();
            t.color = new Color(t.color.r / 2, t.color.g / 2, t.color.b / 2);
        }
    }

    public static void SetColor(int gameObject, float r, float g, float b, bool noOutLine)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj == null)
        {
            return;
        }

        Text text = obj.GetComponent<Text>();
        if (text != null)
        {
            // Text takes r, g and b as 0..1 values directly, while the TextMesh branch divides by
            // 255. A value of 0.5 means half intensity for Text, but a TextMesh caller must pass
            // 127.5 for the same result.
            text.color = new Color(r, g, b);

            //outline
            if (!noOutLine) {
                // Unless noOutLine is set, an Outline in the same colour is requested; see
                // SetTextOutLine for when that colour is actually applied.
                SetTextOutLine(obj, r, g, b);
            }
        }
        else
        {
            TextMesh tm = obj.GetComponent<TextMesh>();
            if (tm != null)
            {
                tm.color = new Color(r / 255.0f, g / 255.0f, b / 255.0f);
            }
        }


    }

    public static void SetTextOutLine(int gameObject,float r,float g,float b)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (go != null)
        {
            SetTextOutLine(go, r, g, b);
        }
    }

    public static void SetTextOutLine(GameObject gameObject, float r, float g, float b)
    {
        Outline outline = gameObject.GetComponent<Outline>();

        // The colour is set only when the Outline is created here. An existing Outline keeps its
        // current colour.
        if (outline == null)
        {
            outline = gameObject.AddComponent<Outline>();
            outline.effectColor = new Color(r,g,b);
        }
    }

    public static void SetScrollRectMovementType(int gameObject)
    {
        ScrollRect cpt = ((ScrollRect)GetComponent(gameObject, typeof(ScrollRect)));
        if (cpt != null)
        {
            // Always switches to Clamped, so the content cannot be dragged past its edges or
            // bounce back.
            cpt.movementType = ScrollRect.MovementType.Clamped;
        }
    }

    public static EventTrigger.Entry AddEntry(int gameObject, EventTriggerType eventID, LuaFunction callback,bool addFlag = false)
    {

        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            // Null when the index does not resolve.
            return AddEntry(obj, eventID, callback,addFlag);
        }
        return null;
    }

    public static EventTrigger.Entry AddEntry(GameObject obj, EventTriggerType eventID, LuaFunction callback,bool addFlag = false)
    {
        // Ensures an EventTrigger exists, then builds an entry whose callback forwards the
        // BaseEventData to Lua. The entry is returned so removeEntry can drop exactly this one
        // later.
        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = obj.AddComponent<EventTrigger>();
        }

        if (trigger)
        {
            EventTrigger.Entry entry = new EventTrigger.Entry();

            entry.eventID = eventID;
            entry.callback = new EventTrigger.TriggerEvent();

            entry.callback.AddListener(delegate (BaseEventData eventData)
            {
                if (callback != null)
                {
                    callback.call(eventData);
                }
            });

            // Unless addFlag is set, the first existing entry with the same eventID is removed, so
            // a new Lua handler for an event type replaces the previous one. With addFlag the new
            // handler is added alongside.
            if (trigger.triggers == null)
            {
                trigger.triggers = new EntryList();
            }
            else if(!addFlag)
            {
                foreach (EventTrigger.Entry e in trigger.triggers)
                {
                    if (e.eventID == eventID)
                    {
                        // The break leaves the foreach right after Remove; enumerating on after
                        // changing the list would throw.
                        trigger.triggers.Remove(e);
                        break;
                    }
                }
            }



            trigger.triggers.Add(entry);
            return entry;
        }

        return null;
    }

    public static void removeEntry(int gameObject,EventTrigger.Entry entry)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            EventTrigger trigger = obj.GetComponent<EventTrigger>();
            if (trigger &&  trigger.triggers != null)
            {
                foreach(EventTrigger.Entry e in trigger.triggers)
                {
                    // Removes the entry that AddEntry returned, matched with Equals, and stops
                    // after the first match.
                    if (e.Equals(entry))
                    {
                        trigger.triggers.Remove(e);
                        break;
                    }
                }
            }
        }
    }

    public static void SetImageProgress(int gameObject, float progress)
    {
        Image img = ((Image)GetComponent(gameObject, typeof(Image)));
        if (img != null)
        {
            // Image clamps fillAmount to 0..1, and it only shows with a filled image type.
            img.fillAmount = progress;
        }
    }

    public static void SetImageGray(int gameObject, bool isGray)
    {
        Image img = ((Image)GetComponent(gameObject, typeof(Image)));
        if (img != null)
        {
            Shader shader = AssetManager.FindShader(("UI/ImageGreyShader"));
            // Builds a new Material from UI/ImageGreyShader on every call and sets _isGrey to 1 or
            // 0. Clearing grey therefore leaves the image on this shader instead of its earlier
            // material.
            Material mat = new Material(shader);
            mat.SetInt("_isGrey", isGray ? 1 : 0);
            img.material = mat;
        }
    }

    public static void SetLocalizeImageByTag(int gameObject,string tag)
    {
        i18nImage imageCom = ((i18nImage)GetComponent(gameObject, typeof(i18nImage)));
        if(imageCom!=null)
        {
            // Passes the tag to i18nImage.ChangeTag when the component is present.
            imageCom.ChangeTag(tag);
        }
    }

    public static void SetImageNativeSize(int gameObject)
    {
        Image img = ((Image)GetComponent(gameObject, typeof(Image)));
        if (img != null)
        {
            img.SetNativeSize();
        }
    }

    public static void SetButtonGray(int gameObject, bool isGray)
    {
        SetImageGray(gameObject, isGray);

        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            if (isGray)
            {
                Button btn = obj.GetComponent<Button>();
                ColorBlock cb = btn.colors;
                // When greying, disabledColor becomes opaque white so the disabled tint does not
                // darken the grey material further; un-greying leaves that colour in place. In
                // both cases interactable is set to the opposite of isGray.
                cb.disabledColor = new Color(1, 1, 1, 1);
                btn.colors = cb;
            }
            obj.GetComponent<Button>().interactable = !isGray;
        }
    }

    //用于在只变更button的交互功能时 隐藏代码中这一处可能会忘记导致的差异 
    public static void SetButtoninteractable(int gameObject, bool isGray)
    {
        // Despite the parameter name, isGray is written straight to interactable, so passing true
        // makes the button clickable.
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            if (obj.GetComponent<Button>() != null)
                obj.GetComponent<Button>().interactable = isGray;
        }
    }
    //获得button的交互属性
    public static bool GetButtoninteractable(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            return obj.GetComponent<Button>().interactable;
        }
        return false;
    }
    //用于在只变更button的交互功能时 隐藏代码中这一处可能会忘记导致的差异 
    public static void SetToggleinteractable(int gameObject, bool isGray)
    {
        // Same naming as SetButtoninteractable: true makes the toggle interactable.
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (obj != null)
        {
            obj.GetComponent<Toggle>().interactable = isGray;
        }
    }

    public static void SetLayoutGroupReset(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (obj != null)
        {
            LayoutGroup layout = obj.GetComponent<LayoutGroup>();
            if (layout != null)
            {
                // Disabling and re-enabling the LayoutGroup runs its OnDisable and OnEnable, which
                // mark the layout for rebuild.
                layout.enabled = false;
                layout.enabled = true;
            }
        }
    }

    /// <summary>
    /// 该接口为控制undraw 射线检测的png
    /// </summary>
    public static void SetImageRaycast(int gameObject, bool willCheckRay)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            Image img = go.GetComponent<Image>();
            // With raycastTarget false, pointer events pass through this image to whatever lies
            // behind it.
            img.raycastTarget = willCheckRay;
        }
    }

    public static void ReSetRenderQueue(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            RenderQueueSetting rqs = go.GetComponent<RenderQueueSetting>();
            rqs.SetRenderQueue();
        }
    }

    public static void SetDropdownText(int gameObject, int index, string str)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            Dropdown dd = go.GetComponent<Dropdown>();
            // index is the zero-based position in options.
            dd.options[index].text = str;
        }
    }

    public static void SetDropdownValue(int gameObject, int value)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            Dropdown dd = go.GetComponent<Dropdown>();
            // Setting value fires onValueChanged, so a callback registered with
            // RegisterDropDownEvent runs.
            dd.value = value;
        }
    }

    public static void SetMaskEnable(int gameObject, bool flag)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            Mask cpt = go.GetComponent<Mask>();
            if (cpt != null)
            {
                cpt.enabled = flag;
            }
        }
    }

    public static void SetContentSizeFitter(int gameObject, int horizontalMode = 0, int verticalMode = 0)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            ContentSizeFitter csf = go.GetComponent<ContentSizeFitter>();
            if (csf != null)
            {
                // The ints map to ContentSizeFitter.FitMode: 0 Unconstrained, 1 MinSize, 2
                // PreferredSize. SetLayoutVertical is then called to apply the vertical fit right
                // away.
                csf.horizontalFit = (ContentSizeFitter.FitMode)horizontalMode;
                csf.verticalFit = (ContentSizeFitter.FitMode)verticalMode;
                csf.SetLayoutVertical();
            }
        }
    }

    public static void RegistInputFieldOnValueChanged(int gameObject, LuaFunction callback)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        InputField inputField = go.GetComponent<InputField>();
        if (inputField != null)
        {
            inputField.onValueChanged.RemoveAllListeners();
            // The callback is called with no arguments, so Lua reads the text itself, for example
            // with GetInputFieldValue.
            inputField.onValueChanged.AddListener((content) =>
            {
                callback.call();
            });
        }
    }

    public static void RegistInputFieldOnEndEdit(int gameObject, LuaFunction callback)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        InputField inputField = go.GetComponent<InputField>();
        if (inputField != null)
        {
            inputField.onEndEdit.RemoveAllListeners();
            inputField.onEndEdit.AddListener((content) =>
            {
                // Passes the field's current text when editing ends; earlier runtime listeners are
                // cleared first.
                callback.call(inputField.text);
            });
        }
    }

    public static string GetInputFieldValue(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            InputField inputField = go.GetComponent<InputField>();
            return inputField.text;
        }
        return string.Empty;
    }
    public static void SetInputFieldValue(int gameObject,string content)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            InputField inputField = go.GetComponent<InputField>();
            // Setting text fires onValueChanged, so a RegistInputFieldOnValueChanged callback
            // runs.
            inputField.text = content;
        }
    }

    /// <summary>
    /// 设置InputField字符上限
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="characterLimit"></param>
    public static void SetInputFieldCharacterValue(int gameObject, int characterLimit)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            InputField inputField = go.GetComponent<InputField>();
            // In InputField a limit of 0 means no limit.
            inputField.characterLimit = characterLimit;
        }
    }

    /// <summary>
    /// 获取字符显示上限
    /// </summary>
    /// <param name="gameObject"></param>
    /// <returns></returns>
    public static int GetInputFieldCharacterLimit(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            InputField inputField = go.GetComponent<InputField>();
            return inputField.characterLimit;
        }
        // Returns 3 when the index does not resolve.
        return 3;
    }

    /// <summary>
    /// 设置字符显示类型
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="contentType"></param>
    public static void SetInputFieldContentType(int gameObject, InputField.ContentType contentType)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        InputField inputField = go.GetComponent<InputField>();
        if (inputField != null)
        {
            inputField.contentType = contentType;
        }
    }

    /// <summary>
    /// 设置文字行数
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="lineType"></param>
    public static void SetInputFieldLineType(int gameObject, InputField.LineType lineType)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        InputField inputField = go.GetComponent<InputField>();
        if (inputField != null)
        {
            inputField.lineType = lineType;
        }
    }

    public static void UnregisterInputFieldEvent(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (go == null)
        {
            return;
        }

        InputField inputField = go.GetComponent<InputField>();
        if (inputField == null)
            return;

        // Clears the runtime listeners of both events that the two Regist methods above fill.
        inputField.onValueChanged.RemoveAllListeners();
        inputField.onEndEdit.RemoveAllListeners();
    }


    #endregion

    #region Scroll


    public static void SetScrollRectValue(int gameObject, bool horizontal, bool vertical)
    {
        ScrollRect cpt = ((ScrollRect)GetComponent(gameObject, typeof(ScrollRect)));
        if (cpt != null)
        {
            cpt.horizontal = horizontal;
            cpt.vertical = vertical;
        }
    }

    public static void SetScrollRectInertia(int gameObject, bool inertia)
    {
        ScrollRect cpt = ((ScrollRect)GetComponent(gameObject, typeof(ScrollRect)));
        if (cpt != null)
        {
            cpt.inertia = inertia;
        }
    }

    public static Vector2 GetScrollRectSizeDelta(int gameObject)
    {
        ScrollRect cpt = ((ScrollRect)GetComponent(gameObject, typeof(ScrollRect)));

        Vector2 sizeDelta = new Vector2(0.0f,0.0f);

        if (cpt != null)
        {
            // Returns the content RectTransform's sizeDelta, not the size of the ScrollRect
            // itself.
            return cpt.content.sizeDelta;
        }

        return sizeDelta;
    }

    public static void SetOnScroll(int gameObject, LuaFunction callBack)
    {
        ScrollRect cpt = ((ScrollRect)GetComponent(gameObject, typeof(ScrollRect)));
        if (cpt != null)
        {
            // Adds a listener without clearing, so each call adds one more. The callback gets the
            // normalized position, 0..1 per axis.
            cpt.onValueChanged.AddListener(delegate (Vector2 v)
            {
                if (callBack != null)
                {
                    callBack.call(v);
                }
            });
        }
    }

    public static void RegisterScrollOnValueChanged(int gameObject, LuaFunction callback)
    {
        ScrollRect cpt = ((ScrollRect)GetComponent(gameObject, typeof(ScrollRect)));
        if (cpt != null)
        {
            cpt.onValueChanged.RemoveAllListeners();
            // Listeners are cleared at once, but the new one is added only after a 0.1 s DOTween
            // delay. Scroll changes in that window do not reach Lua, and two calls within 0.1 s
            // add two listeners.
            DOVirtual.DelayedCall(0.1f, () =>
            {
                cpt.onValueChanged.AddListener((vec2) => {
                    callback.call();
                });
            });
        }
    }

    public static void ResetScrollValue(int gameObject)
    {
        ScrollRect cpt = ((ScrollRect)GetComponent(gameObject, typeof(ScrollRect)));
        if (cpt != null)
        {
            // Normalized 0 is the left edge horizontally and the bottom edge vertically.
            cpt.horizontalNormalizedPosition = 0.0f;
            cpt.verticalNormalizedPosition = 0.0f;
        }
    }

    public static void ScrollViewStopMovement(int gameObject)
    {
        ScrollRect cpt = ((ScrollRect)GetComponent(gameObject, typeof(ScrollRect)));
        if (cpt)
        {
            cpt.StopMovement();
        }
    }

    #endregion

    /// <summary>
    ///  世界地图UI的相关处理  根据Camera
    /// </summary>
    public static void UpdateWorldMapUI(int sceneObject, int UIObject, float yOffset)
    {
        GameObject sceneGO = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(sceneObject);
        GameObject UIGO = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(UIObject);

        if (sceneGO != null && UIGO != null)
        {
            // Finds the cameras named MainCamera and UICamera on every call. The scene point is
            // raised by yOffset before GlobalValue.ScenePositionToUIPosition places the UI
            // transform.
            GlobalValue.ScenePositionToUIPosition(GameObject.Find("MainCamera").GetComponent<Camera>(), GameObject.Find("UICamera").GetComponent<Camera>(), new Vector3(sceneGO.transform.position.x, sceneGO.transform.position.y + yOffset, sceneGO.transform.position.z), UIGO.transform);
        }
    }

    public static void AddToBuildRoot(int gameObject)
    {
        Transform parent = GameObject.Find("BuildRoot").transform;
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (parent != null && go != null)
        {
            // One-argument SetParent keeps the world position.
            go.transform.SetParent(parent);
        }
    }

    public static void SetUILayer(int gameObject)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Transform[] children = obj.GetComponentsInChildren<Transform>();
        foreach(Transform t in children)
        {
            // Sets local scale to zero on the object and every active descendant. The nodes stay
            // active, and restoring them needs each node's scale set back.
            t.localScale = Vector3.zero;
        }
    }

    public static void AddNestedScrollRect(int topIndex, int bottomIndex)
    {
        GameObject topObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(topIndex);
        GameObject bottomObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(bottomIndex);

        // Ensures the top object has a NestedScrollRect, and links the bottom object's ScrollRect
        // into it when one exists.
        NestedScrollRect nsc = topObj.GetComponent<NestedScrollRect>();
        if (nsc == null)
        {
            nsc = topObj.AddComponent<NestedScrollRect>();
        }

        if (bottomObj != null && bottomObj.GetComponent<ScrollRect>() != null)
        {
            nsc.SetBottmScrollRect(bottomObj.GetComponent<ScrollRect>());
        }
    }

    public static void InitComponentDrowTest(int gameObject, LuaFunction callback)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            // Each DrowTest helper below resolves the index, forwards to the component, and logs
            // an error naming the object when the component is missing.
            DrowTest cpt = go.GetComponent<DrowTest>();
            if (cpt != null)
            {
                cpt.Init(callback);
            }
            else
            {
                Debug.LogError("没有在" + go.name + "上找到DrowTest组件");
            }
        }
    }

    public static void DrowTestGoToPage(int gameObject, int page)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            DrowTest cpt = go.GetComponent<DrowTest>();
            if (cpt != null)
            {
                cpt.Go(page);
            }
            else
            {
                Debug.LogError("没有在" + go.name + "上找到DrowTest组件");
            }
        }
    }

    public static void DrowTestCenterOnPage(int gameObject, int page)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            DrowTest cpt = go.GetComponent<DrowTest>();
            if (cpt != null)
            {
                cpt.CenterToSelected(page);
            }
            else
            {
                Debug.LogError("没有在" + go.name + "上找到DrowTest组件");
            }
        }
    }

    public static int DrowTestGetNowIndex(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            DrowTest cpt = go.GetComponent<DrowTest>();
            if (cpt != null)
            {
                // Returns 0 when the component or object is missing.
                return cpt.GetNowIndex;
            }
            else
            {
                Debug.LogError("没有在" + go.name + "上找到DrowTest组件");
            }
        }
        return 0;
    }

    public static void DrowTestSetUpdate(int gameObject, bool update)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            DrowTest cpt = go.GetComponent<DrowTest>();
            if (cpt != null)
            {
                cpt.SetUpdate(update);
            }
            else
            {
                Debug.LogError("没有在" + go.name + "上找到DrowTest组件");
            }
        }
    }

    public static void ShareToFaceBook(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            // Forwards to the ShareToFaceBook component; the next two methods work the same way
            // with their own components.
            ShareToFaceBook cpt = go.GetComponent<ShareToFaceBook>();
            if (cpt != null)
            {
                cpt.ShareLink();
            }
            else
            {
                Debug.LogError("没有找到这个按钮" + go.name);
            }
        }
    }

    public static void OpenFaceBookMainWeb(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            ShareToFaceBook cpt = go.GetComponent<ShareToFaceBook>();
            if (cpt != null)
            {
                cpt.OpenMainWeb();
            }
            else
            {
                Debug.LogError("没有找到这个按钮" + go.name);
            }
        }
    }

    public static void ShareToGoogle(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            ShareToGoogle cpt = go.GetComponent<ShareToGoogle>();
            if (cpt != null)
            {
                cpt.OnUI();
            }
            else
            {
                Debug.LogError("没有找到这个按钮" + go.name);
            }
        }
    }

    public static void SetImageFillAmount(int gameObject, float percent)
    {
        Image img = ((Image)GetComponent(gameObject, typeof(Image)));
        if (img != null)
        {
            // Same effect as SetImageProgress.
            img.fillAmount = percent;
        }
    }

    public static void SetScrollbarSize(int gameObject, float percent)
    {
        Scrollbar sb = ((Scrollbar)GetComponent(gameObject, typeof(Scrollbar)));
        if (sb != null)
        {
            // Scrollbar size is the handle's fraction of the track, 0..1.
            sb.size = percent;
        }
    }

    public static float GetCurScrollBarValue(int gameObject)
    {
        Scrollbar sb = ((Scrollbar)GetComponent(gameObject, typeof(Scrollbar)));
        if (sb != null)
        {
            return sb.value;
        }
        return 0.0f;
    }

    public static void SetScrollBarValue(int gameObject, float value, bool isVertical)
    {
        /* 添加scrollbar复位设置 */
        ScrollRect cpt = ((ScrollRect)GetComponent(gameObject, typeof(ScrollRect)));
        // Despite its name, this moves the ScrollRect's normalized position: horizontal unless
        // isVertical is true.
        if (cpt != null)
        {
            if (!isVertical)
            {
                cpt.horizontalNormalizedPosition = value;
            }
            else
            {
                cpt.verticalNormalizedPosition = value;
            }
        }
    }

    public static void SetToggleIsOn(int gameObject, bool percent)
    {
        Toggle cpt = ((Toggle)GetComponent(gameObject, typeof(Toggle)));
        if (cpt != null)
        {
            // Assigning isOn fires onValueChanged when the state changes, so a
            // RegisterCheckBoxEvent callback runs.
            cpt.isOn = percent;
        }
    }

    public static bool GetToggleIsOn(int gameObject)
    {
        Toggle cpt = ((Toggle)GetComponent(gameObject, typeof(Toggle)));
        if (cpt != null)
        {
            return cpt.isOn;
        }
        return false;
    }

    public static void SetHorizontalLayoutGroupValue(int gameObject, bool width, bool height)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        HorizontalLayoutGroup hlg = obj.GetComponent<HorizontalLayoutGroup>();

        if (hlg == null)
        {
            // Adds a HorizontalLayoutGroup if none exists, then sets whether it drives the widths
            // and heights of its children.
            hlg = obj.AddComponent<HorizontalLayoutGroup>();
        }

        hlg.childControlWidth = width;
        hlg.childControlHeight = height;
    }

    public static void SetHorizontalLayoutGroupValue(int gameObject, bool width, bool height, RectOffset padding, float spacing)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        HorizontalLayoutGroup hlg = obj.GetComponent<HorizontalLayoutGroup>();

        if (hlg == null)
        {
            // Same as the overload above, plus padding and spacing.
            hlg = obj.AddComponent<HorizontalLayoutGroup>();
        }

        hlg.childControlWidth = width;
        hlg.childControlHeight = height;
        hlg.padding = padding;
        hlg.spacing = spacing;
    }

    public static void SetGridLayoutSpacing(int gameObject, float spacingX, float spacingY)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        GridLayoutGroup grid = obj.GetComponent<GridLayoutGroup>();
        grid.spacing = new Vector2(spacingX, spacingY);
    }

    #region 动画功能
    public bool GetPrefabExist(int gameobject)
    {
        // Instance method; true only when the index still resolves to an object.
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameobject);
        if (obj != null)
        {
            return true;
        }
        return false;
    }

    //dotween

    public static Tweener DOScale(int gameObject, float endValue, float duration, LuaFunction callback)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go)
        {

            // Tweens local scale uniformly to endValue over duration seconds. The returned Tweener
            // lets Lua control the tween, and the callback runs when it completes.
            Tweener cpt = go.transform.DOScale(endValue, duration).OnComplete(() =>
            {
                if (callback != null)
                {
                    callback.call();
                }
            });

            return cpt;
        }
        return null;
    }

    public static Tweener DOMove(int gameObject, float x, float y, float z, float duration, bool snapping)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Vector3 endValue = new Vector3(x, y, z);
        if (go)
        {
            // Tweens world position; snapping rounds values to integers during the tween.
            Tweener cpt = go.transform.DOMove(endValue, duration, snapping);
            return cpt;
        }
        return null;
    }

    public static void DotweenComplete(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go)
        {
            // Both complete helpers jump tweens whose target is this transform to their end
            // values. DOScale and DOMove above use the transform as that target.
            DG.Tweening.DOTween.Complete(go.transform);
        }
    }

    public static void DOComplete(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go)
        {
            go.transform.DOComplete();
        }
    }

    public static void DOKill(int gameObject, bool complete)
    {
        // For UI objects the RectTransform is the same object as the transform, so this kills
        // DOScale and DOMove tweens on it. Objects without a RectTransform are skipped.
        RectTransform com = GetComponent(gameObject, typeof(RectTransform)) as RectTransform;
        if (com != null)
        {
            com.DOKill(complete);
        }
    }

    #endregion

    #region new windows

    public static void SetEmptyBlockEnabled(int gameObject, bool enabled)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        EmptyBlock block = go.GetComponent<EmptyBlock>();
        if (go != null)
        {
            block.enabled = enabled;
        }
    }

    #endregion

    public static void SetFromTo(int gameObject, Vector3 beginCoords, Vector3 finishCoords, int color)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        PathLine pl = go.GetComponent<PathLine>();
        if (pl == null)
        {
            // Ensures a PathLine exists, then forwards the two points and the colour value.
            pl = go.AddComponent<PathLine>();
        }

        pl.SetFromTo(beginCoords, finishCoords, color);
    }

    public static void SetAirPlanMeshBaker(int gameObject, bool isAdd)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            MeshBakerBuilding cpt = go.GetComponent<MeshBakerBuilding>();

            // Passes the object itself to its own MeshBakerBuilding, with isAdd and a fixed true.
            cpt.ApplyMeshBakerObj(go, isAdd, true);
        }
    }

    public static void SetGameObjectLayer(int gameObject, int layerIndex)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            // Includes inactive descendants and the root itself.
            Transform[] children = go.GetComponentsInChildren<Transform>(true);

            foreach (Transform child in children)
            {
                child.gameObject.layer = layerIndex;
            }
        }
    }

    public static void SetObjectName(int gameObject,string name)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        // GetParent looks parents up by name at call time, so a rename changes what it finds.
        go.name = name;
    }

    public static void SetTextByFormat(int gameObject,object format)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        i18n lang = go.GetComponent<i18n>();
        if (lang!=null)
        {
            // Forwards the format argument to the i18n component when present.
            lang.ChangeTextByFormat(format);
        }
    }

    //set按钮的文字
    public static void SetButtonTextByTag(int gameObject, string tag)
    {
        // Uses an empty string as the format argument.
        SetTextByTagAndFormat(gameObject, tag, string.Empty);
    }

    public static void SetTextByTagAndFormat(int gameObject, string tag, object format)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        Text text = go.GetComponent<Text>();
        if (text != null)
        {

            i18n lang = text.GetComponent<i18n>();
            if (lang != null)
            {
                // m_tag is written before ChangeTextByFormat, so the text is rebuilt from the new
                // tag.
                lang.m_tag = tag;

                lang.ChangeTextByFormat(format);
            }
        }
    }

    public static void SetTextFont(int gameObject,int fontType)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        Text text = go.GetComponent<Text>();
        if(text != null)
        {

            i18n lang = text.GetComponent<i18n>();
            if(lang!=null)
            {
                // The int is cast to i18n.FontType before ChaneFont applies it.
                lang.m_fontType = (i18n.FontType)fontType;
                lang.ChaneFont();
            }
        }
    }

    public static void SetTextSize(int gameObject, int Size)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        Text text = go.GetComponent<Text>();
        if (text != null)
        {

            i18n lang = text.GetComponent<i18n>();
            if (lang != null)
            {
                // Goes through i18n.ChangeSize rather than setting Text.fontSize directly.
                lang.ChangeSize(Size);
            }
        }
    }

    public static LineRenderer GetLineRenderer(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        LineRenderer line = go.GetComponent<LineRenderer>();
        return line;
    }

    public static LuaBehaviour GetLuaBehaviour(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        
        // Creates a LuaBehaviour when the object has none; null when the index does not resolve.
        return LuaObjectUtils.BindLuaBehaviour(go);
    }

    public static LuaBehaviour BindLuaBehaviour(GameObject obj)
    {
        if (obj != null)
        {
            LuaBehaviour cpt = obj.GetComponent<LuaBehaviour>();
            if (cpt == null)
            {
                cpt = obj.AddComponent<LuaBehaviour>();
            }
            return cpt;
        }
        return null;
    }

    public static void PlayAnimation(int gameObject, string name)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            Animator ani = go.GetComponent<Animator>();
            if (ani != null)
            {
                // Animator.Play with a state name.
                ani.Play(name);
            }
        }
    }

    public static void AnimatorSetTrigger(int gameObject, string name)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            Animator ani = go.GetComponent<Animator>();
            if (ani != null)
            {
                ani.SetTrigger(name);
            }
        }
    }

    public static void SetAnimatorEnable(int gameObject, bool flag)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (go != null)
        {
            Animator ani = go.GetComponent<Animator>();
            if (ani != null)
            {
                ani.enabled = flag;
            }
        }
    }

    public static Vector3 ConvertToWorldPosition(int gameObject, float posx, float posy, float posz)
    {
        var go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        // TransformPoint applies position, rotation and scale. For an unrotated object at (10,0,0)
        // with scale 2, local (1,0,0) maps to world (12,0,0).
        if (go != null)
            return go.transform.TransformPoint(posx, posy, posz);
        return Vector3.zero;
    }

    public static Vector3 ConvertToLocalPosition(int gameObject, float posx, float posy, float posz)
    {
        var go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        // The inverse mapping: with the same object, world (12,0,0) maps back to local (1,0,0).
        if (go != null)
            return go.transform.InverseTransformPoint(posx, posy, posz);
        return Vector3.zero;
    }

    public static void SetRootCanvasInteractable(bool isInteractable)
    {
        // Only uiroot's GraphicRaycaster is toggled, and nothing happens while uiroot is unset.
        if (uiroot != null)
        {
            var cavans = uiroot.GetComponent<GraphicRaycaster>();
            if (cavans != null)
            {
                cavans.enabled = isInteractable;
            }
        }
    }
    //粒子特效 。可以直接在他   下设置层级
    public static void changeParticleEffectSortingLayerName(int gameObject,string sortingName)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        // A null sortingName falls back to the sorting layer named root.
        if (sortingName == null)
        {
            sortingName = "root";
        }
        if (go != null)
        {
            // Only renderers in active objects are reached, since includeInactive is not passed.
            Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
            if (renderers != null)
            {
                foreach(Renderer r in renderers)
                {
                    r.sortingLayerName = sortingName;
                }
            }
        }
    }

    #region video相关
    private static UnityEngine.Video.VideoPlayer GetVideoPlayer(int GameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(GameObject);
        if (go != null)
        {
            // Null when the object or its VideoPlayer is missing.
            UnityEngine.Video.VideoPlayer cpt = go.GetComponent<UnityEngine.Video.VideoPlayer>();
            return cpt;
        }
        return null;
    }

    public static void VideoPlayerSetUrl(int gameObject)
    {
        UnityEngine.Video.VideoPlayer cpt = GetVideoPlayer(gameObject);
        if (cpt != null)
        {
            string url = string.Empty;
            url = UnityEngine.Application.streamingAssetsPath;
            // Always points at OpeningShow_01.mp4 under streamingAssetsPath, whatever the object.
            cpt.url = url + "/OpeningShow_01.mp4";
        }
    }

    public static void VideoPlayerPrepaer(int GameObject)
    {
        UnityEngine.Video.VideoPlayer cpt = GetVideoPlayer(GameObject);
        if (cpt != null)
        {
            // Prepare loads the clip ahead of playback; Play also prepares the clip when it has
            // not been prepared.
            cpt.Prepare();
        }
    }

    public static void VideoPlayerStartPlay(int gameObject)
    {
        UnityEngine.Video.VideoPlayer cpt = GetVideoPlayer(gameObject);
        if (cpt != null)
        {
            cpt.Play();
        }
    }

    public static double VideoClipLenth(int gameObject)
    {
        UnityEngine.Video.VideoPlayer cpt = GetVideoPlayer(gameObject);
        if (cpt != null)
        {
            ulong frameCount = cpt.frameCount;

            // Length in seconds is frameCount divided by frameRate: 300 frames at 30 fps give
            // 10.0. A frameRate of 0 makes the double division return Infinity, or NaN when
            // frameCount is also 0.
            return frameCount / Convert.ToDouble(cpt.frameRate);
        }

        return 0.0;
    }
    #endregion

    public static bool IsArabicleggle(string str)
    {
        for (int i = 0; i < str.Length; ++i)
        {
            
            // True only when every character is a space or lies between 0xFE70 and 0xFEFF
            // inclusive, and an empty string gives true. The code of each matching character is
            // logged.
            if ((str[i] >= (char)0xFE70 && (str[i]) <=(char)0xFEFF )|| str[i] == ' ')
            {
                Debug.Log("C# BYTE" + Convert.ToInt32(str[i]));
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    public static Camera GetMainCamera()
    {
        // FindWithTag returns an active object tagged MainCamera. The result is null when there is
        // none or it has no Camera.
        GameObject camGo = GameObject.FindWithTag("MainCamera");
        if(camGo != null)
        {
            return camGo.GetComponent<Camera>();
        }

        return null;
    }

    /// <summary>
    /// Adds a comma before each full group of three digits, counted from the right of every digit
    /// run. '1234567' becomes '1,234,567' and '1234' becomes '1,234', while '123' and 'a12' stay
    /// unchanged.
    /// </summary>
    public static string TextNumberHandle(string originStr)
    {
        string processStr = string.Empty;

        // Null or empty input returns an empty string.
        if (string.IsNullOrEmpty(originStr)) return processStr;

        int length = originStr.Length;

        int continueCount = 0;

        int specialCharaIndex = 0;

        bool isAddComma = false;

        List<char> charList = new List<char>();

        List<char> charListTemp = new List<char>();

        char[] tempArray;

        char[] origin = new char[length];

        origin = originStr.ToCharArray();

        // Popping the stack yields characters from last to first. Each one is inserted at the
        // front of charList, so the output keeps the original order.
        Stack<char> stack = new Stack<char>();

        //放入栈实现反序倒数据 原文本1 2 3 4 
        for (int i = 0; i < origin.Length; i++)
        {
            stack.Push(origin[i]);
        }

        while (stack.Count > 0)
        {
            char tempChar = stack.Pop();
            bool isNumber = char.IsNumber(tempChar);

            // continueCount counts digits since the last group boundary. After the third digit of
            // a group it resets to 0, and isAddComma asks for a comma before the next digit.
            if (continueCount > 0)//在这里直接添加数据
            {
                if (isNumber)//str="14"
                {
                    // Since the count is reset on reaching this branch, it fires on the third
                    // digit of each group. In '1234' it fires on '2', and the comma is written
                    // only when '1' follows.
                    if (continueCount >= 2 && continueCount <= 8)//在第三个数字是直接添加逗号
                    {
                        charList.Insert(0, tempChar);
                        isAddComma = true;

                        continueCount = 0;
                    }
                    else
                    {
                        charList.Insert(0, tempChar);

                        continueCount++;
                    }
                }
                else
                {
                    // A non-digit ends the run and drops any pending comma, so '123' preceded by a
                    // letter gets no leading comma.
                    isAddComma = false;

                    charList.Insert(0, tempChar);

                    continueCount = 0;
                }
            }
            else
            {
                if (isNumber)//数字才有计数功能
                {
                    if (specialCharaIndex <= 0)
                    {
                        // stack.ToArray lists the unread characters nearest first, so tempArray[k]
                        // is the character k + 1 places before the current one.
                        tempArray = stack.ToArray();

                        charListTemp.Clear();

                        if (tempArray.Length >= 13)
                        {
                            // With at least 13 earlier characters, indices 5..11 are copied in
                            // reverse. This gives, in reading order, the seven characters that sit
                            // 12 to 6 places before the current digit.
                            for (int i = 5; i < 12; i++)
                            {
                                charListTemp.Insert(0, tempArray[i]);
                            }
                        }

                        processStr = new string(charListTemp.ToArray());

                        if (processStr.Contains("color=#"))
                        {
                            // If those seven characters contain 'color=#', counting stops for the
                            // current character and the next 11 read. For the final '3' of
                            // '<color=#112233>', 'color=#' lies 12 to 6 places back, so 112233
                            // gets no comma.
                            specialCharaIndex = 12;
                        }
                    }

                    // A comma requested by the previous group is written here, just before the
                    // next digit. A run that ends on a full group therefore gets no leading comma.
                    if (isAddComma)//该字符串中出现了大于ImageNumberWith的字符且继续出现数字的情况
                    {
                        charList.Insert(0, ',');

                        isAddComma = false;
                    }

                    if (specialCharaIndex <= 0)
                    {
                        continueCount++;
                    }
                }
                else
                {
                    isAddComma = false;
                }

                // The exclusion window shrinks by one for each character that reaches this branch.
                if (specialCharaIndex > 0)
                {
                    specialCharaIndex--;
                }
                charList.Insert(0, tempChar);
            }
        }

        // processStr served only as scratch for the tag check; the result is rebuilt from
        // charList.
        processStr = new string(charList.ToArray());

        return processStr;
    }
}
