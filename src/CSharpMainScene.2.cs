/*
 * Drives the main-scene camera from touch input: one finger pans, two fingers pinch along the
 * camera's view axis. Each gesture only moves Pos_Target, clamped by the Xpos/Ypos/Zpos setters;
 * Update eases the transform toward it. A short tap raycasts and passes the hit object to every
 * ClickOnCallBack handler, and the build and plot handlers tween the camera onto the object before
 * calling into BuildData. Static fields outlive the scene, so OnDestroy saves the camera position
 * and CameraPosInit restores it, except on the first entry, when it focuses a BuildData position.
 */
using System.Collections.Generic;
using DG.Tweening;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;

[CustomLuaClass]
public partial class CSharpMainScene : MonoBehaviour, iScene
{
	public static CSharpMainScene Instance
	{
		get;
		private set;
	}

	public static bool UIShow
	{
		get;
		set;
	}

	public static void AddLuaFuntion(LuaFunction _LuaFunction)
	{
		CarMissionComplete = _LuaFunction;
	}

	/// <summary>
	/// The x range narrows as height rises: with h = Ypos - YDown the bounds are -200 + 0.88h to
	/// 350 - 0.88h, so h = 50 gives -156 to 306. Ypos must be set before this.
	/// </summary>
	public float Xpos
	{
		get
		{
			return this.xPos;
		}
		set
		{
			float num = (this.Ypos - this.YDown) * 0.88f;
			float num3 = (this.Ypos - this.YDown) * 0.88f;
			this.xPos = Mathf.Clamp(value, -200f + num3, 350f - num);
		}
	}

	public float Ypos
	{
		get
		{
			return this.yPos;
		}
		set
		{
			this.yPos = Mathf.Clamp(value, this.YDown, this.YUp);
		}
	}

	public float Zpos
	{
		get
		{
			return this.zPos;
		}
		set
		{
			// Bounds also depend on height: h = 100 gives -776.3 to -40, so set Ypos first.
			this.zPos = Mathf.Clamp(value, -740f - (this.Ypos - this.YDown) * 0.363f, 110f - (this.Ypos - this.YDown) * 1.5f);
		}
	}

	private void Awake()
	{
		CSharpMainScene.Instance = this;
		CSharpMainScene.UIShow = false;
		if (this.water != null)
		{
			Renderer waterRenderer = this.water.GetComponent<Renderer>();
			Material component = (waterRenderer != null) ? waterRenderer.material : null;
			if (component != null)
			{
				// Quality level 0 uses the simple wave keyword, level 1 the middle one, and higher
				// levels leave both off.
				if (QualitySettings.GetQualityLevel() == 0)
				{
					component.EnableKeyword("_SIMPLE_WAVE_ON");
					component.DisableKeyword("_MIDDLE_WAVE_ON");
				}
				else if (QualitySettings.GetQualityLevel() == 1)
				{
					component.DisableKeyword("_SIMPLE_WAVE_ON");
					component.EnableKeyword("_MIDDLE_WAVE_ON");
				}
				else
				{
					component.DisableKeyword("_SIMPLE_WAVE_ON");
					component.DisableKeyword("_MIDDLE_WAVE_ON");
				}
			}
		}
	}

	private void Start()
	{
		this.InitScene();
		// These handlers subscribe to a static event, and OnDestroy removes them so a destroyed
		// scene is not called again.
		CSharpMainScene.ClickOnCallBack += this.ClickOnBuild;
		CSharpMainScene.ClickOnCallBack += this.ClickOnAir;
		CSharpMainScene.ClickOnCallBack += this.ClickOnPlot;
		this.CameraPosInit();
		// Seeded after positioning so Update's first Lerp starts from where the object is.
		this.Pos_Target = base.transform.position;
	}

	public void InitScene()
	{
		this.LoadUI();
		this.PlayBGM();
		this.LoadLua();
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

	public void OnDestroy()
	{
		CSharpMainScene.ClickOnCallBack -= this.ClickOnBuild;
		CSharpMainScene.ClickOnCallBack -= this.ClickOnAir;
		CSharpMainScene.ClickOnCallBack -= this.ClickOnPlot;
		CSharpMainScene.CamerPos = base.transform.position;
	}

	private void Update()
	{
		// With no touch the method returns early, so easing toward Pos_Target only advances on
		// frames with a finger down.
		if (Input.touchCount == 0)
		{
			return;
		}
		// While a click tween runs, DOMove owns the position and the Lerp stands aside.
		if (!this.TweenMove)
		{
			base.transform.position = Vector3.Lerp(base.transform.position, this.Pos_Target, this.smooth);
		}
		if (CSharpMainScene.IsPointerOverUIObject())
		{
			// Clearing the finger count forces a reseed once the finger leaves the UI, so the
			// camera does not jump by the distance moved over it.
			this.Fingers = 0;
			this.Reset = true;
			return;
		}
		// A change in finger count reseeds the last positions, so adding or lifting a finger gives
		// no jump.
		if (Input.touchCount != this.Fingers)
		{
			this.Reset = true;
			this.Fingers = Input.touchCount;
		}
		else
		{
			this.Reset = false;
		}
		if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
			{
				this.Reset = true;
				this.Pos_Click = touch.position;
			}
			if (this.Reset)
			{
				this.lastMousePos = touch.position;
			}
			this.NewMousePos = touch.position;
			Vector2 point = new Vector2(this.NewMousePos.x - this.lastMousePos.x, this.NewMousePos.y - this.lastMousePos.y);
			this.Pos_Target = this.GetPoint(point);
			this.lastMousePos = this.NewMousePos;
			if (touch.phase == TouchPhase.Ended)
			{
				// A tap counts only if the finger ended within 5 pixels of where it began;
				// anything longer is a drag.
				if ((this.Pos_Click - touch.position).magnitude < 5f)
				{
					RaycastHit raycastHit;
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
					if (Physics.Raycast(ray, out raycastHit, 1000f))
					{
						CSharpMainScene.ClickOnCallBack(raycastHit.transform.gameObject);
					}
					else
					{
						BuildData.MainseneTouchCallback();
					}
				}
			}
		}
		else if (Input.touchCount > 1)
		{
			Touch touch2 = Input.GetTouch(0);
			Touch touch3;
			if (touch2.phase == TouchPhase.Began || (touch3 = Input.GetTouch(1)).phase == TouchPhase.Began)
			{
				this.Reset = true;
			}
			Touch touch4 = Input.GetTouch(0);
			Touch touch5 = Input.GetTouch(1);
			float num = Vector2.Distance(touch4.position, touch5.position);
			if (this.Reset)
			{
				this.lastDis = num;
			}
			float dis = num - this.lastDis;
			this.lastDis = num;
			// Spreading the fingers gives a positive dis and so a negative distance, which moves
			// along the camera's forward axis; a 10 pixel spread gives -50.
			this.Pos_Target = this.GetPoint(-dis * 5f);
		}
	}

	public void DragEvent()
	{
	}

	/// <summary>
	/// Slides back along the camera's view direction until the height equals the camera's height
	/// above the target: camera 100 above, back vector y 0.5, so the vector is scaled by 200.
	/// </summary>
	public static Vector3 SetObjFocus(Transform Camera, Vector3 target)
	{
		Vector3 vector = Camera.rotation * Vector3.back;
		vector *= (Camera.position - target).y / vector.y;
		return vector + target;
	}

	public Vector3 ScopeQualified(Vector3 target)
	{
		// Y is clamped first because the x and z limits are computed from it.
		this.Ypos = target.y;
		this.Zpos = target.z;
		this.Xpos = target.x;
		return new Vector3(this.Xpos, this.Ypos, this.Zpos);
	}

	/// <summary>
	/// The drag moves opposite to the finger, scaled by MovSpeed, at constant height.
	/// </summary>
	private Vector3 GetPoint(Vector2 point)
	{
		this.Ypos = this.Pos_Target.y;
		this.Zpos = this.Pos_Target.z - point.y * this.MovSpeed;
		this.Xpos = this.Pos_Target.x - point.x * this.MovSpeed;
		return new Vector3(this.Xpos, this.Ypos, this.Zpos);
	}

	private Vector3 GetPoint(float dis)
	{
		// No change when already at the top and moving up, or at the bottom and moving down.
		if ((this.Pos_Target.y >= this.YUp && dis > 0f) || (this.Pos_Target.y <= this.YDown && dis < 0f))
		{
			return this.Pos_Target;
		}
		Vector3 vector = base.transform.rotation * Vector3.back * dis;
		// Shrinks the step so the height stops exactly at YUp instead of overshooting.
		if (vector.y > 0f && this.YUp - this.Pos_Target.y < vector.y)
		{
			vector *= (this.YUp - this.Pos_Target.y) / vector.y;
		}
		if (vector.y < 0f && this.Pos_Target.y - this.YDown < vector.y)
		{
			vector *= this.Pos_Target.y - this.YDown / vector.y;
		}
		this.Ypos = this.Pos_Target.y + vector.y;
		this.Zpos = this.Pos_Target.z + vector.z;
		this.Xpos = this.Pos_Target.x + vector.x;
		return new Vector3(this.Xpos, this.Ypos, this.Zpos);
	}

	public static bool IsPointerOverUIObject()
	{
		// While UIShow is set every touch counts as being over UI, which freezes camera gestures.
		if (CSharpMainScene.UIShow)
		{
			return CSharpMainScene.UIShow;
		}
		if (EventSystem.current == null)
		{
			return false;
		}
		// The event data and results list are static and reused on every call.
		if (CSharpMainScene.pointerEventData == null)
		{
			CSharpMainScene.pointerEventData = new PointerEventData(EventSystem.current);
		}
		CSharpMainScene.pointerEventPos.x = Input.mousePosition.x;
		CSharpMainScene.pointerEventPos.y = Input.mousePosition.y;
		CSharpMainScene.pointerEventData.position = CSharpMainScene.pointerEventPos;
		CSharpMainScene.results.Clear();
		EventSystem.current.RaycastAll(CSharpMainScene.pointerEventData, CSharpMainScene.results);
		return CSharpMainScene.results.Count > 0;
	}

	private void ClickOnBuild(GameObject obj)
	{
		if (obj.transform.parent.name == "BuildingLocation")
		{
			Vector3 vector = CSharpMainScene.Instance.ScopeQualified(CSharpMainScene.SetObjFocus(base.transform, obj.transform.position));
			this.TweenMove = true;
			this.Pos_Target = vector;
			// TweenMove suspends the Update Lerp, and Pos_Target is set to the destination so
			// easing resumes there without a jump.
			float time = BuildData.SetMoveTime(base.transform.position, vector);
			base.transform.DOMove(vector, time, false).OnComplete(delegate()
			{
				// The id is the part of the object name from the tenth character on; int.Parse
				// throws if that is not a number.
				BuildData.OnClickCallBackLua(int.Parse(obj.transform.name.Substring(9)));
				this.TweenMove = false;
			});
		}
	}

	private void ClickOnAir(GameObject obj)
	{
		if (obj.transform.parent.name == "AIR")
		{
			// Names other than the three planes pass 0.
			int nTouchId = 0;
			string name;
			if ((name = obj.transform.name) != null)
			{
				if (!(name == "OrdinaryPlayer"))
				{
					if (!(name == "VipPlayer"))
					{
						if (name == "BianconerPlayer")
						{
							nTouchId = 2612;
						}
					}
					else
					{
						nTouchId = 2635;
					}
				}
				else
				{
					nTouchId = 2611;
				}
			}
			BuildData.OnAirCall(nTouchId);
		}
	}

	private void ClickOnPlot(GameObject obj)
	{
		if (obj.transform.parent.name == "PlotUnlock")
		{
			Vector3 vector = CSharpMainScene.Instance.ScopeQualified(CSharpMainScene.SetObjFocus(base.transform, obj.transform.position));
			this.TweenMove = true;
			this.Pos_Target = vector;
			float time = BuildData.SetMoveTime(base.transform.position, vector);
			base.transform.DOMove(vector, time, false).OnComplete(delegate
			{
				// Unlike buildings, the whole object name is parsed as the id.
				BuildData.OnClickCallBackLua(int.Parse(obj.name));
				this.TweenMove = false;
			});
		}
	}

	/// <summary>
	/// Passing false pauses UIFollow, hides BuildRoot, disables every camera under MainCamera and
	/// sets UIShow so touches are ignored; true reverses all four. UINode(Clone) must exist.
	/// </summary>
	public static void CameranEnble(bool enble)
	{
		UIFollow.isPause = !enble;
		GameObject gameObject = GameObject.Find("UINode(Clone)");
		gameObject.transform.Find("UIROOT/BuildRoot").gameObject.SetActive(enble);
		GameObject gameObject2 = GameObject.Find("MainCamera");
		if (gameObject2 != null)
		{
			foreach (Camera camera in gameObject2.GetComponentsInChildren<Camera>())
			{
				camera.enabled = enble;
			}
		}
		CSharpMainScene.UIShow = !enble;
	}

	public void CameraPosInit()
	{
		// LoginPos starts true, so only the first call focuses a BuildData entry chosen by
		// MissionComplete; later calls restore the position saved in OnDestroy.
		if (CSharpMainScene.LoginPos)
		{
			if (CSharpMainScene.MissionComplete)
			{
				Camera.main.transform.position = CSharpMainScene.Instance.ScopeQualified(CSharpMainScene.SetObjFocus(base.transform, BuildData.GetbuidData(9999).position));
			}
			else
			{
				Camera.main.transform.position = CSharpMainScene.Instance.ScopeQualified(CSharpMainScene.SetObjFocus(base.transform, BuildData.GetbuidData(1001).position));
			}
			CSharpMainScene.LoginPos = false;
		}
		else
		{
			Camera.main.transform.position = CSharpMainScene.CamerPos;
		}
	}

	public static void SetWaveQuality()
	{
	}

	static CSharpMainScene()
	{
		CSharpMainScene.results = new List<RaycastResult>();
		CSharpMainScene.pointerEventData = null;
		CSharpMainScene.pointerEventPos = Vector2.zero;
		CSharpMainScene.LoginPos = true;
		CSharpMainScene.CamerPos = Vector3.zero;
		CSharpMainScene.MissionComplete = true;
	}
}
