/*
 * Moves the main-scene camera from touch input and sends taps to scene objects. Update turns
 * one-finger drags into pans and two-finger pinches into moves along the view axis. It writes the
 * result to Pos_Target through the clamping Xpos, Ypos and Zpos setters, and eases the transform
 * toward it unless TweenMove marks a DOMove tween in charge. Taps are raycast into the world and
 * passed to ClickOnCallBack, whose three handlers each filter by the hit object's parent name.
 * Static LoginPos, CamerPos and MissionComplete outlive the scene, so OnDestroy saves the position
 * that CameraPosInit restores on the next load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;
using SLua;
/// <summary>
/// 主场景类
/// </summary>
[SLua.CustomLuaClass]
public class CSharpMainScene : MonoBehaviour, iScene
{
    public GameObject water;//场景水对象
    private float lastDis;//最后触控点
    /// <summary>
    /// Set when the touch set changes or starts, so lastMousePos and lastDis are re-anchored to the
    /// current touch instead of measuring from a stale position.
    /// </summary>
    private bool Reset;//是否重置视角
    /// <summary>
    /// Finger count from the last frame; it is zeroed while touching UI so the next frame counts as
    /// a change.
    /// </summary>
    private int Fingers;//触控个数
    private Vector2 Pos_Click;//点击时触控位置
    const float YDown = 270;//Y轴下边界坐标
    const float YUp = 360;//Y轴上边界坐标
    const float MovSpeed = 0.25f;//滑动速度
    bool isMouseDrag;//判断是否在拖动
    public bool TweenMove;//是否需要影射计算（针对镜头的移动缩放）
    float xPos;//X坐标(NGUI屏幕距离)
    float yPos;//Y坐标(NGUI屏幕位置)
    public Vector3 Pos_Target;
    private Vector2 lastMousePos = Vector2.zero;//上个触控点
    private Vector2 NewMousePos = Vector2.zero;//当前触控位置
    float zPos;//Z坐标(NGUI屏幕位置)
    float smooth = 0.5f;//平滑度
    /// <summary>
    /// Shared by every call of IsPointerOverUIObject and cleared before each raycast.
    /// </summary>
    static List<RaycastResult> results = new List<RaycastResult>();//碰撞结果
    static PointerEventData pointerEventData = null;
    static Vector2 pointerEventPos = Vector2.zero;//碰撞点位置
    /// <summary>
    /// 进入场景时是否瞬移到定点
    /// </summary>
    public static bool LoginPos = true;//是否执行移动
    /// <summary>
    /// 记录定点
    /// </summary>
    public static Vector3 CamerPos = Vector3.zero;//移动的地点
    /// <summary>
    /// 任务完成移动镜头
    /// </summary>
    public static bool MissionComplete=true;

    /// <summary>
    /// 点击回调接口
    /// </summary>
    public Action<GameObject> ClickOnCallBack;
    /// <summary>
    /// 拖动回调接口
    /// </summary>
    public Action<Vector2> DragCallBack;
    /// <summary>
    /// 缩放回调接口
    /// </summary>
    public Action<float> ZoomCallBack;

    public static SLua.LuaFunction CarMissionComplete;
    /// <summary>
    /// 是否需要播放巡航飞机
    /// </summary>
    /// <param name="_LuaFunction"></param>
    public static void AddLuaFuntion(SLua.LuaFunction _LuaFunction)
    {
        CarMissionComplete = _LuaFunction;
    }

    #region 单例
    public static CSharpMainScene Instance
    {
        private set;
        get;
    }
    /// <summary>
    /// 切割UI
    /// </summary>
    public static bool UIShow
    {
        set;
        get;
    }
    #endregion

    #region 赋值

    /// <summary>
    /// X轴坐标赋值
    /// </summary>
    public float Xpos
    {
        set
        {
            // Both offsets are equal, so raising the camera narrows the X range from both sides:
            // at Ypos 270 it is -200..350, and at Ypos 360 the offset is 79.2 and the range
            // becomes -120.8..270.8. Ypos must be set before this.
            float rightOffset = (Ypos - YDown) * 0.88f;
            float leftOffset = (Ypos - YDown) * 0.88f;
            xPos = Mathf.Clamp(value, -200f + leftOffset, 350 - rightOffset);
        }

        get
        {
            return xPos;
        }
    }
    /// <summary>
    /// Y轴坐标赋值
    /// </summary>
    public float Ypos
    {
        set
        {
            yPos = Mathf.Clamp(value, YDown, YUp);
        }
        get
        {
            return yPos;
        }
    }
    /// <summary>
    /// Z轴坐标赋值
    /// </summary>
    public float Zpos
    {
        set
        {
            // Also depends on Ypos: at 270 Z spans -740..110, and at 360 it spans about
            // -772.7..-25.
            zPos = Mathf.Clamp(value, -740f - (Ypos - YDown) * 0.363f, 110 - (Ypos - YDown) * 1.5f);
        }
        get
        {
            return zPos;
        }
    }

    #endregion

    #region 初始
    /// <summary>
    /// 加载场景时
    /// </summary>
    void Awake()
    {
        Instance = this;
        UIShow = false;
        if (this.water != null)
        {
            // The keywords go on the shared material, so every renderer using it sees them.
            // Quality level 0 gets the simple wave, 1 gets the middle wave, and any higher level
            // gets neither.
            Material waterMat = this.water.GetComponent<Renderer>().sharedMaterial;
            if (waterMat != null)
            {
                if (QualitySettings.GetQualityLevel() == 0)
                {

                    waterMat.EnableKeyword("_SIMPLE_WAVE_ON");
                    waterMat.DisableKeyword("_MIDDLE_WAVE_ON");
                }
                else if (QualitySettings.GetQualityLevel() == 1)
                {

                    waterMat.DisableKeyword("_SIMPLE_WAVE_ON");
                    waterMat.EnableKeyword("_MIDDLE_WAVE_ON");
                }
                else
                {
                    waterMat.DisableKeyword("_SIMPLE_WAVE_ON");
                    waterMat.DisableKeyword("_MIDDLE_WAVE_ON");
                }
            }
        }
    }

    //初始化场景、点击事件与镜头位置
    void Start()
    {
        this.InitScene();
        //添加建筑飞机地块太的单击事件
        this.ClickOnCallBack += ClickOnBuild;
        this.ClickOnCallBack += ClickOnAir;
        this.ClickOnCallBack += ClickOnPlot;
        CameraPosInit();
        // Read after CameraPosInit so the target reflects any move that call made to this
        // transform.
        Pos_Target = this.transform.position;
    }
    //初始化场景
    public void InitScene()
    {
        //初始化 UI
        this.LoadUI();
        //播放背景音乐
        this.PlayBGM();
        //播放加载lua文件
        this.LoadLua();
    }
    //初始化UI
    public void LoadUI()
    {
    }
    //播放背景音乐
    public void PlayBGM()
    {
    }
    //加载Lua文件
    public void LoadLua()
    {
    }
    //销毁事件
    public void OnDestroy()
    {
        this.ClickOnCallBack -= ClickOnBuild;
        this.ClickOnCallBack -= ClickOnAir;
        this.ClickOnCallBack -= ClickOnPlot;
        // Saved for CameraPosInit when the scene is next entered, since LoginPos is already false
        // by then.
        CamerPos = this.transform.position;
    }

    #endregion

    #region 更新
    void Update()
    {
        if (Input.touchCount == 0)
        {
            // With no touch the method returns before the lerp, so easing toward Pos_Target only
            // advances on frames with a finger down.
            return;
        }
        //平滑移动到目标点
        if (!TweenMove)
        {
            // smooth 0.5 covers half of the remaining distance each frame. This is skipped
            // while a DOMove tween owns the camera.
            transform.position = Vector3.Lerp(transform.position, Pos_Target, smooth);
        }
        //触控在UI上时不处理
        if (IsPointerOverUIObject())
        {
            Fingers = 0;
            Reset = true;
            return;
        }
        //触控个数改变时重置
        if (Input.touchCount != Fingers)
        {
            // Without this, going from two fingers to one, for example, would measure the drag
            // from the old finger's last position.
            Reset = true;
            Fingers = Input.touchCount;
        }
        else
        {
            Reset = false;
        }
        //单指拖动
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                Reset = true;
                Pos_Click = touch.position;
            }
            if (Reset)
            {
                lastMousePos = touch.position;
            }
            NewMousePos = touch.position;
            // The delta from the previous frame pans the target; on a reset frame it is zero.
            Vector2 move = new Vector2(NewMousePos.x - lastMousePos.x, NewMousePos.y - lastMousePos.y);
            Pos_Target = GetPoint(move);
            lastMousePos = NewMousePos;
            //抬起时判断是否为点击
            if (touch.phase == TouchPhase.Ended)
            {
                // A touch counts as a tap when it ends within 5 pixels of where it began; the pan
                // above has already been applied on this frame.
                if ((Pos_Click - touch.position).magnitude < 5f)
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                    if (Physics.Raycast(ray, out hit, 1000f))
                    {
                        // A hit goes to all click handlers; with nothing hit within 1000 units,
                        // BuildData.MainseneTouchCallback runs instead.
                        ClickOnCallBack(hit.transform.gameObject);
                    }
                    else
                    {
                        BuildData.MainseneTouchCallback();
                    }
                }
            }
        }
        //双指缩放
        else if (Input.touchCount > 1)
        {
            Touch first = Input.GetTouch(0);
            Touch second = Input.GetTouch(1);
            if (first.phase == TouchPhase.Began || second.phase == TouchPhase.Began)
            {
                Reset = true;
            }
            float dis = Vector2.Distance(first.position, second.position);
            if (Reset)
            {
                lastDis = dis;
            }
            float change = dis - lastDis;
            lastDis = dis;
            // Spreading the fingers gives a positive change and so a negative distance, which
            // moves forward along the view; fingers 10 pixels further apart give GetPoint(-50).
            Pos_Target = GetPoint(-change * 5f);
        }
    }

    public void DragEvent()
    {

    }
    #endregion

    #region 方法

    /// <summary>
    /// 镜头定点移动计算(参数：镜头对象，定位对象)
    /// （射线求交点）
    /// </summary>
    /// <param name="Camera"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    public static Vector3 SetObjFocus(Transform Camera, Vector3 target)
    {
        // Walks back from the target along the camera's backward axis until it reaches the
        // camera's current height, giving the position from which the camera, with unchanged
        // rotation, looks at the target. For example, a back axis of (0, 0.707, -0.707) and a
        // height difference of 300 give target + (0, 300, -300). A level camera has Look.y of zero
        // here.
        Vector3 Look = (Camera.rotation) * Vector3.back;
        Look = Look * (Camera.position - target).y / Look.y;
        Look = Look + target;
        return Look;
    }

    /// <summary>
    /// 移动位移裁切
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public Vector3 ScopeQualified(Vector3 target)
    {
        // Ypos goes first because the Zpos and Xpos setters clamp against it.
        Ypos = target.y;
        Zpos = target.z;
        Xpos = target.x;
        return new Vector3(Xpos, Ypos, Zpos);
    }


    /// <summary>
    /// 得到点位
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    private Vector3 GetPoint(Vector2 point)
    {
        // Screen deltas map straight onto world X and Z at 0.25 units per pixel, ignoring camera
        // yaw: a 40-pixel drag to the right moves the target 10 units toward negative X, with
        // height unchanged.
        Ypos = Pos_Target.y;
        Zpos = Pos_Target.z - point.y * MovSpeed;
        Xpos = Pos_Target.x - point.x * MovSpeed;
        return new Vector3(Xpos, Ypos, Zpos);
    }
    /// <summary>
    /// 得到点位
    /// </summary>
    /// <param name="dis"></param>
    /// <returns></returns>
    private Vector3 GetPoint(float dis)
    {
        //判断是否是缩小
        if ((Pos_Target.y >= YUp && dis > 0) || Pos_Target.y <= YDown && dis < 0)
        {
            return Pos_Target;
        }
        // Positive dis moves back along the view and negative dis moves forward.
        Vector3 Look = (transform.rotation) * Vector3.back * dis;
        //判断Y轴边界值
        if (Look.y > 0 && YUp - Pos_Target.y < Look.y)
        {
            Look = Look * (YUp - Pos_Target.y) / Look.y;
        }
        if (Look.y < 0 && Pos_Target.y - YDown < -Look.y)
        {
            Look = Look * (Pos_Target.y - YDown) / -Look.y;
        }
        // The setters clamp the result again.
        Ypos = Pos_Target.y + Look.y;
        Zpos = Pos_Target.z + Look.z;
        Xpos = Pos_Target.x + Look.x;
        return new Vector3(Xpos, Ypos, Zpos);
    }
    /// <summary>
    /// 是否碰到NGUI物体
    /// </summary>
    /// <returns></returns>
    public static bool IsPointerOverUIObject()
    {
        // While UIShow is set, as CameranEnble does when turning cameras off, every touch counts
        // as over UI and Update ignores it.
        if (UIShow)
        {
            return UIShow;
        }
        if (EventSystem.current == null)
        {
            return false;
        }
        if (pointerEventData == null)
        {
            pointerEventData = new PointerEventData(EventSystem.current);
        }
        // 填入位置数据.  
        pointerEventPos.x = Input.mousePosition.x;
        pointerEventPos.y = Input.mousePosition.y;
        pointerEventData.position = pointerEventPos;
        results.Clear();
        //发射射线.  
        EventSystem.current.RaycastAll(pointerEventData, results);
        return results.Count > 0;
    }
    /// <summary>
    /// 点击建筑物回调
    /// </summary>
    /// <param name="obj"></param>
    private void ClickOnBuild(GameObject obj)
    {
        if (obj.transform.parent.name == "BuildingLocation")//判断建筑物
        {
            // The camera moves to face the building at its current height, clamped to the movement
            // bounds, over a duration taken from BuildData.SetMoveTime.
            Vector3 target = Instance.ScopeQualified(CSharpMainScene.SetObjFocus(this.transform, obj.transform.position));
            // TweenMove stops the Update lerp while DOMove moves the camera, and is cleared
            // when the tween completes.
            TweenMove = true;
            Pos_Target = target;
            float time = BuildData.SetMoveTime(this.transform.position, target);
            transform.DOMove(target, time).OnComplete(() => 
            {
                // The building id is the integer parsed from the object name after its first nine
                // characters; if that remainder is not an integer, int.Parse throws.
                BuildData.OnClickCallBackLua(int.Parse((obj.transform.name).Substring(9)));
                TweenMove = false;
            });
        }
    }
    /// <summary>
    /// 点击飞机回调
    /// </summary>
    /// <param name="obj"></param>
    private void ClickOnAir(GameObject obj)
    {
        if (obj.transform.parent.name == "AIR")//判断飞机
        {
            int No = 0;
            // Names other than these three leave No at 0, which is still passed to
            // BuildData.OnAirCall.
            switch (obj.transform.name)
            {
                case "OrdinaryPlayer":
                    No = 2611;
                    break;
                case "VipPlayer":
                    No = 2635;
                    break;
                case "BianconerPlayer":
                    No = 2612;
                    break;
            }
            BuildData.OnAirCall(No);
        }

    }

    /// <summary>
    /// 点击地块回调
    /// </summary>
    /// <param name="obj"></param>
    private void ClickOnPlot(GameObject obj)
    {
        // As in ClickOnBuild, TweenMove stops the Update lerp while the tween moves the camera.
        if (obj.transform.parent.name != "PlotUnlock")
            return;
        //移动至目标
        Vector3 target = Instance.ScopeQualified(CSharpMainScene.SetObjFocus(this.transform, obj.transform.position));
        TweenMove = true;
        Pos_Target = target;
        float time = BuildData.SetMoveTime(this.transform.position, target);
        transform.DOMove(target, time).OnComplete(() =>
        {
            // Here the whole object name must parse as the plot's integer id.
            BuildData.OnClickCallBackLua(int.Parse(obj.name));
            TweenMove = false;
        });
    }

    /// <summary>
    /// 关闭摄像机
    /// </summary>
    /// <param name="enble"></param>
    public static void CameranEnble(bool enble)
    {
        // Disabling pauses UIFollow, hides BuildRoot and turns off every camera under MainCamera.
        // UIShow is set last, so touches stay blocked until the cameras come back.
        UIFollow.isPause = !enble;
        GameObject temp = GameObject.Find("UINode(Clone)");
        temp.transform.Find("UIROOT/BuildRoot").gameObject.SetActive(enble);
        GameObject camera = GameObject.Find("MainCamera");
        if (camera != null)
        {
            Camera[] co = camera.GetComponentsInChildren<Camera>();
            foreach (Camera c in co)
            {
                c.enabled = enble;
            }
        }
        UIShow = !enble;
    }

    /// <summary>
    /// 镜头概念
    /// </summary>
    public void CameraPosInit()
    {
        //判断是从馆外进入
        if (LoginPos)
        {
            // On first entry from outside, MissionComplete chooses building 9999 as the focus, and
            // otherwise 1001 is used; clearing LoginPos makes later entries restore CamerPos
            // instead.
            if (MissionComplete)//都没有解锁
            {
                Camera.main.transform.position = CSharpMainScene.Instance.ScopeQualified(CSharpMainScene.SetObjFocus(this.transform, BuildData.GetbuidData(9999).position));
            }
            else
            {
                Camera.main.transform.position = CSharpMainScene.Instance.ScopeQualified(CSharpMainScene.SetObjFocus(this.transform, BuildData.GetbuidData(1001).position));
            }
            LoginPos = false;
        }
        //判断馆内
        else
        {
            Camera.main.transform.position = CamerPos;
        }
    }

    /// <summary>
    /// 设置水的速度等级
    /// </summary>
    public static void SetWaveQuality()
    {
    }
    #endregion
}
