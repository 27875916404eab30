/*
 * Drives the battle screen's HUD. On enable it registers itself with the fight scene manager,
 * looks up its widgets by fixed child paths, wires the button handlers and subscribes to the fight
 * confirm and cancel events. InitBtn binds each actor to a character grid, lays the grids out
 * symmetrically, then sets the speed and auto button looks from stored settings. Each frame,
 * Update turns a held pointer into a raycast whose hit fills the static squareOffSet and
 * choseActor fields, refreshes the timer text and polls the grids. Pause, resume, restart and quit
 * all go through FightSceneMgr, with sounds, tips and scene changes sent to Lua as script strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class FightUI : MonoBehaviour, IEventReceiver
{
	/// <summary>
	/// Written by Update from the raycast hit's x and z with y forced to 0; reset to zero on
	/// pointer release only while UsingSkill is set.
	/// </summary>
	public static Vector3 squareOffSet=new Vector3();       //触碰事件坐标偏移
	/// <summary>
	/// Transform last hit by the pointer raycast; cleared together with squareOffSet on release
	/// during skill use.
	/// </summary>
	static public Transform choseActor = null;

	/// <summary>
	/// Static, so every FightUI shares it; PressCancel clears it, and a pointer release clears it
	/// along with the hit data.
	/// </summary>
	public static bool UsingSkill {
		get{ return _usingSkill; }
		set {
			_usingSkill = value;
		}
	}

	static bool _usingSkill = false;

	/// <summary>
	/// Chooses which physics layer Update raycasts against: ground uses layer 9 and any other value
	/// uses layer 8. OnEvent switches it to ground when a manual confirm arrives.
	/// </summary>
	public SelectLayer Selectelayer {
		get {
			return _selectelayer;
		}
		set {
			_selectelayer = value;
		}
	}

	/// <summary>
	/// While true, Update skips the raycast and only rechecks whether the first touch is still over
	/// a UI element, setting this false once it is not.
	/// </summary>
	public static bool IsOnBtn {
		get { return isOnBtn; }
		set { isOnBtn = value; }
	}
	static bool isOnBtn = false;

	void Awake()
	{
	}


	/// <summary>
	/// Lazily caches the first camera named UICamera; if none exists it returns null and searches
	/// again on the next call.
	/// </summary>
	public Camera GetUICamera()
	{
		if (null == m_uiCamera)
		{
			m_uiCamera = Camera.allCameras.ToList().Find((camera) => { return camera.name == "UICamera"; });
		}

		return m_uiCamera;
	} 

	public void OnEnable ()
	{
		// Registers this instance so other fight code can reach it through the scene manager;
		// UIFollowTarget reads the UI camera through it.
		FightManager.GetInstance().FightSceneMgr.fightUI = this;

		// Makes Update rewrite the timer text on the first frame whose whole-second fight time
		// differs from zero.
		m_countTime = 0;
		//
		m_blackAnimator = transform.Find("Battle_Fade").GetComponent<Animator>();
		//
		m_mainBody = transform.Find("mainBody");
		//
		m_btnPause = transform.Find("mainBody/btnPause").GetComponent<Toggle>();
		m_btnAuto = transform.Find("mainBody/btnAuto").GetComponent<UnityEngine.UI.Button>();
		
		m_timer = transform.Find("mainBody/InfoHud/text/labTime").GetComponent<global::UnityEngine.UI.Text>();
		m_progress = transform.Find("mainBody/InfoHud/text/labProgress").GetComponent<Text>();
		//
		m_menu = transform.Find ("mainBody/Menu");
		m_btnGoOn = transform.Find ("mainBody/Menu/btnGoOn").GetComponent<UnityEngine.UI.Button>();
		m_btnReset = transform.Find("mainBody/Menu/btnReset").GetComponent<UnityEngine.UI.Button>();
		m_btnLeave = transform.Find("mainBody/Menu/btnLeave").GetComponent<UnityEngine.UI.Button>();
		m_btnDoubleSpeed = transform.Find("mainBody/btnDoubleSpeed").GetComponent<UnityEngine.UI.Button>();
		_ArrowTips = FightSceneManager.GetInstance().m_fightBack.transform.Find("ArrowTip").gameObject;
		//
		Transform characterHud = transform.Find("mainBody/CharacterHud");

		// The Contains check keeps the list free of duplicates when OnEnable runs again, as Quit
		// does.
		for (int i = 0; i < characterHud.childCount; ++i)
		{
			CharacterGrid characterGrid = characterHud.GetChild(i).GetComponent<CharacterGrid>();

			if (null != characterGrid && false == m_characterGridList.Contains(characterGrid))
			{
				m_characterGridList.Add(characterGrid);
			}
		}
		//
		FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, (int)WholeDefine.GameEventEnum.FightSure2Sub);
		FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, (int)WholeDefine.GameEventEnum.FightCancel);
		EventTriggerListener.Get(m_btnGoOn.gameObject).onClick = btnGoOnClick;
		EventTriggerListener.Get(m_btnReset.gameObject).onClick = StartBTN;
		EventTriggerListener.Get(m_btnAuto.gameObject).onClick = btnAutoClick;
		EventTriggerListener.Get(m_btnDoubleSpeed.gameObject).onClick = btnDoubleSpeedClick;
		EventTriggerListener.Get(m_btnLeave.gameObject).onClick = Quit; 

		// The toggle's isOn drives AllPause: off pauses the fight and opens the menu, on resumes
		// it and closes the menu.
		m_btnPause.onValueChanged.AddListener((bool isOn) =>
        {
            CsharpCallLuaMgr.instance.CallLuaFun("functionCommon.playSoundDeffect(WholeDefine.Sound.Button_Click)");
            this.AllPause(isOn);
        });


		Transform temp1 = transform.Find ("CutScreen").transform;
		// Every animator under CutScreen starts hidden, the main body is shown and the menu starts
		// closed.
		foreach (Animator temp in temp1.GetComponentsInChildren<Animator>()) {
			temp.gameObject.SetActive (false);
		}
		m_mainBody.gameObject.SetActive (true);
		m_menu.gameObject.SetActive (false);

	
	}

	/// <summary>
	/// Builds a new material on each call from the grey shader; a true condition writes _isGrey 0
	/// and a false one writes 1.
	/// </summary>
	void SetButtonGray (bool condition, UnityEngine.UI.Button btn)
	{
		Shader shader = AssetManager.FindShader ("UI/ImageGreyShader");
		Material mat = new Material (shader);
		mat.SetInt ("_isGrey", condition ? 0 : 1);
		btn.image.material = mat;
	}

	/// <summary>
	/// Reset button: closes the menu and resumes through btnGoOnClick before asking the scene
	/// manager to restart.
	/// </summary>
	void StartBTN (GameObject go)
	{

		btnGoOnClick (null);
		CSingletonMonoBehaviour<AudioMgr>.Instance.PlayAudio ("sounds_ui_click.mp3", "UISFX", 1, 1f);
		FightManager.GetInstance().FightSceneMgr.Restart();

	}

	public void ShowSelf()
	{
		transform.Find("mainBody").gameObject.SetActive(true);
	}

	public void HideSelf()
	{
		transform.Find("mainBody").gameObject.SetActive(false);
	} 

	/// <summary>
	/// Hiding the progress widgets also slides the timer label, background and icon left, e.g.
	/// labTime moves from x -807.019 to -970; the widgets are found by global name.
	/// </summary>
	public void ShowProgress(bool show)
	{
		GameObject.Find("positionIcon").GetComponent<UnityEngine.UI.Image>().enabled = show;
		GameObject.Find("positionBg").GetComponent<UnityEngine.UI.Image>().enabled = show;
		GameObject.Find("labProgress").GetComponent<UnityEngine.UI.Text>().enabled = show;

		m_timer.transform.localPosition = new Vector3(!show?-970:-807.019f, 313.6f, 0);
		GameObject.Find("Timer").transform.localPosition = new Vector3(!show?-1131.390f:-957.1f, !show?318.590f:315, 0f);
		GameObject.Find("TimerIcon").transform.localPosition = new Vector3(!show?-1064:-888, 312.25f, 0f);
	}

	/// <summary>
	/// Showing only activates the fade object; hiding fires the fadeIn 0 trigger and deactivates
	/// the object 1.5 seconds later, so the animation can play out.
	/// </summary>
	public void ShowLoading(bool show)
	{
		if(show)
		{
			m_blackAnimator.gameObject.SetActive(true);
		}
		else
		{
			m_blackAnimator.SetTrigger("fadeIn 0");

			StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() => { m_blackAnimator.gameObject.SetActive(false); }, 1.50f));
		}
	}
	/// <summary>
	/// 武将选择界面按钮初始化
	/// </summary>
	/// <param name="list">List.</param>
	public void InitBtn(List<ActorBase> list)
	{
		buttonDick.Clear();

		// An empty list returns right after clearing buttonDick, leaving the grids and button
		// images as they were.
		if (list.Count <= 0) return;
		// Surplus grids are hidden and dropped from the list, so a later call with more actors
		// cannot use them until OnEnable collects them again.
		while(m_characterGridList.Count > list.Count)
		{
			m_characterGridList[m_characterGridList.Count - 1].gameObject.SetActive(false);
			m_characterGridList.RemoveAt(m_characterGridList.Count - 1);
		}

		//
		for (int i = 0; i < list.Count; i++)
		{
			// Each actor is bound to the grid at the same index, so the list must hold at least
			// list.Count grids.
			list[i].BindCharacterGrid(m_characterGridList[i]);
			m_characterGridList[i].gameObject.SetActive(true);
		}

		float cellWidth = 140 + 15;
		float Initpos = 5.6f;
		float right = 0f;
		float left = 0f;

		// Y轴偏移量
		float y = -284.6f;


		float yeah = 0;
		for (int i = 0; i < m_characterGridList.Count; i++)
		{
			// center position
			float x = 0;
			//y 
			yeah = 0;

			// offset
			if (i == 0)
			{
				// Slot 0 sits at the centre. After it, odd indexes take the next left slot and
				// even indexes the next right slot, e.g. indexes 1, 2, 3 and 4 get offsets -1, +1,
				// -2 and +2 cells.
				x = 0f;
			}
			else if ((int)((i + 1) / 2.0f) == (i + 1) / 2.0f)
			{
				x = -(++left) - 0;
			}
			else
			{
				x = ++right;
			}

			// Offsets are counted in cells of 155 units (140 wide plus a 15 gap) and added to 5.6.
			x = Initpos + x * cellWidth;

			m_characterGridList[i].transform.localPosition = new Vector3(x, y, yeah);
			if (GlobalValue.IsDebug)
				GlobalValue.DebugError("Character Grid Index  " + m_characterGridList[i].transform.name + " , NOW POSITION : " + m_characterGridList[i].transform.localPosition);
		}
		//重置位置
		// Calculation distance
		if (m_characterGridList.Count > 1)
		{
			// With an even count, one more grid sits on the left, so the row shifts by half a
			// cell. For four grids, left=2 and right=1 give distance=-155, and every grid moves
			// +77.5, spanning -226.9 to 238.1 around 5.6. An odd count gives distance 0.
			float distance =  right* cellWidth -left * cellWidth;

			for (int i = 0; i < m_characterGridList.Count; i++)
				m_characterGridList[i].transform.localPosition += new Vector3(-distance / 2, 0);
		}

		//设置复原位置
		for (int i = 0; i < m_characterGridList.Count; i++)
			m_characterGridList[i].SetOriginPos(m_characterGridList[i].transform.localPosition);
		//
		SetButtonGray (FightSceneManager.GetInstance().isCanDoubleSpeed, m_btnDoubleSpeed);
		// Each button's look follows the scene manager's permission for double speed and for auto
		// fight.
		SetButtonGray (FightSceneManager.GetInstance().isCanAutoFight, m_btnAuto);
		UserDefault user = UserDefault.getInstance ();
		bool speedSet = user.getBoolForKey ("playSpeed");

		// The speed button shows the up sprite only when the stored playSpeed flag is set and
		// double speed is allowed.
		var cur_image_down = global::CSingletonMonoBehaviour<global::TextureManage>.Instance.LoadSprite("fight_btn_auto_d");
		var cur_image_up = global::CSingletonMonoBehaviour<global::TextureManage>.Instance.LoadSprite("fight_btn_auto_u");


		(m_btnDoubleSpeed.targetGraphic as Image).sprite = speedSet && FightManager.GetInstance().FightSceneMgr.isCanDoubleSpeed? cur_image_up : cur_image_down;

		// A stored TEMP_AUTO_SET of 1 replays an auto-button click, which toggles auto mode
		// through btnAutoClick.
		if (PlayerPrefs.GetInt("TEMP_AUTO_SET") == 1) {
			btnAutoClick (null);

		}

	}

	public void ShowWin(bool show, string text = "赢了,你是最棒的!")
	{
		PushOneMessage("系统提示:" + text);
		LoseHideHeroitem ();
	}

	/// <summary>
	/// Hides every grid and then the whole main body; ShowWin calls this after pushing its message.
	/// </summary>
	public void LoseHideHeroitem () {

		for (int i = 0; i < m_characterGridList.Count; i++)
		{
			
			m_characterGridList[i].gameObject.SetActive(false);
		}
		m_mainBody.gameObject.SetActive (false);
	}

	void Update()
	{
		// GetMouseButton is true on held frames and GetMouseButtonUp only on the release frame, so
		// the two branches never run in the same frame.
		if (Input.GetMouseButton (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			if (IsOnBtn) {
				if (EventSystem.current.IsPointerOverGameObject (Input.GetTouch (0).fingerId)) {
					IsOnBtn = true;
				} else {
					IsOnBtn = false;
				}

			} else {
				// Casts up to 100 units from the main camera through the pointer, against layer 9
				// in ground mode and layer 8 otherwise.
				LayerMask layer = _selectelayer == SelectLayer.ground
					? 1 << 9
					: 1 << 8;
				RaycastHit hit = new RaycastHit ();
				if (Physics.Raycast (ray, out hit, 100f, layer.value)) {
					Vector3 vpoint = hit.point;
					squareOffSet = new Vector3 (vpoint.x, 0, hit.point.z);
					choseActor = hit.transform;

					// Hitting an object with the arrow tip's name starts the interlude; this is
					// checked on every held frame.
					if (hit.transform.name == _ArrowTips.transform.name) {
						StartInterludeBtn ();
					}
				}
			}            

		} else if (Input.GetMouseButtonUp (0)) {
			if (UsingSkill) {
				squareOffSet = Vector3.zero;
				choseActor = null;
				UsingSkill = false;
			}
		}
						
		// The fight time is truncated to whole seconds, so the text is rebuilt only when the
		// second changes, not on every frame.
		if (m_countTime != (int)FightManager.GetInstance().FightSceneMgr.GetFightTime())
		{
			m_countTime = (int)FightManager.GetInstance().FightSceneMgr.GetFightTime();

			m_timer.text = MyTimeTool.SecondToMinuteString(m_countTime);
		}

		// The grids are polled every fifth frame rather than every frame.
		if (Time.frameCount % 5 == 0)
		{
			//定时刷新兵符X2 boss选择UI
			foreach (CharacterGrid character in m_characterGridList)
			{
				character.isBigOneAvaliable();
			}
		}
	}
		

	/// <summary>
	/// Pushs the one message.
	/// </summary>
	/// <param name="msg">Message.</param>
	public void PushOneMessage(string msg)
	{
	}

	public void OnEvent(GameEvent e)
	{
		int eventType = e.GetEventType();
		switch (eventType)
		{
			case (int)WholeDefine.GameEventEnum.FightSure2Sub:       //确认
				// The first event parameter is a boolean telling whether the confirm came from
				// auto play. Only a manual confirm shows the arrow tip and switches raycasting to
				// the ground layer.
				bool isAuto = (bool)e.GetParamData()[0];

				if (!isAuto)
				{
					// Re-resolved from the fight background whenever the cached reference is null.
					if (_ArrowTips == null)
						_ArrowTips = FightSceneManager.GetInstance().m_fightBack.transform.Find("ArrowTip").gameObject;
					_ArrowTips.gameObject.SetActive(true);

					_selectelayer = SelectLayer.ground;
				}
			break;
			case (int)WholeDefine.GameEventEnum.FightCancel:         //取消
				HideInterludeBtn();
			break;
		}
	}

	/// <summary>
	/// Static, so callers can leave skill mode without a FightUI reference; squareOffSet and
	/// choseActor keep their values.
	/// </summary>
	public static void PressCancel()
	{
		UsingSkill = false;
	}

	void  StartInterludeBtn () {
		FightManager.GetInstance().FightSceneMgr.StartInterlude();
	}

	public void HideInterludeBtn()
	{
		if (_ArrowTips == null)
			_ArrowTips = FightSceneManager.GetInstance().m_fightBack.transform.Find("ArrowTip").gameObject;
		_ArrowTips.gameObject.SetActive(false);
	}

	void btnGoOnClick(GameObject go)
	{
		// Resumes the fight and closes the menu, then sets the pause toggle on. If the toggle was
		// off, this fires its listener, which calls AllPause(true) again.
		AllPause(true);
		CSingletonMonoBehaviour<AudioMgr>.Instance.PlayAudio("sounds_ui_click.mp3", "UISFX", 1, 1f);
        m_btnPause.isOn = true;
	}

	/// <summary>
	/// isOn true means running: false pauses the fight and shows the menu, and true resumes it and
	/// hides the menu.
	/// </summary>
	private void AllPause(bool isOn)
	{
		if (!isOn)
		{
			FightManager.GetInstance().FightSceneMgr.PauseFight();
		}
		else
		{
			FightManager.GetInstance().FightSceneMgr.ResumeFight();
		}
		m_menu.gameObject.SetActive(!isOn);
	}
	/// <summary>
	/// 自动战斗按钮点击事件
	/// </summary>
	/// <param name="go"></param>
	public void btnAutoClick(GameObject go)
	{   
        CsharpCallLuaMgr.instance.CallLuaFun("functionCommon.playSoundDeffect(WholeDefine.Sound.Button_Click)");

		// set stays true in PVP, where auto mode is not changed and a tip is shown; otherwise it
		// takes the value SetIsAuto returns.
		bool set = true;
		if (FightManager.GetInstance().FightSceneMgr.GetFightType() != FightController.FightType.PVP) {
			set = FightSceneManager.GetInstance().SetIsAuto();
		} else {
			CsharpCallLuaMgr.instance.CallLuaFun("FloatingTextController.pushCell(i18n(\"tip_autoFight_only\"))");
		}

		// When auto fight is not allowed, a tip is shown and the button sprite is left unchanged.
		if (FightManager.GetInstance().FightSceneMgr.isCanAutoFight == false) {
			CsharpCallLuaMgr.instance.CallLuaFun("FloatingTextController.pushCell(i18n(\"tip_autoFight_disabled\"))");
			return;
		}

		// A true set picks the manual_d sprite and a false one picks manual_u.
		var cur_image_down = global::CSingletonMonoBehaviour<global::TextureManage>.Instance.LoadSprite("fight_btn_manual_d");
		var cur_image_up = global::CSingletonMonoBehaviour<global::TextureManage>.Instance.LoadSprite("fight_btn_manual_u");

		(m_btnAuto.targetGraphic as Image).sprite = set? cur_image_down :cur_image_up;
	}

	/// <summary>
	/// The up sprite marks double speed on and the down sprite marks it off.
	/// </summary>
	private void btnDoubleSpeedClickImg(bool new_isDoubleSpeed, bool old_isDoubleSpeed)
	{
		var cur_image_down = global::CSingletonMonoBehaviour<global::TextureManage>.Instance.LoadSprite("fight_btn_auto_d");
		var cur_image_up = global::CSingletonMonoBehaviour<global::TextureManage>.Instance.LoadSprite("fight_btn_auto_u");

		(m_btnDoubleSpeed.targetGraphic as Image).sprite = new_isDoubleSpeed ? cur_image_up : cur_image_down;

	}

	void btnDoubleSpeedClick(GameObject go)
	{
		FightSceneManager fm = FightSceneManager.GetInstance();
		//添加按钮点击声音
		CsharpCallLuaMgr.instance.CallLuaFun("functionCommon.playSoundDeffect(WholeDefine.Sound.Button_Click)");

            // The speed change is refused with a tip when the scene does not allow it.
            if (fm.isCanDoubleSpeed == false)
            {
                CsharpCallLuaMgr.instance.CallLuaFun("FloatingTextController.pushCell(i18n(\"tip_3xSpeed_disabled\"))");
                return;
            }

		// The new speed state is the negation of the stored playSpeed flag, e.g. stored true gives
		// false; this method does not write the flag itself.
		bool isOn = UserDefault.getInstance().getBoolForKey("playSpeed");
		bool isDoubleSpeed = isOn ? false : true;
		var old_isDoubleSpeed = isOn;


		btnDoubleSpeedClickImg(isDoubleSpeed, old_isDoubleSpeed);
		fm.DoubleSpeed(isDoubleSpeed);
	}

	void AllPauseBut(ActorBase ac)
	{
		FightManager.GetInstance().FightSceneMgr.SetSkillPause(true, ac);
	}

	/// <summary>
	/// Updates the fight progress.
	/// </summary>
	/// <param name="progress">Progress.</param>
	/// <param name="total">Total.</param>
	/// <returns></returns>
	public void UpdateFightProgress(int progress, int total)
	{
		// progress is zero-based, so progress 0 of a total of 3 shows 1/3.
		m_progress.text = (progress + 1) + "/" + total;
	}


	/// <summary>
	/// Grids the reset value.
	/// </summary>
	public void GridResetValue()
	{
		foreach (CharacterGrid grid in m_characterGridList)
		{
			grid.ResetValue();
		}
	}

	public void Quit(GameObject go)
	{    if(go != null) {
			CsharpCallLuaMgr.instance.CallLuaFun("functionCommon.playSoundDeffect(WholeDefine.Sound.Button_Click)");
		}
		// The fight is resumed before it is stopped, and timeScale is later put back to 1, so the
		// next scene runs at normal speed.
		FightManager.GetInstance().FightSceneMgr.ResumeFight();
		FightManager.GetInstance().FightSceneMgr.StopFight();
		//
		OnEnable();
		FightVideoPlayManager.GetInstance().Clear();
		HideSelf();
		ResourcePoolManager.GetInstance().SetIsClearTime(true);
		Time.timeScale = 1f;


		// Logs the quit with the level ID, then switches to MainCityCD, passing a Lua callback
		// that logs the completed quit.
		CsharpCallLuaMgr.instance.CallLuaFun("EventRecordManager.GetInstance():CSRecordDLogCostumEvent(WholeDefine.DlogUrlType.About2QuitHeroFight, " + FightSceneManager.GetInstance().LevelID + ",\"1\",\"\")");

		CsharpCallLuaMgr.instance.CallLuaFun($"gModuleMgr.sharedMgr(\"SceneManager\"):gotoScene(\"MainCityCD\",true,true," +$"{{otherParam = {{callback = function()EventRecordManager.GetInstance():CSRecordDLogCostumEvent(WholeDefine.DlogUrlType.QuitedHeroFight,{FightSceneManager.GetInstance ().LevelID},\"\",\"\") end }}}})");

		// PVP scenes then reopen the arena screen and PVE scenes reopen the chapter map;
		// map-monster video fights push no screen.
		if (CSharpUtils.GetSceneTypeIndex() == SceneType.pvp)
		{
			CsharpCallLuaMgr.instance.CallLuaFun ("gModuleMgr.sharedMgr(\"PVEMgr\"):SetLastBattleType(\"pvp\")");
			CsharpCallLuaMgr.instance.CallLuaFun("NavigationController.pushLayer(include(\"ArenaControllerCD\").new())");
		}
		else if (CSharpUtils.GetSceneTypeIndex() == SceneType.pve && !(FightManager.GetInstance().FightSceneMgr.FightController is MapMonsterVideoFightController))
		{
			CsharpCallLuaMgr.instance.CallLuaFun ("gModuleMgr.sharedMgr(\"PVEMgr\"):SetLastBattleType(\"pve\")");
			CsharpCallLuaMgr.instance.CallLuaFun (" NavigationController.pushLayer(include(\"InstanceMapViewController\").new({ defaultChapterID = gModuleMgr.sharedMgr(\"PVEMgr\"):GetChapterIDNemo() }), true)");
		}
	}
}
