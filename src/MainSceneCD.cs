/*
 * Drives the main scene's camera from touch input: one finger pans the ItemOffset object inside a
 * clamped rectangle and keeps it drifting with decaying inertia after release, two fingers pinch
 * the main camera's field of view, and a short tap raycasts into the world and hands the hit
 * object to the handlers chained on ClickOnCallBack. Flags written in Update (isMouseDrag,
 * m_dragCheck, m_pressCheck, moveFalg) are read by the delayed CheckPress and by CameraChangeZoom,
 * so they describe one gesture at a time. Tapped buildings and plots make this component's own
 * transform tween to a focus point computed by SetObjFocus and clamped by the Xpos/Ypos/Zpos
 * setters, after which Lua is told through BuildData. Start wires the tap handlers and registers
 * for the battle-start event, whose arrival switches the camera off.
 */
using UnityEngine;
using static GameEnum;
using DG.Tweening;
using System.Collections.Generic;
using System;
using SLua;

[CustomLuaClass]
public partial class MainSceneCD : MonoBehaviour, iScene, IEventReceiver
{
    /// <summary>
    /// Set in Awake; the click handlers and CameraPosInit reach the clamping setters through it.
    /// </summary>
    public static MainSceneCD Instance { get; private set; }

    /// <summary>
    /// Registered in Start and unregistered in OnDestroy; OnEvent switches the camera off when it
    /// arrives.
    /// </summary>
    private const int BattleStartEvent = 990005;
    /// <summary>
    /// Build type whose position CameraPosInit frames on its first call.
    /// </summary>
    private const int MainFunctionBuildType = 1001;

    #region 一些成员变量定义
    public float Xpos
    {
        get
        {
            return xPos;
        }
        set
        {
            // Whatever is assigned, X is held to -45..26, so every position built from Xpos stays
            // in that band.
            xPos = Mathf.Clamp(value, -45f, 26f);
        }
    }

    public float Ypos
    {
        get
        {
            return yPos;
        }
        set
        {
            // Both Y limits rise linearly with this component's current world x, not with the
            // value being set: x = -900 adds 0 and x = 200 adds 20, so ymax runs from YUp to YUp +
            // 20.
            float YMappingFraction = (transform.position.x - (-900f)) / 1100f * 20;
            // ymin and ymax are kept for GetPoint(float), which stops dollying at these heights.
            ymin = 5 + YMappingFraction;
            ymax = YUp + YMappingFraction;
            // Only ymax limits the stored value here; its floor is the fixed 26.
            yPos = Mathf.Clamp(value, 26f, ymax);
        }
    }

    public float Zpos
    {
        get
        {
            return zPos;
        }
        set
        {
            zPos = Mathf.Clamp(value, -70f, 40f);
        }
    }


    #endregion


    #region 初始化操作

    void Awake()
    {
        Instance = this;
        GlobalValue.BattleType = BattleType.Unkonwn;
    }

    void Start()
    {
        controller = Camera.main.transform.GetComponent<CharacterController>();
        EventManager.GetInstance().RegisterEventReceiver(this, BattleStartEvent);
        InitScene();
        // Every tap on a collider goes to all three handlers; each one checks the parent name and
        // ignores objects it does not own.
        ClickOnCallBack += ClickOnBuild;
        ClickOnCallBack += ClickOnAir;
        ClickOnCallBack += ClickOnPlot;
        Camera.main.fieldOfView = defaultFieldOfView;
    }

    public void InitScene()
    {
        LoadUI();
        PlayBGM();
        LoadLua();
    }


    public void LoadUI()
    {
        
    }

    public void PlayBGM()
    {
        
    }

    public void LoadLua()
    {
        
    }
    #endregion

    public void OnDestroy()
    {
        ClickOnCallBack -= ClickOnBuild;
        ClickOnCallBack -= ClickOnAir;
        ClickOnCallBack -= ClickOnPlot;
        EventManager.GetInstance().UnRegisterEventReceiver(this, BattleStartEvent);
    }

    public void DragEvent()
    {
    }

    private void CheckPress()
    {
        // Runs 0.3 s after a touch begins; it reports a long press through MainDragCallback only
        // if the finger has neither dragged past the threshold nor lifted, since Ended clears
        // m_pressCheck.
        if (isMouseDrag)
        {
            return;
        }
        else if (m_dragCheck)
        {
            return;
        }
        else if (!m_pressCheck)
        {
            return;
        }
        else
        {
            // Cleared first so one press fires the callback at most once.
            m_pressCheck = false;
            BuildData.MainDragCallback();
        }
    }

    #region 移动地图核心代码
    void Update()
    {
        // False while ClickOnBuild's tween runs, which also pauses zoom easing and inertia because
        // CameraChangeZoom is called only from here.
        if (!IsAllowToMove)
            return;

        if (Camera.main == null)
        {
            return;
        }

        //没有触摸：
        if (Input.touchCount == 0)
        {
            // Drops the pinch baseline so the next pinch measures from its own finger distance.
            _scaleflag = false;
        }
        //1个手指触摸
        else if (Input.touchCount == 1)
        {
            // A finger over any UI raycast target is ignored entirely, including its Ended phase,
            // so no tap is dispatched.
            if (IsPointerOverUIObject())//是否触摸到UI上
            {
                return;
            }

            //获得第一个触点
            Touch touch0 = Input.GetTouch(0);
            // 单手指Began,初始化位置
            if (touch0.phase == TouchPhase.Began)
            {
                // A new touch resets the drag distance and stops any inertia, since curSpeedMax 0
                // fails the > 0.3 test in CameraChangeZoom.
                m_totalDis = 0;
                isMouseDrag = false;
                moveFalg = false;
                curSpeedMax = 0;
                BuildData.MainseneTouchCallback();
                m_pressCheck = true;
                if(m_tempCoroutine != null)
                {
                    // Cancels a long-press check still pending from the previous touch so only the
                    // newest one can fire.
                    MyTimeTool.GetInstance().StopCoroutine(m_tempCoroutine);
                    m_tempCoroutine = null;
                }
                m_tempCoroutine = MyTimeTool.GetInstance().StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(CheckPress, 0.3f));
                if (touch0.phase == TouchPhase.Began)
                    Drag = touch0.position;
                lastMousePos = touch0.position;
            }
            // 单手指Move,拖动
            else if (touch0.phase == TouchPhase.Moved)
            {
                NewMousePos = Input.mousePosition;
                Vector3 mp1 = CalculatePoint(lastMousePos); //取得屏幕和y=0的平面的交点
                Vector3 mp2 = CalculatePoint(NewMousePos);//2位移到后的位置
                // Screen distance accumulates over the whole touch; past 8 px the touch is a drag
                // and stays one, so a finger moving 3 px per frame becomes a drag on its third
                // move.
                m_totalDis += Vector2.Distance(NewMousePos, lastMousePos);
                isMouseDrag = m_totalDis > 8 ? true : false;
                // MainDragCallback fires once per touch; m_dragCheck is cleared on Ended.
                if (!m_dragCheck && isMouseDrag)
                {
                    m_dragCheck = true;
                    BuildData.MainDragCallback();
                }
                // Old ground point minus new: both share y = 30, so the delta is horizontal and
                // ItemOffset moves opposite to the finger's ground motion; it is also kept as the
                // inertia direction.
                Vector3 pos11 = mp1 - mp2;
                endMoveDistance = pos11;

                float _distance = Vector2.Distance(lastMousePos, NewMousePos);
                // A jump of more than 250 px in one frame is not applied, but lastMousePos still
                // advances, so the next frame continues from the new finger position.
                if (_distance <= 250)
                {
                    MoveCameraEx(pos11);
                }
                //更新开始点位置
                lastMousePos = NewMousePos;
                moveFalg = true;
                BuildData.MainseneTouchCallback();
            }

            if (touch0.phase == TouchPhase.Ended)
            {
                this.timeSpeed = 0;
                m_dragCheck = false;
                m_pressCheck = false;
                // Release speed is the last frame's ground delta, capped at speedMax.
                if (endMoveDistance.magnitude > this.speedMax)
                {
                    this.curSpeedMax = this.speedMax;
                }
                else
                {
                    this.curSpeedMax = endMoveDistance.magnitude;
                }

                // At 0.3 or below there will be no inertia, so the drag end is reported now; above
                // it, CameraChangeZoom reports it when the drift stops.
                if (this.curSpeedMax <= 0.3f)
                {
                    BuildData.ReMainDragCallback();
                }

                // A touch that never passed the drag threshold is a tap; a raycast miss is
                // reported as a plain touch instead.
                if (!isMouseDrag)
                {
                    isMouseDrag = false;
                    BuildData.ReMainDragCallback();
                    //创建一条射线起点为鼠标点击处，方向为---> 之前点击处 
                    RaycastHit hitinfo;
                    Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                    if (Physics.Raycast(ray, out hitinfo, 1000f))
                    {
                        GameObject _tempObj = hitinfo.transform.gameObject;
                        // Every handler reads obj.transform.parent.name, so tapped colliders need
                        // a parent object.
                        ClickOnCallBack(_tempObj);
                    }
                    else
                    {
                        BuildData.MainseneTouchCallback();
                    }
                }
            }
        }
        //2个手指开始触摸
        else if (Input.touchCount > 1 && (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began))
        {
            // A second finger landing only notifies; pinching starts on a following Moved frame.
            BuildData.MainseneTouchCallback();
        }
        //2个手指缩放
        else if (Input.touchCount > 1 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved))
        {
            BuildData.MainseneTouchCallback();
            Touch t0 = Input.GetTouch(0);
            Touch t1 = Input.GetTouch(1);

            float dist = Vector2.Distance(t0.position, t1.position);
            // The first pinch frame only records the distance, so scale is 0 and the view does not
            // jump.
            if (!_scaleflag)
            {
                lastDist = dist;
                _scaleflag = true;
            }

            float scale = dist - lastDist;

            lastDist = dist;


            float fieldOfView = Camera.main.fieldOfView;

            // Spreading the fingers narrows the view: moving them 50 px further apart lowers the
            // field of view by 5 degrees before the 23..43 clamp.
            fieldOfView -= scale * 0.1f;


            fieldOfView = Mathf.Clamp(fieldOfView, 23, 43);

            Camera.main.fieldOfView = fieldOfView;

            MoveCameraZoom();
        }
        if (Camera.main)
        {
            CameraChangeZoom();
        }  
    }

    /// <summary>
    /// When the field of view lies outside minFieldOfView..maxFieldOfView it is eased back 0.1
    /// degree per frame, so the easing speed follows the frame rate.
    /// </summary>
    private void CameraChangeZoom()
    {
        //镜头拉伸值处理
        if (upZoomFalg)
        {
            Camera.main.fieldOfView -= 0.1f;
            if (Camera.main.fieldOfView <= maxFieldOfView)
                upZoomFalg = false;
        }
        if (downZoomFalg)
        {
            Camera.main.fieldOfView += 0.1f;
            if (Camera.main.fieldOfView > minFieldOfView)
                downZoomFalg = false;
        }
        // The flags are set after the steps above, so easing starts on the frame after the view
        // leaves the range and continues until it is back inside.
        if (Camera.main.fieldOfView > maxFieldOfView)
            upZoomFalg = true;
        if (Camera.main.fieldOfView < minFieldOfView)
            downZoomFalg = true;

        //处理滑动手势结束后的惯性移动
        if (moveFalg && curSpeedMax > 0.3f)
        {
            // timeSpeed counts seconds since release (reset on Ended), so speed falls linearly:
            // with curSpeedMax 2 and speedAdd 4 the drift lasts 0.5 s.
            timeSpeed += Time.deltaTime;
            float speed = curSpeedMax - speedAdd * timeSpeed;
            if (speed > 0)
            {
                // Each frame's step is the current speed along the last drag direction, still
                // scaled by MoveSpeed in MoveCameraEx.
                Vector3 newVec = endMoveDistance.normalized * speed;
                MoveCameraEx(newVec);
            }
            else
            {
                Debug.Log("惯性移动结束");
                BuildData.ReMainDragCallback();
                moveFalg = false;
            }
        }
    }

    /// <summary>
    /// 缩放时移动地图
    /// </summary>
    private void MoveCameraZoom()
    {
        // Applies the same visible-rectangle clamp as MoveCameraEx without adding any movement.
        Vector3 pos1 = ItemOffset.transform.localPosition;

        float tempFieldOfView = Camera.main.fieldOfView;

        if (Camera.main.fieldOfView > maxFieldOfView)
        {
            tempFieldOfView = maxFieldOfView;
        }

        // 限制显示范围
        pos1.x = Mathf.Clamp(pos1.x, VisibleMinX, VisibleMaxX);
        pos1.z = Mathf.Clamp(pos1.z, VisibleMinY, VisibleMaxY);
        ItemOffset.transform.localPosition = pos1;

    }

    /// <summary>
    /// 设置移动
    /// </summary>
    private void MoveCameraEx(Vector3 delta)
    {
        // delta is in ground units; MoveSpeed scales it before the clamp.
        Vector3 pos = ItemOffset.transform.localPosition + delta * MoveSpeed;

        // 限制显示范围
        pos.x = Mathf.Clamp(pos.x, VisibleMinX, VisibleMaxX);
        // z uses the Visible*Y bounds because the map lies in the x-z plane.
        pos.z = Mathf.Clamp(pos.z, VisibleMinY, VisibleMaxY);
        ItemOffset.transform.localPosition = pos;
        
    }

    // Calculate the intersection point of a line 'ray' with the plane 'y = targetY'
    private Vector3 CalculatePoint(Vector2 point)
    {
        // Solves origin.y + t * direction.y = 0 and walks the ray that far; the ray must not be
        // parallel to the ground, as direction.y is the divisor.
        Ray ray = Camera.main.ScreenPointToRay(point);
        float targety = 0;
        float t = (targety - ray.origin.y) / ray.direction.y;
        float x = ray.origin.x + t * ray.direction.x;
        float z = ray.origin.z + t * ray.direction.z;
        return new Vector3(x, 30, z);
    }

    #endregion



    #region 点击图片移动



    //旋转2D向量
    private Vector2 RotationMatrix(Vector2 v, float angle)
    {
        // Rotates clockwise by angle degrees: (1, 0) at 90 becomes (0, -1).
        float x = v.x;
        float y = v.y;
        double sin = Math.Sin(Math.PI * angle / 180);
        double cos = Math.Cos(Math.PI * angle / 180);
        double x1 = x * cos + y * sin;
        double y1 = x * -sin + y * cos;

        return new Vector2((float)x1, (float)y1);
    }


    //屏幕中心位置计算摄像位置及偏移量
    public static Vector3 SetObjFocus(Transform Camera, Vector3 target)
    {
        // Steps back from target along the view direction until reaching the camera's height, so
        // the result keeps the camera's y and puts target on the view axis at screen centre.
        Vector3 cameraForward = Camera.rotation * Vector3.back;
        cameraForward *= (Camera.position - target).y / cameraForward.y;
        cameraForward += target;
        return cameraForward;
    }

    public Vector3 ScopeQualified(Vector3 target)
    {
        // Each axis goes through its clamping setter; the Y limit depends on this component's
        // current x, not on target.x.
        Xpos = target.x;
        Zpos = target.z;
        Ypos = target.y;
        return new Vector3(Xpos, Ypos, Zpos);
    }

    private Vector3 GetPoint(Vector2 point)
    {
        // Pans against a screen delta scaled by MovSpeed; y follows point.y at the same
        // 20-per-1100 slope the Ypos setter uses, then each setter clamps its axis.
        Zpos = transform.position.z - point.y * MovSpeed;
        Xpos = transform.position.x - point.x * MovSpeed;
        Ypos = transform.position.y - point.y * MovSpeed / 1100 * 20;
        return new Vector3(Xpos, Ypos, Zpos);
    }


    ///向量叉积判断点是否在向量右侧
    public bool PointOnRightSideOfVector(Vector2 startPoint, Vector2 endPoint, Vector2 point)
    {
        Vector2 A = endPoint - startPoint;
        Vector2 B = point - startPoint;
        // Zero or negative cross product means the point is on the line or clockwise of
        // start-to-end, which GetLimitPoint treats as inside.
        bool v = A.x * B.y - A.y * B.x <= 0;
        return v;
    }

    //获取点到直线的垂点,向量C为直线向量
    //Point为已知点坐标，startPoint为直线起始点的坐标，vC为直线向量，同时也是两个坐标相减得来
    public Vector2 PointToVector2(Vector2 startPoint, Vector2 endPoint, Vector2 point)
    {
        float x0 = point.x;
        float y0 = point.y;
        float x1 = startPoint.x;
        float y1 = startPoint.y;
        float x2 = endPoint.x;
        float y2 = endPoint.y;

        // Foot of the perpendicular onto the infinite line through both points, not clamped to the
        // segment: line (0,0)-(2,0) and point (1,5) give (1,0). The two line points must differ,
        // as the denominator is the squared line length.
        float C1 = startPoint.x - endPoint.x;
        float C2 = startPoint.y - endPoint.y;

        Vector2 retVal = Vector2.zero;
        retVal.x = (
            x0 * C1 * C1 +
            y0 * C2 * C1 -
            (y2 * x1 - y1 * x2) * C2) / (C2 * C2 + C1 * C1);

        retVal.y = (
            y0 * C2 * C2 +
            x0 * C2 * C1 +
            (y2 * x1 - y1 * x2) * C1) / (C2 * C2 + C1 * C1);
        return retVal;
    }

    public Vector2 IgnoreYAxis(Vector3 vector3)
    {
        return new Vector2(vector3.x, vector3.z);
    }

    private Vector3 GetLimitPoint(Vector3 pos)
    {
        float xMin = -40;
        float xMax = 48;
        float zMin = -50;
        float zMax = 20;
        Vector2 StartMin = new Vector2(xMin, zMin);
        Vector2 StartMax = new Vector2(xMin, zMax);
        Vector2 EndMax = new Vector2(xMax, zMax);
        Vector2 EndMin = new Vector2(xMax, zMin);
        // Corners run clockwise in x-z, so the inside of the rectangle is on the right of every
        // edge.
        List<Vector2> pointFirst = new List<Vector2>();
        pointFirst.Add(StartMin);
        pointFirst.Add(StartMax);
        pointFirst.Add(EndMax);
        pointFirst.Add(EndMin);

        int index = 0;
        // An edge the point lies outside pulls it onto that edge's line, and later edges test the
        // moved point; pos (60, y, 0) fails only the x = 48 edge and ends at (48, y, 0). A second
        // failing edge ends the loop with pos at that edge's end corner.
        for (int i = 0; i < pointFirst.Count; i++)
        {
            bool result = (PointOnRightSideOfVector(pointFirst[i], pointFirst[(i + 1) == pointFirst.Count ? 0 : (i + 1)], IgnoreYAxis(pos)));
            if (result == false)
            {
                index++;
                Vector2 point1 = PointToVector2(pointFirst[i], pointFirst[(i + 1) == pointFirst.Count ? 0 : (i + 1)], IgnoreYAxis(pos));
                pos.x = point1.x;
                pos.z = point1.y;
                if (index == 2)
                {
                    Vector2 point2 = pointFirst[(i + 1) == pointFirst.Count ? 0 : (i + 1)];
                    pos.x = point2.x;
                    pos.z = point2.y;
                    break;
                }
            }
        }
        return pos;
    }

    private Vector3 GetPoint(float dis)
    {
        // Returns unchanged when already at a height limit and asked to move further past it.
        if ((transform.position.y == ymax) && (dis > 0))
            return transform.position;
        if ((transform.position.y == ymin) && (dis < 0))
            return transform.position;
        // Moves along the camera's back direction by dis; the step is shortened so y lands exactly
        // on ymax or ymin while keeping its direction.
        Vector3 forward = transform.rotation * Vector3.back * dis;
        if (forward.y > 0)
        {
            if (ymax - transform.position.y < forward.y)
                forward *= ((ymax - transform.position.y) / forward.y);
        }
        if (forward.y < 0)
        {
            if (transform.position.y - ymin < -forward.y)
                forward *= ((transform.position.y - ymin) / -forward.y);
        }
        Zpos = transform.position.z + forward.z;
        Xpos = transform.position.x + forward.x;
        Ypos = transform.position.y + forward.y;
        return new Vector3(Xpos, Ypos, Zpos);
    }


    /// <summary>
    /// 是否触摸到了UI
    /// </summary>
    public static bool IsPointerOverUIObject()
    {
        // With no EventSystem nothing counts as UI; otherwise any raycast hit at the pointer does.
        if (UnityEngine.EventSystems.EventSystem.current == null)
        {
            return false;
        }
        UnityEngine.EventSystems.PointerEventData eventDataCurrentPosition = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(UnityEngine.Input.mousePosition.x, Input.mousePosition.y);
        List<UnityEngine.EventSystems.RaycastResult> results = new List<UnityEngine.EventSystems.RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    //点击造房子地块回调
    private void ClickOnBuild(GameObject obj)
    {
        if (obj.transform.parent.name == "BuildingLocation")
        {
            // Blocks Update for the whole tween; only the completion callback re-enables it.
            IsAllowToMove = false;
            Vector3 Obj2 = Instance.ScopeQualified(SetObjFocus(this.transform, obj.transform.position));
            float runTime = BuildData.SetMoveTime(this.transform.position, Obj2);
            transform.DOMove(Obj2, runTime, false).OnComplete(delegate ()
            {
                IsAllowToMove = true;
                // The id is the name from its tenth character on; names of 9 characters or fewer,
                // or with a non-numeric tail, throw in Substring or int.Parse.
                BuildData.OnClickCallBackLua(int.Parse(obj.transform.name.Substring(9)));
            });

        }

    }
    //点击出战回调
    private void ClickOnAir(GameObject obj)
    {
        if (obj.transform.parent.name == "AIR")
        {
            int id = 0;
            // Names other than these three leave id at 0, and 0 is still passed on.
            switch (obj.transform.name)
            {
                case "OrdinaryPlayer":
                    id = 2611;
                    break;
                case "VipPlayer":
                    id = 2635;
                    break;
                case "BianconerPlayer":
                    id = 2612;
                    break;
            }

            BuildData.OnAirCall(id);
        }
    }

    //点击解锁回调
    private void ClickOnPlot(GameObject obj)
    {
        if (obj.transform.parent.name != "PlotUnlock")
            return;

        // Lua decides whether the tap proceeds; the whole object name must parse as an integer.
        bool check = CsharpCallLuaMgr.instance.CallPlotClickEnd(int.Parse(obj.name));
        if (!check)
            return;

        // Unlike ClickOnBuild, input stays enabled, so touches keep being processed during this
        // tween.
        Vector3 Obj2 = Instance.ScopeQualified(SetObjFocus(this.transform, obj.transform.position));
        float runTime = BuildData.SetMoveTime(this.transform.position, Obj2);
        transform.DOMove(Obj2, runTime, false).OnComplete(delegate ()
        {
            BuildData.OnClickCallBackLua(int.Parse(obj.name));
        });
                 
    }

    #endregion


    #region 摄像机相应和开关
    /// <summary>
    /// 3D镜头移动控制
    /// </summary>
    public static void CameranEnble(bool enble)
    {
        // Finds the camera by the object name "MainCamera", not by tag; UIFollow is paused while
        // the camera is off.
        UIFollow.isPause = !enble;
        GameObject obj = GameObject.Find("MainCamera");
        if (obj != null && obj.GetComponent<Camera>() != null)
        {
            obj.GetComponent<Camera>().enabled = enble;
        }
    }

    /// <summary>
    /// Static, so it persists across scene loads in one run: only the first CameraPosInit frames
    /// the main building, and later calls restore CamerPos.
    /// </summary>
    public static bool LoginPos = true;

    public static Vector3 CamerPos = Vector3.zero;

    public void CameraPosInit()
    {
        if (LoginPos)
        {
            // The focus math uses this component's transform as the camera, but the result moves
            // Camera.main's transform.
            Camera.main.transform.position = Instance.ScopeQualified(SetObjFocus(this.transform, BuildData.GetbuidData(MainFunctionBuildType).position));
            LoginPos = false;
        }
        else
        {
            Camera.main.transform.position = CamerPos;
        }
    }
    #endregion

    #region 事件回调处理
    public void OnEvent(GameEvent e)
    {
        // Event types other than battle start are ignored.
        int type = e.GetEventType();
        switch (type)
        {
            case BattleStartEvent:
                CameranEnble(false);
                break;
        }
    }
    #endregion
}
