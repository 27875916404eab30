/*
 * Drives the camera rig from touch input each frame and publishes itself as Instance in Awake. One
 * finger drags the rig by the ground-plane difference between touch points, held to -1..1001. On
 * release the rig keeps gliding with slowing speed, or tweens back inside 0..1000 if it stopped in
 * that margin. Two fingers change the camera's field of view within 15..25. UIShow and
 * IsAllowToMove halt all of this, and MoveWithObject makes the rig copy another object's position.
 */
using SLua;
using UnityEngine;
using DG.Tweening;
using globalDefine;
using UnityEngine.SceneManagement;

[CustomLuaClass]
public class ViewController : MonoBehaviour
{
    #region singleton
    public static ViewController Instance { get; private set; }
    void Awake()
    {
        Instance = this;
    }
    #endregion

    CharacterController controller;

    /// <summary>
    /// Previous touch position during a drag; updated after each move.
    /// </summary>
    Vector2 first = Vector2.zero;

    Vector2 second = Vector2.zero;

    private float lastDist;

    /// <summary>
    /// Last drag step in world units; its length and direction seed the glide after release.
    /// </summary>
    Vector3 endMoveDistance = Vector3.zero;

    /// <summary>
    /// speedAdd is the glide's slowdown per second and speedMax caps the starting glide step.
    /// </summary>
    private float speedAdd = 0.4f;
    private float speedMax = 0.8f;

    public MapManager m_MapManager;

    private bool _scaleflag;

    private float MoveSpeed = 0.8f;

    // 摄像机最大视野
    private const float maxFieldOfView = 25;
    // 摄像机最小视野
    private const float minFieldOfView = 15;
    //镜头拉进拉远的相机视野参数
    private const float defaultFieldOfView = 20;

    /// <summary>
    /// Local camera position read in Start and restored when a glide ends.
    /// </summary>
    Vector3 posCamera = new Vector3(0, 15, -15);

    bool moveFalg = false;

    bool upZoomFalg = false;
    bool downZoomFalg = false;

    float timeSpeed = 0.0f;

    float curSpeedMax = 0.0f;

    public bool IsAllowToMove = true;

    bool m_bounceFlag = false;


    bool m_touchEnd = false;

    //true代表UI全部打开
    public static bool UIShow = false ;

    void Start()
    {
        controller = GetComponent<CharacterController>();
        BindCamera();
        if (Camera.main)
        {
            Camera.main.fieldOfView = defaultFieldOfView;
            // Saved so a finished glide can put the camera back here.
            posCamera = Camera.main.transform.localPosition;
        }
    }
	
	// Update is called once per frame
	void Update ()
	{
	    // Returning early also skips CameraChangeZoom, so glides and bounces pause too.
	    if (UIShow)
	    {
	        return;
	    }
        if (!IsAllowToMove)
        {
            return;
        }
        
        if (m_autoMoveView && m_obj != null)
	    {
	        // Follow mode copies the object's local position each frame until a new touch begins.
	        this.transform.localPosition = m_obj.transform.localPosition;
	    }

        if (Input.touchCount == 0)
        {
            // Resetting lets the next pinch take a fresh baseline distance instead of jumping.
            _scaleflag = false;
        }
        else if (Input.touchCount == 1)
        {
            //点击了UI返回
            if (MainSceneCD.IsPointerOverUIObject())
            {
                // A single touch over UI does not move the camera.
                return;
            }
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                // Clearing these stops any glide in progress when a new touch lands.
                this.curSpeedMax = 0;
                moveFalg = false;
                this.first = touch.position;
                m_touchEnd = false;

                StopMoveWithObject();
            }
            else if (touch.phase == TouchPhase.Moved)//move...
            {
                this.second = touch.position;
                Vector3 a = this.CalculatePoint(this.first);
                Vector3 b = this.CalculatePoint(this.second);
                // Start minus end, so the ground follows the finger: dragging toward +x moves the
                // rig toward -x.
                Vector3 moveV3 = a - b;
                float distPixel = Vector2.Distance(this.first, this.second);
                // A jump over 250 pixels between frames does not move the rig, but first and
                // endMoveDistance are still updated.
                if (distPixel <= 250)//像素点之间的抖动
                {
                    MoveCameraEx(moveV3);
                }
                this.first = this.second;
                endMoveDistance = moveV3;
                moveFalg = true;
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                timeSpeed = 0;
                if (endMoveDistance.magnitude > speedMax)
                {
                    // The glide starts from the last step's length, capped at 0.8 units.
                    curSpeedMax = speedMax;
                }
                else
                {
                    curSpeedMax = endMoveDistance.magnitude;
                }
                globalDefine.global.showGrid = false;
                m_touchEnd = true;
            }
        }
        else if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Touch oneTouch = Input.GetTouch(0);
                Touch twoTouch = Input.GetTouch(1);
                float dist = Vector2.Distance(oneTouch.position, twoTouch.position);
                // The first moving frame of a pinch only records the baseline distance.
                if (!this._scaleflag)
                {
                    lastDist = dist;
                    this._scaleflag = true;
                }
                float offsetDist = dist - lastDist;
                lastDist = dist;
                var fieldView = Camera.main.fieldOfView;

                // Spreading fingers by 10 pixels lowers the field of view by 2, zooming in.
                fieldView -= offsetDist * 0.2f;
                fieldView = Mathf.Clamp(fieldView, minFieldOfView, maxFieldOfView);
                Camera.main.fieldOfView = fieldView;
            }
        }
        if (Camera.main)
        {
            CameraChangeZoom();
        }
	}


	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Fires when this object's CharacterController hits something and turns the grid on.
		globalDefine.global.showGrid = true;
    }
    void OnDestroy()
    {
        
    }
    public void DragEvent()
    {
    }
    private void MoveCameraEx(Vector3 delta, bool flag = false)
    {
        Vector3 center = this.transform.localPosition + delta * MoveSpeed;
        Vector3 posCenter = center;//更新中心点，在下面进行原始位置控制
        // The rig may sit up to 1 unit past the 0..1000 area; posCenter holds the strictly clamped
        // point.
        center.x = Mathf.Clamp(center.x, -1, 1001);
        center.z = Mathf.Clamp(center.z, -1, 1001);

        posCenter.x = Mathf.Clamp(posCenter.x, 0, 1000);
        posCenter.z = Mathf.Clamp(posCenter.z, 0, 1000);
        this.transform.localPosition = center;
        // True when the rig is in that margin; x at 1000.6 gives a bounce.
        m_bounceFlag = posCenter - center != Vector3.zero;
    }
    private void CameraChangeZoom()
    {
        // These flags step the field of view by 0.1 per frame back into 15..25 after it has been
        // set outside that range.
        if (upZoomFalg)
        {
            Camera.main.fieldOfView -= 0.1f;
            if (Camera.main.fieldOfView <= maxFieldOfView)
            {
                upZoomFalg = false;
            }
        }
        if (downZoomFalg)
        {
            Camera.main.fieldOfView += 0.1f;
            if (Camera.main.fieldOfView > minFieldOfView)
            {
                downZoomFalg = false;
            }
        }
        // 控制缩放范围
        if (Camera.main.fieldOfView > maxFieldOfView)
        {
            upZoomFalg = true;
        }
        if (Camera.main.fieldOfView < minFieldOfView)
        {
            downZoomFalg = true;
        }
        // After release in the margin, input is disabled while a 0.4 s tween returns the rig
        // inside 0..1000, then re-enabled.
        if (m_touchEnd && m_bounceFlag)
        {
            m_bounceFlag = false;
            IsAllowToMove = false;
            this.m_touchEnd = false;
            this.moveFalg = false;
            {
                Vector3 to = this.transform.localPosition;
                to.x = Mathf.Clamp(to.x, 0, 1000);
                to.z = Mathf.Clamp(to.z, 0, 1000);
                {

                    var seq = DOTween.Sequence();
                    var a = this.transform.DOMove(to, 0.4f);
                    seq.Append(a);
                    seq.AppendCallback(() =>
                    {
                        IsAllowToMove = true;
                    });

                }
            }
        }
        else if (moveFalg && this.curSpeedMax > 0.2f)
        {

            //计时器
            timeSpeed += Time.deltaTime;
            // Step shrinks linearly: a 0.8 start reaches 0 after 2 seconds, and the camera's local
            // position is then restored.
            float distanceMove = this.curSpeedMax - (speedAdd * timeSpeed);
            if (distanceMove > 0)
            {
                Vector3 a = (this.endMoveDistance.normalized) * distanceMove;

                this.MoveCameraEx(a, true);
            }
            else
            {
                this.moveFalg = false;
                Camera.main.transform.localPosition = posCamera;
            }
        }

    }

    /// <summary>
    /// Casts a ray from the first touch up to 1000 units and returns the hit object's name as an
    /// integer, or -1 on a miss. It needs an active touch, and a name that is not an integer makes
    /// int.Parse throw.
    /// </summary>
    public int CheckCollider()
    {
        //射线信息  
        RaycastHit rchit;

        //定义射线  
        Vector3 vect3d;
        vect3d = new Vector3();
        vect3d = (Vector3)Input.GetTouch(0).position;

        {
            //从摄像机发出到点击坐标的射线  
            Ray ray = Camera.main.ScreenPointToRay(vect3d);
            if (Physics.Raycast(ray, out rchit,1000))
            {
                Debug.Log("hit.transform.gameObject = " + rchit.transform.gameObject.name);
                return int.Parse(rchit.transform.gameObject.name);
            }
            else
            {
                return -1;
            }
        }

        

    }

    private bool m_autoMoveView = false;
    public static GameObject mainCamera = null;
    private GameObject m_obj;
    /// <summary>
    /// Looks the object up by index and follows it each Update until StopMoveWithObject or a new
    /// touch.
    /// </summary>
    public void MoveWithObject(int gameObject)
    {
        GameObject go = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        m_obj = go;
        m_autoMoveView = true;
    }

    public void StopMoveWithObject()
    {
        m_autoMoveView = false;
    }

    #region private methods
    private Vector3 CalculatePoint(Vector2 point)
    {
        Ray ray = Camera.main.ScreenPointToRay(point);
        float planeY = 0f;
        // Ray distance to the y=0 plane: an origin at y 15 with direction y -0.5 meets the plane
        // at 30 units.
        float distance = (planeY - ray.origin.y) / ray.direction.y;
        float x = ray.origin.x + distance * ray.direction.x;
        return new Vector3(x, 0f, ray.origin.z + distance * ray.direction.z);
    } 
    #endregion
    #region static method
    /// <summary>
    /// Found by the "MainCamera" tag on first call and cached in the static field.
    /// </summary>
    public static GameObject BindCamera()
    {
        if (mainCamera == null)
        {
            mainCamera = GameObject.FindWithTag("MainCamera");
        }
        return mainCamera;
    }

    //是否开启摄像头
    public static void CameranEnble(bool enable)
    {
        GameObject obj = BindCamera();
        if (obj != null)
        {
            obj.GetComponent<Camera>().enabled = enable;
        }
       
        // A disabled camera sets UIShow, which stops touch handling in Update.
        UIShow = !enable;
        
    }
    #endregion
}
