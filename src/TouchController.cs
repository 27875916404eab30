/*
 * Pans a CharacterController-moved view by dragging, with one finger in Update or the mouse in
 * OnGUI, and zooms by changing the main camera's field of view with a two-finger pinch or the
 * scroll wheel. Both drag paths share lastMousePos and project the old and new screen points onto
 * the world plane y = 0, then move by the difference between the two ground points. Pinch zoom is
 * clamped to minFieldOfView and maxFieldOfView.
 */
using UnityEngine;

public class TouchController : MonoBehaviour
{
	CharacterController controller;

	float lastDis;

	bool _moved;

	bool _scaleflag;

	/// <summary>
	/// Set while two or more fingers are down, so the first one-finger frame afterwards only resets
	/// lastMousePos instead of panning from a stale point.
	/// </summary>
	bool _multiTouch;

	bool showGridFlag;

    Vector2 lastMousePos = Vector2.zero;

	Vector2 NewMousePos = Vector2.zero;

	float maxFieldOfView = 60f;

	float minFieldOfView = 50f;

	private void Start()
	{
		controller = GetComponent<CharacterController>();
	}

	private void Update()
	{
		if (Input.touchCount == 0)
		{
			// Clearing this makes the next pinch take a fresh distance baseline.
			_scaleflag = false;
		}
		else if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);

			if (touch.phase == TouchPhase.Began || _multiTouch)
			{
                lastMousePos = touch.position;
                _multiTouch = false;
			}
            else if (touch.phase == TouchPhase.Moved)
            {
                NewMousePos = touch.position;
                var worldhitpointlast = GetPoint(lastMousePos);
                var worldhitpointnew = GetPoint(NewMousePos);
                // Example: if the last ground hit is (2,0,5) and the new one is (3,0,5), the
                // offset is (-1,0,0) and the controller moves by (1,0,0).
                var offset = worldhitpointlast - worldhitpointnew;
                controller.Move(-offset);
                lastMousePos = NewMousePos;
            }
		}
		else if (Input.touchCount > 1)
		{
			_multiTouch = true;

			// Only the first two touches are read, and a frame where neither of them moved changes
			// nothing.
			if (Input.GetTouch(0).phase != TouchPhase.Moved && Input.GetTouch(1).phase != TouchPhase.Moved)
			{
				return;
			}

			Touch touch = Input.GetTouch(0);

			Touch touch2 = Input.GetTouch(1);

			float distance = Vector2.Distance(touch.position, touch2.position);

			// On the first pinch frame the baseline equals the current distance, so change is zero
			// and the view does not jump.
			if (!_scaleflag)
			{
				lastDis = distance;

				_scaleflag = true;
			}

			float change = distance - lastDis;

			lastDis = distance;

			float fieldOfView = Camera.main.fieldOfView;

			// Spreading the fingers by 50 pixels lowers the field of view by 10, so 60 becomes 50
			// before the clamp.
			fieldOfView -= change * 0.2f;

			fieldOfView = Mathf.Clamp(fieldOfView, minFieldOfView, maxFieldOfView);

			Camera.main.fieldOfView = fieldOfView;

		}
	}

	private void OnControllerColliderHit(ControllerColliderHit hit)
	{
		print("OnControllerColliderHit");

		if(!this.showGridFlag)
        {
			showGridFlag = true;
        }
	}

    private void OnDestroy()
    {
        print("ViewController Script was destroyed");
    }

    public void DragEvent()
	{

	}

    void OnGUI()
    {
        if (Event.current.type == EventType.MouseDown)
        {
            lastMousePos = Input.mousePosition;
        }
        else if (Event.current.type == EventType.MouseUp)
        {
            if (showGridFlag)
            {
                showGridFlag = false;
            }
        }
        else if (Event.current.type == EventType.MouseDrag)
        {
            NewMousePos = Input.mousePosition;
            var worldhitpointlast = GetPoint(lastMousePos);
            var worldhitpointnew = GetPoint(NewMousePos);
            var offset = worldhitpointlast - worldhitpointnew;
            controller.Move(-offset);
            lastMousePos = NewMousePos;
        }

        if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            if (Camera.main.fieldOfView <= maxFieldOfView)//if can zoom in(or out),then change the field of view.
            {
                Camera.main.fieldOfView += 1;
            }
        }

        if (Input.GetAxis("Mouse ScrollWheel") > 0) 
        {
            if (Camera.main.fieldOfView > minFieldOfView)//if can zoom in(or out),then change the field of view.
            {
                Camera.main.fieldOfView -= 1;
            }
        }
    }

    private Vector3 GetPoint(Vector2 point)
    {
        Ray ray = Camera.main.ScreenPointToRay(point);
        float y = 0f;
        // Solves origin.y + t * direction.y = 0 for t. Example: origin y = 10 and direction y =
        // -0.5 give t = 20.
        float distance = (y - ray.origin.y) / ray.direction.y;
        float x = ray.origin.x + distance * ray.direction.x;
        float z = ray.origin.z + distance * ray.direction.z;
        return new Vector3(x, 0f, z);
    }

    // 点击建筑物跳转界面逻辑
    private void JudgeClickBuildingNO(int build_no)
    {
		SLua.LuaState luaState = AppEngine.LuaInstance().GetLuaState();
		// The building number is inserted as a quoted Lua string and run on the app's shared Lua
		// state.
		string str = string.Format("gModuleMgr.sharedMgr( \"SceneManager\" ):tapOnMainSceneBuilding(\"{0}\")", build_no);
		luaState.doString(str);
    }

    public static void MoveToBuildNO(int build_no)
	{
	}
}
