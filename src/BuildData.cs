/*
 * Keeps static lookup tables of building anchor transforms and the models spawned on them, and
 * offers static calls for Lua that spawn, remove and decorate buildings. Awake fills buildData
 * from this object's direct children, keyed by name, and saves each child's BoxCollider size and
 * center so RemoveBuild can restore them later. Most calls build the key "Building_" plus the
 * numeric ID, while GetbuidData falls back to PlotsData.BlockData keyed by the bare ID. Models
 * placed by CreateBuild go into modelData, and the level, info and sleep calls need that entry.
 * Lua callbacks sit in static fields: add methods set them, and trigger methods fire them only
 * when set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SLua;
using DG.Tweening;

[CustomLuaClass]
public class BuildData : MonoBehaviour
{

    /// <summary>
    /// Anchor transforms keyed by child name and refilled by Awake. The ID-based calls look up keys
    /// of the form "Building_&lt;id&gt;".
    /// </summary>
    public static Dictionary<string, Transform> buildData = new Dictionary<string, Transform>();
    /// <summary>
    /// Model instances spawned by CreateBuild, keyed "Building_&lt;id&gt;". An entry exists from
    /// CreateBuild until RemoveBuild deletes it.
    /// </summary>
    public static Dictionary<string, GameObject> modelData = new Dictionary<string, GameObject>();

    /// <summary>
    /// Original collider size for each anchor name. Awake does not clear this table, so the first
    /// value recorded for a name is kept, and RemoveBuild writes it back after SetBoxSize has
    /// changed it.
    /// </summary>
    public static Dictionary<string, Vector3> boxScaleData = new Dictionary<string, Vector3>();
    /// <summary>
    /// Original collider center for each anchor name, kept under the same rules as boxScaleData and
    /// restored by RemoveBuild.
    /// </summary>
    public static Dictionary<string, Vector3> boxCenterData = new Dictionary<string, Vector3>();


    /// <summary>
    /// Lua function that OnClickCallBackLua calls with the clicked building ID. Each addCallBack
    /// call replaces it rather than adding to it.
    /// </summary>
    public static LuaFunction OnClickLuaCallBack = null;
    public static LuaFunction mainsceneClickCallBack = null;
    public static LuaFunction AutoEndMoveCallBack = null;
    public static LuaFunction DragClickCallBack = null;
    public static LuaFunction ReDragClickCallBack = null;
    public static LuaFunction ClickOnAirLuaCallBack = null;
    public List<int> ExistingBuilding = new List<int>();
    /// <summary>
    /// Camera travel speed in world units per second, used by SetMoveTime. For example, a 100-unit
    /// move takes 100 / 50 = 2 seconds before the level adjustment.
    /// </summary>
    const float speed = 50;
    /// <summary>
    /// UI container for screen-placed building widgets. Awake finds it, AddToBuildRoot looks it up
    /// again if it is null, and OnDestroy destroys it.
    /// </summary>
    public static GameObject m_buildRoot = null;


    void Awake()
    {
        // Clearing first lets a new Awake re-register anchors without a duplicate-key error from
        // the shared static tables.
        buildData.Clear();
        modelData.Clear();

        m_buildRoot = GameObject.Find("UIROOT/BuildRoot");

        // Iterates direct children only. When child names repeat, the first transform is kept and
        // the later ones are skipped.
        foreach (Transform item in transform)
        {
            if (buildData.ContainsKey(item.name))
            {

            }
            else
            {
                buildData.Add(item.name, item.transform);
                // Only anchors with a BoxCollider get saved box data, and RemoveBuild reads these
                // entries whenever the anchor has a child.
                if (item.transform.GetComponent<BoxCollider>())
                {
                    if (!boxScaleData.ContainsKey(item.name))
                    {
                        boxScaleData.Add(item.name, item.transform.GetComponent<BoxCollider>().size);
                    }
                    if (!boxCenterData.ContainsKey(item.name))
                    {
                        boxCenterData.Add(item.name, item.transform.GetComponent<BoxCollider>().center);

                    }
                }
            }
        }


    }
    // Use this for initialization
    void Start()
    {

    }
    void OnDestroy()
    {
        // Destroying the UI root also removes every widget that AddToBuildRoot placed under it.
        if (m_buildRoot != null)
        {
            Destroy(m_buildRoot.gameObject);
        }
    }

    static public void addCallBack(LuaFunction callback)
    {
        OnClickLuaCallBack = callback;
    }

    /// <summary>
    /// Forwards a building click to Lua, and does nothing until addCallBack has stored a function.
    /// </summary>
    static public void OnClickCallBackLua(int id)
    {
        if (OnClickLuaCallBack != null)
            OnClickLuaCallBack.call(id);
    }

    /// <summary>
    /// Resolves an ID to an anchor: first "Building_&lt;id&gt;" in buildData, then the bare ID
    /// string in PlotsData.BlockData, otherwise null. For example, 1011 tries "Building_1011" and
    /// then "1011".
    /// </summary>
    static public Transform GetbuidData(int BuildId)
    {

        Transform BuildTransform;

        if (buildData.ContainsKey("Building_" + BuildId.ToString()))
        {
            BuildTransform = buildData["Building_" + BuildId.ToString()];
        }
        else if (PlotsData.BlockData.ContainsKey(BuildId.ToString()))
        {
            BuildTransform = PlotsData.BlockData[BuildId.ToString()];
        }
        else
        {
            return null;
        }
        return BuildTransform;
    }

    //创建建筑
    static public void CreateBuild(int BuidNo, string buidModel)
    {
        // The anchor may come from either table, so plot blocks can also receive models.
        Transform tmptransform = GetbuidData(BuidNo);
        //创建建筑模型
        if (tmptransform != null)
        {
            // Hides the ruins placeholder before attaching the model. With an empty model name,
            // only the ruins are hidden.
            Transform ruins = tmptransform.Find("bu_ruins");
            if (ruins != null)
            {
                ruins.gameObject.SetActive(false);
            }

            if (!string.IsNullOrEmpty(buidModel))
            {
                GameObject goClone = getModleObj(buidModel) as GameObject;
                // Resetting local scale, position and rotation after parenting makes the model sit
                // exactly at the anchor's origin and orientation.
                goClone.transform.SetParent(tmptransform);
                goClone.transform.localScale = Vector3.one;
                goClone.transform.localPosition = Vector3.zero;
                goClone.transform.localRotation = Quaternion.Euler(Vector3.zero);
                // A second model for the same ID is still parented but not recorded, so later
                // calls keep addressing the first one.
                if (!modelData.ContainsKey("Building_" + BuidNo.ToString()))
                    modelData.Add("Building_" + BuidNo.ToString(), goClone);
            }
        }
    }

    /// <summary>
    /// Toggles every descendant named fx_gate_fire, inactive ones included, because
    /// GetComponentsInChildren is called with includeInactive true. Only buildData anchors are
    /// searched, not plot blocks.
    /// </summary>
    static public void SetOnFire(int BuildId, bool flag)
    {

        string buildStr = "Building_" + BuildId.ToString();
        Transform tmptransform;

        if (buildData.ContainsKey(buildStr))
        {
            tmptransform = buildData[buildStr];
            Transform[] components = tmptransform.GetComponentsInChildren<Transform>(true);

            foreach (Transform item in components)
            {
                if (item.gameObject.name == "fx_gate_fire")
                {
                    item.gameObject.SetActive(flag);
                }
            }
        }
    }

    /// <summary>
    /// Changes only anchors in buildData that have a BoxCollider and ignores other IDs. RemoveBuild
    /// later restores the size saved in Awake.
    /// </summary>
    static public void SetBoxSize(int BuildId, float x, float y, float z)
    {
        string buildStr = "Building_" + BuildId.ToString();
        Transform tmptransform;

        if (buildData.ContainsKey(buildStr))
        {
            tmptransform = buildData[buildStr];
            Vector3 boxSize = new Vector3(x, y, z);
            if (tmptransform.GetComponent<BoxCollider>())
            {
                tmptransform.GetComponent<BoxCollider>().size = boxSize;
            }
        }
    }

    /// <summary>
    /// Uses the same lookup rules as SetBoxSize and sets the collider center.
    /// </summary>
    static public void SetBoxCenter(int BuildId, float x, float y, float z)
    {
        string buildStr = "Building_" + BuildId.ToString();
        Transform tmptransform;

        if (buildData.ContainsKey(buildStr))
        {
            tmptransform = buildData[buildStr];
            Vector3 boxCenter = new Vector3(x, y, z);
            if (tmptransform.GetComponent<BoxCollider>())
            {
                tmptransform.GetComponent<BoxCollider>().center = boxCenter;
            }
        }
    }

    /// <summary>
    /// 获取Obj
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static UnityEngine.Object getModleObj(string name)
    {
        // AssetManager.LoadPrefab supplies the instance. RemoveBuild and RemoveBuildText return
        // such instances through AssetManager.UnloadPrefab.
        return AssetManager.LoadPrefab(name);
    }

    static public void RemoveBuild(int BuildId)
    {
        //移除建筑模型
        string buildStr = "Building_" + BuildId.ToString();
        if (buildData.ContainsKey(buildStr))
        {
            Transform tmptransform = buildData[buildStr];
            // With no children there is nothing to restore. With at least one child, the saved
            // size and center are read for this key.
            if (tmptransform.childCount >= 1)
            {
                //归位包围盒
                Vector3 size = boxScaleData[buildStr];
                Vector3 center = boxCenterData[buildStr];

                if (tmptransform.GetComponent<BoxCollider>())
                {
                    tmptransform.GetComponent<BoxCollider>().size = size;
                    tmptransform.GetComponent<BoxCollider>().center = center;
                }

                // Reactivates the anchor's first child, which undoes CreateBuild hiding the ruins
                // when bu_ruins is that first child.
                tmptransform.GetChild(0).gameObject.SetActive(true);
                if (modelData.ContainsKey(buildStr))
                {
                    // The level text is released before the model because it lives under the
                    // model's textPos node.
                    RemoveBuildText(modelData[buildStr]);
                    AssetManager.UnloadPrefab(modelData[buildStr], false);
                    modelData.Remove(buildStr);
                }
            }
        }
    }

    static void RemoveBuildText(GameObject building)
    {
        GameObject buildText = GetBuildingText(building, false);
        if (buildText)
        {
            AssetManager.UnloadPrefab(buildText, false);
        }
    }

    /// <summary>
    /// Returns the first child of the model's textPos node. If there is none and needAdd is true,
    /// it loads a bu_text prefab and seats it there with zero position and rotation and unit scale.
    /// Returns null when textPos is missing, or when it is empty and needAdd is false.
    /// </summary>
    static GameObject GetBuildingText(GameObject building, bool needAdd)
    {
        GameObject result = null;
        Transform textPos = building.transform.Find("textPos");
        if (textPos)
        {
            if (textPos.childCount > 0)
            {
                result = textPos.GetChild(0).gameObject;
            }
            else if (needAdd)
            {
                result = AssetManager.LoadPrefab("bu_text");
                result.transform.SetParent(textPos);
                result.transform.localScale = Vector3.one;
                result.transform.localPosition = Vector3.zero;
                result.transform.localRotation = new Quaternion();
            }
        }
        return result;
    }

    /// <summary>
    /// Pans the object named MainCamera toward the anchor with a DOTween move and calls the Lua
    /// callback when the tween completes. The focus point from MainSceneCD.SetObjFocus is passed
    /// through ScopeQualified before the move, and nothing happens if no such camera exists.
    /// </summary>
    static public void MoveToBuild(int BuildId, LuaFunction CallBack)
    {
        // The completion delegate captures this local, so each tween fires the callback it was
        // started with.
        LuaFunction MoveEndLuaCallBack = CallBack;
        Transform tmptransform = GetbuidData(BuildId);
        GameObject maincameraobj = GameObject.Find("MainCamera");

        if (maincameraobj != null && maincameraobj.GetComponent<Camera>() != null)
        {
            Camera camera = maincameraobj.GetComponent<Camera>();

            Vector3 self = MainSceneCD.SetObjFocus(camera.transform, tmptransform.transform.position);

            Vector3 targetPos = MainSceneCD.Instance.ScopeQualified(self);
            // The duration comes from the distance between the camera's current position and the
            // adjusted target.
            camera.transform.DOMove(targetPos, SetMoveTime(camera.transform.position, targetPos)).OnComplete(delegate ()
            {
                MoveEndLuaCallBack.call();
            });
        }
    }

    /// <summary>
    /// Converts distance to seconds at speed units per second, then adds 20% when the Lua city
    /// level is 2 or lower. For example, 100 units gives 2 s, or 2.4 s at a low level. The Lua
    /// global flag is set to nil, set by the comparison, then read back as a bool.
    /// </summary>
    static public float SetMoveTime(Vector3 self, Vector3 target)
    {
        float time = Vector3.Distance(self, target) / speed;
        LuaState luaState = AppEngine.Instance.GetLuaState();
        luaState["flag"] = null;
        luaState.doString("flag = gModuleMgr.sharedMgr(\"CityMgr\"):GetCurrentCityItem():GetCityLevel() <= 2");
        if ((bool)luaState["flag"])
        {
            time *= 1.2f;
        }

        return time;
    }

    /// <summary>
    /// Places UIRect under the UIFollow parent named after the anchor, adding a UIFollow to the
    /// anchor if needed. With isMenu, that parent moves to last sibling so it draws above its
    /// siblings, while UIRect becomes the first child within it.
    /// </summary>
    static public UIFollow CreatUIFlollow(int BuildID, RectTransform UIRect, bool isMenu)
    {

        Transform tmptransform = GetbuidData(BuildID);
        UIFollow tmpcomponent = GetGameObjectUIFollow(tmptransform);
        tmpcomponent.BuildPoint = tmptransform;
        UIRect.SetParent(tmpcomponent.FindParent(tmptransform.name).transform);
        if (isMenu)
            tmpcomponent.FindParent(tmptransform.name).transform.SetAsLastSibling();
        UIRect.transform.SetAsFirstSibling();

        UIRect.localPosition = Vector3.zero;
        UIRect.localScale = Vector3.one;
        tmpcomponent.enabled = true;

        return tmpcomponent;
    }
    /// <summary>
    /// 将UI渲染物体放入BuildRoot节点下
    /// </summary>
    /// <param name="BuildID"></param>
    /// <param name="UIRect"></param>
    static public void AddToBuildRoot(int BuildID, RectTransform UIRect)
    {
        // Returns without change when there is no main camera or no anchor for the ID.
        if (Camera.main == null)
        {
            return;
        }

        Transform tmptransform = GetbuidData(BuildID);
        if (tmptransform == null)
        {
            return;
        }
        if(m_buildRoot == null)
            m_buildRoot = GameObject.Find("UIROOT/BuildRoot");

        UIRect.SetParent(m_buildRoot.transform);
        UIRect.transform.SetAsLastSibling();

        // Projects the anchor to screen pixels with the main camera, converts them to 0 to 1
        // viewport coordinates, and places UIRect at depth 100 in front of the UI camera. For
        // example, pixel (960, 540) on a 1920x1080 screen becomes viewport (0.5, 0.5).
        Vector2 vec = Camera.main.WorldToScreenPoint(tmptransform.position);
        Vector3 vec3 = GameObject.Find("UICamera").GetComponent<Camera>().ViewportToWorldPoint(new Vector3(vec.x / Screen.width, vec.y / Screen.height, 100));
        UIRect.position = vec3;
        UIRect.localScale = Vector3.one;
    }


    /// <summary>
    /// Overload without menu ordering. It logs and returns null when the ID has no anchor.
    /// </summary>
    static public UIFollow CreatUIFlollow(int BuildID, RectTransform UIRect)
    {
        Transform tmptransform = GetbuidData(BuildID);
        if (tmptransform == null)
        {
            Debug.Log("挂点不存在 = " + BuildID);
            return null;
        }
        UIFollow tmpcomponent = GetGameObjectUIFollow(tmptransform);
        tmpcomponent.BuildPoint = tmptransform;
        UIRect.SetParent(tmpcomponent.FindParent(tmptransform.name).transform);
        UIRect.transform.SetAsFirstSibling();

        UIRect.localPosition = Vector3.zero;
        UIRect.localScale = Vector3.one;
        tmpcomponent.enabled = true;

        return tmpcomponent;
    }

    /// <summary>
    /// 创建一个特效 
    /// </summary>
    /// <param name="BuildID"></param>
    /// <param name="effectObj"></param>
    /// <param name="effectScaleValue"></param>
    /// <param name="effectPosValue"></param>
    static public void CreatOnWorkEffect(int BuildID, int effectObj, float effectScaleValue, float[] effectPosValue)
    {
        //通过 index 获取物体
        var effGO = ObjectIndexManager.Instance.GetGameObjectByIndex(effectObj);
        //获取到挂点
        var tmptransform = GetbuidData(BuildID);
        //设置模型父节点
        effGO.transform.SetParent(tmptransform.transform);
        // effectPosValue must hold at least three values, read as x, y, z.
        effGO.transform.localPosition = new Vector3(effectPosValue[0], effectPosValue[1], effectPosValue[2]);
        // Scale is applied to the effect's second child, not to its root.
        Transform mod = effGO.transform.GetChild(1);
        mod.localScale = Vector3.one * effectScaleValue;

    }

    /// <summary>
    /// 根据建筑ID创建特效 
    /// </summary>
    /// <param name="BuildID"></param>
    /// <param name="effectObj"></param>
    /// <param name="effectScaleValue"></param>
    /// <param name="effectPosValue"></param>
    static public void CreateEffect(int BuildID, int effectObj, float[] effectScaleValue, float[] effectPosValue, float[] effectRotationValue)
    {
        //通过 index 获取物体
        var effGO = ObjectIndexManager.Instance.GetGameObjectByIndex(effectObj);
        //获取到挂点
        var tmptransform = GetbuidData(BuildID);
        //设置模型父节点
        Transform trans = effGO.transform;
        // All three arrays must hold at least three values, read as x, y, z. Rotation is given in
        // Euler degrees.
        trans.SetParent(tmptransform.transform);
        trans.localPosition = new Vector3(effectPosValue[0], effectPosValue[1], effectPosValue[2]);
        trans.localRotation = Quaternion.Euler(effectRotationValue[0], effectRotationValue[1], effectRotationValue[2]);
        trans.localScale = new Vector3(effectScaleValue[0], effectScaleValue[1], effectScaleValue[2]);
    }

    /// <summary>
    /// Returns the anchor's existing UIFollow or adds one, so repeated calls share a single
    /// follower per anchor.
    /// </summary>
    static public UIFollow GetGameObjectUIFollow(Transform form)
    {
        UIFollow result = form.gameObject.GetComponent<UIFollow>();
        if (result == null)
        {
            form.gameObject.AddComponent<UIFollow>();
            result = form.gameObject.GetComponent<UIFollow>();
        }
        return result;
    }

    //升级状态控制
    public static void LvCtrl(int BuildId, bool lvUp, int lv, bool Ati = true)
    {
        // Acts only after CreateBuild has recorded a model, creating the text node on first use.
        // It writes the level number and shows the bu_text_arrow child only when lvUp is true.
        string key = "Building_" + BuildId.ToString();
        if (modelData.ContainsKey(key))
        {
            GameObject buildingText = GetBuildingText(modelData[key], true);
            if (buildingText)
            {
                Transform lvArrows = buildingText.transform.Find("bu_text_arrow");
                buildingText.GetComponent<TextMesh>().text = lv.ToString();
                lvArrows.gameObject.SetActive(lvUp);
            }
        }
    }

    //显示建筑信息内容
    public static void GetBuildInfoText(string Info, int BuildId)
    {
        string key = "Building_" + BuildId.ToString();
        if (modelData.ContainsKey(key))
        {
            GameObject buildingText = GetBuildingText(modelData[key], true);
            if (buildingText)
            {
                // A null or empty Info leaves the text unchanged.
                if (Info != null && Info != string.Empty)
                {
                    Transform buildingInfo = buildingText.transform.Find("build_info_text");
                    buildingInfo.GetComponent<TextMesh>().text = Info.ToString();
                    float lenth = buildingInfo.GetComponent<TextMesh>().text.Length;
                    Transform background = buildingText.transform.Find("bu_text_background");
                    float posX = 0;
                    // For IDs 2004 and 1011, the info text moves one unit right at height 0.38 and
                    // the background stretches to the character count. For example, 5 characters
                    // gives an x scale of 5.
                    if (BuildId == 2004 || BuildId == 1011)
                    {
                        posX = buildingInfo.transform.localPosition.x;
                        buildingInfo.transform.localPosition = new Vector3(posX + 1, 0.38f);
                        background.transform.localScale = new Vector3(lenth, 1, 1);
                    }
                    // Two-character text forces a background width of 4 and moves the level and
                    // info texts 0.3 left. posX stays 0 unless the ID branch above set it, so for
                    // other IDs the info text lands at x = -0.3.
                    if (lenth == 2)
                    {
                        background.transform.localScale = new Vector3(4, 1, 1);
                        Transform lv = buildingText.transform.Find("build_lv");
                        float lvLocPosx = lv.transform.localPosition.x;
                        lv.transform.localPosition = new Vector3(lvLocPosx - 0.3f, 0.38f);
                        buildingInfo.transform.localPosition = new Vector3(posX - 0.3f, 0.38f);
                    }
                }
            }
        }
    }

    //建筑休眠
    public static void SetBuildSleepingEffect(int buildID, bool isSleep)
    {
        // Looks for a zzz child on the model, falling back to fx_login. When the ID has no model,
        // only ID 2110 is handled, through the zzz node under bu_panzer on its anchor.
        string key = "Building_" + buildID.ToString();
        if (modelData.ContainsKey(key))
        {
            GameObject building = modelData[key];
            Transform zzzTans = building.transform.Find("zzz");
            if (zzzTans == null)
            {
                zzzTans = building.transform.Find("fx_login");
            }
            if (zzzTans != null)
            {
                zzzTans.gameObject.SetActive(isSleep);
            }
        }
        else
        {

            if (buildID == 2110)
            {
                Transform buildingTans = GetbuidData(buildID);
                Transform panzer = buildingTans.Find("bu_panzer");
                Transform zzzTans = panzer.transform.Find("zzz");
                if (zzzTans != null)
                {
                    zzzTans.gameObject.SetActive(isSleep);
                }
            }
        }
    }

    /// <summary>
    /// Handles only IDs 2110 and 1999 and returns at once for any other. It sets the renderer's
    /// _Gray shader value to 1 when unlocked and 0 when locked, and shows the Lock child only while
    /// locked.
    /// </summary>
    public static void SetBuildUnlock(int buildID, bool isUnlock)
    {
        string key = "Building_" + buildID.ToString();
        string materialPath = string.Empty;
        if (buildID == 2110)//tank
        {
            materialPath = "bu_panzer/bu_panzer/bu_panzer/bu_panzer";
        }
        else if (buildID == 1999)
        {
            materialPath = "bu_arena/bu_arena";
        }
        else
        {
            return;
        }
        Transform buildingTans = GetbuidData(buildID);
        Transform moudle = buildingTans.Find(materialPath);
        Renderer render = moudle.GetComponent<Renderer>();
        render.material.SetInt("_Gray", (isUnlock == false ? 0 : 1));
        Transform Lock = buildingTans.transform.Find("Lock");
        Lock.gameObject.SetActive(!isUnlock);
    }

    /// <summary>
    /// Each add method replaces the stored Lua function, and its paired trigger calls that function
    /// only when one is set.
    /// </summary>
    static public void addMainseneTouchCallback(LuaFunction callBack)
    {
        mainsceneClickCallBack = callBack;
    }

    static public void MainseneTouchCallback()
    {
        if (mainsceneClickCallBack != null)
        {
            mainsceneClickCallBack.call();
        }
    }

    static public void AutoEndMoveCallback()
    {
        if (AutoEndMoveCallBack != null)
        {
            AutoEndMoveCallBack.call();
        }
    }

    static public void addMainDragCallback(LuaFunction callback)
    {
        DragClickCallBack = callback;
    }

    static public void addAutoEndMoveCallBack(LuaFunction callBack)
    {
        AutoEndMoveCallBack = callBack;
    }

    static public void MainDragCallback()
    {
        if (DragClickCallBack != null)
        {
            DragClickCallBack.call();
        }
    }

    /// <summary>
    /// Stores the callback that ReMainDragCallback fires. It does not clear DragClickCallBack.
    /// </summary>
    static public void removeMainDragCallback(LuaFunction callback)
    {
        ReDragClickCallBack = callback;
    }

    static public void ReMainDragCallback()
    {
        if (ReDragClickCallBack != null)
        {
            ReDragClickCallBack.call();
        }
    }

    static public void addOnAirCallBack(LuaFunction ClickOnAirLuaCall)
    {
        ClickOnAirLuaCallBack = ClickOnAirLuaCall;
    }

    /// <summary>
    /// Passes the given number to the Lua on-air callback when one is registered.
    /// </summary>
    static public void OnAirCall(int AirNo)
    {
        if (ClickOnAirLuaCallBack != null)
        {
            ClickOnAirLuaCallBack.call(AirNo);
        }
    }

}
