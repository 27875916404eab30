/*
 * Collects the child transforms under this object as building anchor points and exposes static
 * calls, visible to Lua through CustomLuaClass, that act on them by building id. Awake must run
 * first: it fills buildData and snapshots each anchor's BoxCollider size and center. Later calls
 * resolve an id through GetbuidData, then attach a loaded model (CreateBuild), resize or restore
 * colliders, move the main camera, attach UI or effects, and edit the model's text label. Lua
 * functions registered through the add methods are kept in static fields, and the matching call
 * methods invoke them with a null check, except OnClickCallBackLua.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using SLua;

[CustomLuaClass]
public partial class BuildData : MonoBehaviour
{
    /// <summary>
    /// Keyed by child name, so building anchors are looked up as "Building_" plus the id, for
    /// example "Building_12".
    /// </summary>
    public static Dictionary<string,Transform> buildData=new Dictionary<string, Transform>();//挂点数据
    public static Dictionary<string,GameObject> modelData=new Dictionary<string, GameObject>();//建筑数据
    /// <summary>
    /// Original collider sizes recorded in Awake, which RemoveBuild writes back after a model is
    /// taken off.
    /// </summary>
    public static Dictionary<string,Vector3> boxScaleData=new Dictionary<string, Vector3>();//盒子大小信息
    public static Dictionary<string, Vector3> boxCenterData=new Dictionary<string, Vector3>();//盒子中心点信息
    /// <summary>
    /// OnClickCallBackLua calls this without a null check, so addCallBack must run before any click
    /// is reported.
    /// </summary>
    private static LuaFunction OnClickLuaCallBack = null;
    static LuaFunction mainsceneClickCallBack = null;
    static LuaFunction AutoEndMoveCallBack = null;
    static LuaFunction DragClickCallBack = null;
    static LuaFunction ReDragClickCallBack = null;
    static LuaFunction ClickOnAirLuaCallBack = null;
    static GameObject m_buildRoot = null;
    private void Awake()
    {
        // Only buildData is cleared here; the box dictionaries keep their keys, so a name seen
        // earlier keeps its first recorded size and center.
        buildData.Clear();
        m_buildRoot = GameObject.Find("UIROOT/BuildRoot");
        foreach (Transform child in transform)
        {
            // With duplicate child names only the first child is registered.
            if (buildData.ContainsKey(child.name)) continue;
            buildData.Add(child.name,child.transform);
            if (child.transform.GetComponent<BoxCollider>())
            {
                if (!boxScaleData.ContainsKey(child.name))
                {
                    boxScaleData.Add(child.name,child.transform.GetComponent<BoxCollider>().size);
                }
                if (!boxCenterData.ContainsKey(child.name))
                {
                    boxCenterData.Add(child.name,child.transform.GetComponent<BoxCollider>().center);
                } 
            }
        }
    }

    private void Start()
    {
    }

    private void OnDestory()
    {
        if (m_buildRoot!=null)
        {
            Destroy(m_buildRoot.gameObject);
        }
    }
    public static void addCallBack(LuaFunction callback)
    {
        OnClickLuaCallBack = callback;
    }

    public static void OnClickCallBackLua(int id)
    {
        OnClickLuaCallBack.call(id);
    }

    /// <summary>
    /// Tries the "Building_" anchor first, then the plot table keyed by the plain id string, and
    /// returns null when neither has it.
    /// </summary>
    public static Transform GetbuidData(int BuildId)//获取挂点
    {

        if (buildData.ContainsKey("Building_"+BuildId))
        {
            return buildData["Building_" + BuildId];
        }
        else if (PlotsData.BlockData.ContainsKey(BuildId.ToString()))
        {
            return PlotsData.BlockData[BuildId.ToString()];
        }
        else
        {
            return null;
        }
    }

    public static void CreateBuild(int BuidNo, string buidModel)
    {
        Transform temp = GetbuidData(BuidNo);
        string name = temp != null ? temp.ToString() : null; 
        if (temp != null)
        {
             // The "bu_ruins" child is hidden while a model occupies the anchor.
             Transform ruins = temp.Find("bu_ruins");
             if (ruins != null)
             {
                 ruins.gameObject.SetActive(false);
             }   
             if (!string.IsNullOrEmpty(buidModel))
             {
                 // The loaded prefab is used as a GameObject and placed at the anchor with unit
                 // scale, zero offset and no rotation.
                 GameObject m_437003 = getModleObj(buidModel) as GameObject;
                 m_437003.transform.SetParent(temp);
                 m_437003.transform.localScale = Vector3.one;
                 m_437003.transform.localPosition = Vector3.zero;
                 m_437003.transform.localRotation = Quaternion.Euler(Vector3.zero);
                 // Only the first model attached for an id is recorded, and RemoveBuild unloads
                 // only that recorded model.
                 if (!modelData.ContainsKey("Building_"+BuidNo))
                 {
                     modelData.Add("Building_"+BuidNo,m_437003);
                 }  
             }   
        }
    }

    /// <summary>
    /// Affects only ids found in buildData, not the plot fallback, and does nothing when the anchor
    /// has no BoxCollider.
    /// </summary>
    public static void SetBoxSize(int BuildId,float x,float y,float z)//设置盒子大小
    {
        string index = "Building_" + BuildId;
        if (buildData.ContainsKey(index))
        {
            Transform trans = buildData[index];
            Vector3 newSize=new Vector3(x,y,z);
            if (trans.GetComponent<BoxCollider>())
            {
                trans.GetComponent<BoxCollider>().size = newSize;
            }   
        }

    }
    public static void SetBoxCenter(int BuildId,float x,float y,float z)//设置盒子中心点
    {
        string index = "Building_" + BuildId;
        if (buildData.ContainsKey(index))
        {
            Transform trans = buildData[index];
            Vector3 newCenter=new Vector3(x,y,z);
            if (trans.GetComponent<BoxCollider>())
            {
                trans.GetComponent<BoxCollider>().center = newCenter;
            }   
        }
    }
    public static UnityEngine.Object getModleObj(string name)
    {
        return AssetManager.LoadPrefab(name) as UnityEngine.Object;
    }
    /// <summary>
    /// If the anchor has any child, restores the collider from the Awake snapshot and reactivates
    /// the first child. This needs a snapshot entry, which exists only for anchors that had a
    /// BoxCollider when Awake ran. It then unloads the text label and the recorded model and
    /// forgets the model.
    /// </summary>
    public static void RemoveBuild(int BuildId)//移除建筑
    {
        string index = "Building_" + BuildId;  
        if (buildData.ContainsKey(index))
        {
            Transform trans = buildData[index];
            if (trans.childCount >= 1)
            {
                Vector3 OldScale = boxScaleData[index];
                Vector3 OldCenter = boxCenterData[index];
                if (trans.GetComponent<BoxCollider>())
                {
                    trans.GetComponent<BoxCollider>().size = OldScale;
                    trans.GetComponent<BoxCollider>().center = OldCenter;
                }
                trans.GetChild(0).gameObject.SetActive(true);
                if (modelData.ContainsKey(index))
                {
                    // The label is found under the model's "textPos" node, so it has to be
                    // unloaded while the model is still there.
                    RemoveBuildText(modelData[index]);
                    AssetManager.UnloadPrefab(modelData[index], false);
                    modelData.Remove(index);
                }
            }   
        }
    }

    /// <summary>
    /// 移除建筑附带的文本Text
    /// </summary>
    /// <param name="building">建筑</param>
    private static void RemoveBuildText(GameObject building)
    {
        GameObject text = GetBuildingText(building, false);
        if (text)
        {
            AssetManager.UnloadPrefab(text, false);
        }
    }

    /// <summary>
    /// Returns the first child of the model's "textPos" node. When that node is empty and needAdd
    /// is true, it loads a "bu_text" prefab there; it returns null if the model has no "textPos"
    /// node.
    /// </summary>
    private static GameObject GetBuildingText(GameObject building, bool needAdd)
    {
        GameObject result = null;
        Transform textPos = building.transform.Find("textPos");
        if (textPos)
        {
            if (textPos.childCount > 0)
            {
                result = textPos.GetChild(0).gameObject;
            }
            else
            {
                if (needAdd)
                {
                    result = AssetManager.LoadPrefab("bu_text") as GameObject;
                    result.transform.SetParent(textPos);
                    result.transform.localScale = Vector3.one;
                    result.transform.localPosition = Vector3.zero;
                    result.transform.localRotation = new Quaternion();
                }         
            }
        }
        return result;
    }
    /// <summary>
    /// The id must resolve to an anchor, because point.position is read without a null check. If
    /// there is no "MainCamera" object with a Camera, nothing moves and CallBack is never called.
    /// </summary>
    public static void MoveToBuild(int BuildId,LuaFunction CallBack)//相机移动到挂点
    {
        LuaFunction MoveEndLuaCallBack = CallBack;
        Transform point = GetbuidData(BuildId);
        GameObject cameraObj = GameObject.Find("MainCamera");
        if (cameraObj!= null && cameraObj.GetComponent<Camera>()!= null) //移动相机
        {
            Camera cam = cameraObj.GetComponent<Camera>();
            // The focus position for the anchor is passed through ScopeQualified before it becomes
            // the tween target.
            var target=MainSceneCD.SetObjFocus(cam.transform, point.position);
            Vector3 m_target = MainSceneCD.Instance.ScopeQualified(target);
            // The tween duration comes from SetMoveTime, and the Lua callback runs when DOTween
            // finishes the move.
            cam.transform.DOMove(m_target, SetMoveTime(cam.transform.position, m_target)).OnComplete(() =>
            {
                MoveEndLuaCallBack.call();
            });
        }
    }
    /// <summary>
    /// Duration is distance divided by speed: a camera 30 units away with speed 15 takes 2 seconds.
    /// </summary>
    public static float SetMoveTime(Vector3 self, Vector3 target)
    {
         float distance = Vector3.Distance(self, target);
        return distance / speed;
    }
    /// <summary>
    /// Unlike the two-argument overload, this does not check for a missing anchor. isMenu moves the
    /// anchor's UI container to the last sibling, while UIRect always goes first inside its
    /// container.
    /// </summary>
    public static UIFollow CreatUIFlollow(int BuildID,RectTransform UIRect,bool isMenu)//创建UI挂点并跟随建筑
    {
        Transform BuildData = GetbuidData(BuildID);
        UIFollow follow = GetGameObjectUIFollow(BuildData);
        follow.BuildPoint = BuildData;
        UIRect.SetParent(follow.FindParent(BuildData.name).transform);
        if (isMenu)
        {
            follow.FindParent(BuildData.name).transform.SetAsLastSibling();
        }
        UIRect.transform.SetAsFirstSibling();
        UIRect.localPosition = Vector3.zero;
        UIRect.localScale=Vector3.one;
        follow.enabled = true;
        return follow;
    }

    /// <summary>
    /// Places UIRect once over the building, without following it. Returns early when there is no
    /// main camera or the id has no anchor.
    /// </summary>
    public static void AddToBuildRoot(int BuildID, RectTransform UIRect)
    {
        if (Camera.main == null)
            return ;
        Transform BuildData = GetbuidData(BuildID);
        if (BuildData == null)
            return ;
        if (m_buildRoot == null)
        {
            // The root is found again when the cached reference is null.
            m_buildRoot = GameObject.Find("UIROOT/BuildRoot");
        }
        UIRect.SetParent(m_buildRoot.transform);
        UIRect.transform.SetAsLastSibling();
        // Screen pixels are turned into viewport fractions for the UI camera, placed at depth 100:
        // a point at (960,540) on a 1920x1080 screen becomes (0.5,0.5).
        Vector3 ScreenPos=Camera.main.WorldToScreenPoint(BuildData.position);
        Vector3 uiPoint = GameObject.Find("UICamera").GetComponent<Camera>().ViewportToWorldPoint(new Vector3(ScreenPos.x / Screen.width, ScreenPos.y / Screen.height, 100.0f));
        UIRect.position = uiPoint;
        UIRect.localScale=Vector3.one;
    }

    /// <summary>
    /// Logs and returns null when the anchor is missing; otherwise it works like the three-argument
    /// overload without the menu ordering.
    /// </summary>
    public static UIFollow CreatUIFlollow(int BuildID,RectTransform UIRect)//创建UI挂点并跟随建筑
    {
        Transform BuildData = GetbuidData(BuildID);
        if (BuildData == null)
        {
            Debug.Log("挂点不存在 = "+BuildID);
            return null;
        }
        UIFollow follow = GetGameObjectUIFollow(BuildData);
        follow.BuildPoint = BuildData;
        UIRect.SetParent(follow.FindParent(BuildData.name).transform);
        UIRect.transform.SetAsFirstSibling();
        UIRect.localPosition = Vector3.zero;
        UIRect.localScale=Vector3.one;
        follow.enabled = true;
        return follow;
    }

    /// <summary>
    /// Parents an indexed object under the anchor at the three-value local offset, then scales the
    /// object's second child uniformly. The object therefore needs at least two children, and
    /// effectPosValue at least three entries.
    /// </summary>
    public static void CreatOnWorkEffect(int BuildID, int effectObj, float effectScaleValue, float[] effectPosValue)//在建筑上创建特效 施工动画
    {
        GameObject m_effectObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(
            effectObj);
        Transform BuildData = GetbuidData(BuildID);
        m_effectObj.transform.SetParent(BuildData.transform);
        m_effectObj.transform.localPosition = new Vector3(effectPosValue[0], effectPosValue[1], effectPosValue[2]);
        Transform effect = m_effectObj.transform.GetChild(1);
        effect.localScale = Vector3.one * effectScaleValue;
    }
    /// <summary>
    /// Each array must hold at least three values; rotation is given as Euler angles and applied in
    /// local space.
    /// </summary>
    public static void CreateEffect(int BuildID, int effectObj ,float[] effectScaleValue, float[] effectPosValue, float[] effectRotationValue)//创建播放建筑上的特效
    {
        GameObject m_effectObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(effectObj);
        Transform BuildData = GetbuidData(BuildID);

        Transform effTrans = m_effectObj.transform;
        effTrans.SetParent(BuildData.transform);
        effTrans.localPosition = new Vector3(effectPosValue[0], effectPosValue[1], effectPosValue[2]);
        effTrans.localRotation = Quaternion.Euler(effectRotationValue[0], effectRotationValue[1],
            effectRotationValue[2]);
        effTrans.localScale = new Vector3(effectScaleValue[0], effectScaleValue[1], effectScaleValue[2]);
    }
    /// <summary>
    /// Adds a UIFollow to the anchor when it has none, so each anchor shares a single follower.
    /// </summary>
    public static UIFollow GetGameObjectUIFollow(Transform form)
    {
        UIFollow follow = form.gameObject.GetComponent<UIFollow>();
        if (follow == null)
        {
            form.gameObject.AddComponent<UIFollow>();
            follow = form.gameObject.GetComponent<UIFollow>();
        }
        return follow;
    }

    /// <summary>
    /// Works only for ids with a recorded model, creating the label if needed. It writes the level
    /// number and shows the arrow child only when lvUp is true.
    /// </summary>
    public static void LvCtrl(int BuildId,bool lvUp,int lv,bool Ati=true)//改变建筑文本上的箭头和数字
    {
        string index = "Building_" + BuildId;
        if (modelData.ContainsKey(index))
        {
            GameObject building = modelData[index];
            GameObject text = GetBuildingText(building, true);
            if (text) {
                Transform arrow = text.transform.Find("bu_text_arrow");
                TextMesh textmesh = text.GetComponent<TextMesh>();
                textmesh.text = lv.ToString();
                arrow.gameObject.SetActive(lvUp);
            }
        }
    }
    /// <summary>
    /// Writes Info into the label's "build_info_text" and adjusts the layout by text length. For
    /// ids 2004 or 1011, the text moves 1 unit right and the background width equals the character
    /// count. A two-character text gets a fixed background width of 4 and shifts the level and info
    /// text left by 0.3.
    /// </summary>
    public static void GetBuildInfoText(string Info,int BuildId)
    {
        string index = "Building_" + BuildId;
        if (modelData.ContainsKey(index))
        {
            GameObject building = modelData[index];
            GameObject text = GetBuildingText(building, true);
            if (text)
            {
                if (!string.IsNullOrEmpty(Info))
                {
                    Transform temp = text.transform.Find("build_info_text");
                    temp.GetComponent<TextMesh>().text = Info;
                    float count = temp.GetComponent<TextMesh>().text.Length;
                    Transform sca = text.transform.Find("bu_text_background");
                    // posX stays 0 unless the id branch ran. For other ids, a two-character text
                    // is therefore placed at x = -0.3, not at an offset from where it was.
                    float posX = 0;
                    if (BuildId == 2004|| BuildId == 1011)
                    {
                        Vector3 pos = temp.transform.localPosition;
                        posX = pos.x;
                        temp.transform.localPosition = new Vector3(posX + 1, 0.38f);
                        sca.transform.localScale = new Vector3(count, 1, 1);
                    }
                    if (count == 2)
                    {
                        sca.transform.localScale = new Vector3(4, 1, 1);
                        Transform s_lv = text.transform.Find("build_lv");
                        float x_s_lv = s_lv.transform.localPosition.x;
                        s_lv.transform.localPosition = new Vector3(x_s_lv - 0.3f, 0.38f);
                        temp.transform.localPosition = new Vector3(posX - 0.3f, 0.38f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add method replaces any callback registered earlier; one function is stored per slot.
    /// </summary>
    public static void addMainseneTouchCallback(LuaFunction callBack)
    {
        mainsceneClickCallBack = callBack;
    }
    public static void MainseneTouchCallback()
    {
        if (mainsceneClickCallBack != null)
        {
            mainsceneClickCallBack.call();
        }        
    }
    public static void AutoEndMoveCallback()
    {
        if (AutoEndMoveCallBack != null) {
            AutoEndMoveCallBack.call();
        }  
    }
    public static void addMainDragCallback(LuaFunction callback)//长按回调
    {
        DragClickCallBack = callback;
    }
    public static void addAutoEndMoveCallBack(LuaFunction callBack)
    {
        AutoEndMoveCallBack = callBack;
    }

    public static void MainDragCallback()
    {
        if (DragClickCallBack != null)
        {
            DragClickCallBack.call();
        }        
    }
    /// <summary>
    /// Stores a separate callback for ReMainDragCallback; it does not clear DragClickCallBack.
    /// </summary>
    public static void removeMainDragCallback(LuaFunction callback)//取消回调
    {
        ReDragClickCallBack = callback;
    }

    public static void ReMainDragCallback()
    {
        if (ReDragClickCallBack != null)
        {
            ReDragClickCallBack.call();
        }        
    }
    public static void addOnAirCallBack(LuaFunction ClickOnAirLuaCall)//气球的回调
    {
        ClickOnAirLuaCallBack = ClickOnAirLuaCall;
    }

    /// <summary>
    /// AirNo is passed through to Lua unchanged; nothing happens if no balloon callback is
    /// registered.
    /// </summary>
    public static void OnAirCall(int AirNo)
    {
        if (ClickOnAirLuaCallBack != null)
        {
            ClickOnAirLuaCallBack.call(AirNo);
        }
    }
}
