/*
 * Pans and zooms a scene view from touch and mouse input. Panning projects the previous and
 * current pointer positions onto the ground plane y = 0 and moves the CharacterController by the
 * difference, so the view follows the finger. Pinching with two fingers or using the scroll wheel
 * changes the main camera's field of view within minFieldOfView and maxFieldOfView. Touches are
 * read in Update and mouse input in OnGUI, and both share lastMousePos.
 */
using UnityEngine;
using SLua;

public partial class TouchController : MonoBehaviour
{

    /// <summary>
    /// Set once a pinch has a starting distance; cleared when no fingers touch, so each new pinch
    /// starts from zero change.
    /// </summary>
    private bool _scaleflag;
    /// <summary>
    /// Set while two or more fingers touch, so the finger left after a pinch takes a new anchor
    /// instead of jumping.
    /// </summary>
    private bool _wasMultiTouch;
    // Use this for initialization
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 0)
        {
            _scaleflag = false;
        }
        else if (Input.touchCount == 1)
        {
            Touch theTouch = Input.GetTouch(0);
            if (theTouch.phase == TouchPhase.Began || _wasMultiTouch)
            {
                lastMousePos = theTouch.position;
                _wasMultiTouch = false;
            }
            else if (theTouch.phase == TouchPhase.Moved)
            {
                NewMousePos = theTouch.position;
                Vector3 p1 = GetPoint(lastMousePos);
                Vector3 p2 = GetPoint(NewMousePos);
                // moveDelta is old minus new, so Move(-moveDelta) moves by new minus old along the
                // ground.
                Vector3 moveDelta = p1 - p2;
                controller.Move(-moveDelta);

                lastMousePos = NewMousePos;
            }
        }
        else if (Input.touchCount > 1)
        {
            _wasMultiTouch = true;
            Touch touch0 = Input.GetTouch(0);
            Touch touch1 = Input.GetTouch(1);
            if (touch0.phase == TouchPhase.Moved || touch1.phase == TouchPhase.Moved)
            {
                Touch newtouch0 = Input.GetTouch(0);
                Touch newtouch1 = Input.GetTouch(1);

                float dis = Vector2.Distance(newtouch0.position, newtouch1.position);

                if (_scaleflag == false)
                {
                    // The first frame of a pinch only records the distance, giving a change of
                    // zero.
                    lastDis = dis;
                    _scaleflag = true;
                }

                float delta = dis - lastDis;
                lastDis = dis;

                float fieldOfView = Camera.main.fieldOfView;
                // Spreading the fingers 50 pixels lowers the field of view by 10, which zooms in,
                // and the result is clamped to the allowed range.
                fieldOfView -= delta * 0.2f;
                fieldOfView = Mathf.Clamp(fieldOfView, minFieldOfView, maxFieldOfView);
                Camera.main.fieldOfView = fieldOfView;
            }
        }
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        print("OnControllerColliderHit");
        if (!showGridFlag) {
            // Flags that the controller touched something; releasing the mouse clears it.
            showGridFlag = true;
        }
    }

    void OnDestroy()
    {
        print("ViewController Script was destroyed");
    }

    public void DragEvent()
    {

    }

    void OnGUI()

    {

        if (Event.current.type == EventType.mouseDown)
        {
            
            lastMousePos = Input.mousePosition;
        }
        else if (Event.current.type == EventType.mouseUp)
        {
            if(showGridFlag){
            showGridFlag = false;
            }
        }
        else if (Event.current.type == EventType.mouseDrag)
        {
            NewMousePos = Input.mousePosition;
            Vector3 p1 = GetPoint(lastMousePos);
            Vector3 p2 = GetPoint(NewMousePos);
            Vector3 moveDelta = p1 - p2;
            controller.Move(-moveDelta);

            lastMousePos = NewMousePos;
        }

        // Each scroll event changes the field of view by 1 degree; scrolling down widens it and
        // scrolling up narrows it.
        if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            if (Camera.main.fieldOfView <= maxFieldOfView)
                Camera.main.fieldOfView += 1;
        }

        else if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            if (Camera.main.fieldOfView > minFieldOfView)
                Camera.main.fieldOfView -= 1;
        }
    }

    Vector3 GetPoint(Vector2 point)
    {
        //把屏幕坐标变为射线
        Ray ray = Camera.main.ScreenPointToRay(point);
        // t is where the ray meets y = 0: an origin at y 10 with direction y -0.5 gives t = 20. A
        // ray parallel to the ground has direction y 0 and divides by zero.
        float t = (0 - ray.origin.y) / ray.direction.y;
        //计算地面上一点

        float x = ray.origin.x + t * ray.direction.x;

        float z = ray.origin.z + t * ray.direction.z;
        return new Vector3(x, 0, z);
    }

    void JudgeClickBuildingNO(int build_no)
    {
        LuaState L = AppEngine.LuaInstance().GetLuaState();
        // The building number is put into a Lua call as a quoted string, and that call is run on
        // the shared Lua state.
        var str = string.Format("gModuleMgr.sharedMgr( \"SceneManager\" ):tapOnMainSceneBuilding(\"{0}\")", build_no);
        L.doString(str);
    }

    public static void MoveToBuildNO(int build_no)
    {
    }
}
