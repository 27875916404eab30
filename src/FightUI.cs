/*
 * Drives the battle screen overlay. OnEnable finds its child widgets by path, wires the button
 * callbacks and subscribes to the interlude events, and InitBtn later binds each ActorBase to a
 * CharacterGrid and lays the grids out in a centred row. Each frame, Update raycasts the held
 * pointer into the scene and publishes the hit through the static squareOffSet and choseActor. It
 * also refreshes the timer text when the whole second changes and polls the grids. Pause, auto,
 * speed, restart, skip and quit forward to the fight scene manager or to Lua. OnEnable has to run
 * before InitBtn or Update, which use the widgets it looks up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Linq;

public class FightUI : MonoBehaviour, IEventReceiver
{
    /// <summary>
    /// Chooses the physics layer that Update raycasts against: layer 9 for ground, otherwise layer
    /// 8.
    /// </summary>
    private SelectLayer _selectelayer = SelectLayer.ground;
    public SelectLayer Selectelayer { get => _selectelayer; set => _selectelayer = value; }
    public Image LoadingCover;
    /// <summary>
    /// Shared by every instance. Update clears it together with the published hit on the frame the
    /// mouse button is released.
    /// </summary>
    private static bool _usingSkill = false;
    public static bool UsingSkill
    {
        get => _usingSkill; set => _usingSkill = value;
    }
    /// <summary>
    /// While true, Update skips the scene raycast so a press on a UI button does not also pick a
    /// ground point or an actor. It drops back to false once the pointer is no longer over a UI
    /// object.
    /// </summary>
    private static bool isOnBtn = false;
    public static bool IsOnBtn { get => isOnBtn; set => isOnBtn = value; }
    /// <summary>
    /// The last ground or actor hit point with y forced to 0, written by Update. It is reset to
    /// Vector3.zero on release only when UsingSkill is set.
    /// </summary>
    public static Vector3 squareOffSet = new Vector3();
    public static Transform choseActor = null;
    public GameObject _ArrowTips;
    private Transform m_mainBody;
    private Toggle m_btnPause;
    private Button m_btnAuto;
    private Button m_btnSkip;
    private Text m_timer;
    private Text m_box;
    //用于显示进度(当前波数/总波数)
    private Text m_progress;


    List<string> messageList = new List<string>();
    public List<string> chatlist = new List<string>();
    public float m_chattime = 5f;

    /// <summary>
    /// Filled from the CharacterHud children in OnEnable. InitBtn trims it to the actor count, and
    /// because OnEnable rescans the hierarchy, trimmed grids come back on the next enable.
    /// </summary>
    List<CharacterGrid> m_characterGridList = new List<CharacterGrid>();
    Dictionary<GameObject, int> buttonDick = new Dictionary<GameObject, int>();
    private Transform m_menu;
    private Button m_btnGoOn, m_btnReset, m_btnLeave, m_btnDoubleSpeed;
    private Text m_chatText;

    //设为全局变量
    public Camera m_uiCamera;

    private Animator m_blackAnimator;


    /// <summary>
    /// Holds the last whole second shown, so the timer text is rebuilt only when the truncated
    /// fight time changes.
    /// </summary>
    private float m_countTime = 0f;

    private void Awake()
    {

    }

    /// <summary>
    /// Looks the camera up lazily by the name "UICamera" among Camera.allCameras, which lists only
    /// enabled cameras. If none matches, it returns null and searches again on the next call.
    /// </summary>
    public Camera GetUICamera()
    {
        if (m_uiCamera == null)
        {
            m_uiCamera = Camera.allCameras.ToList().Find(camera =>
            {
                return camera.name == "UICamera";
            });
        }
        return m_uiCamera;
    }

    /// <summary>
    /// Also re-run by Quit to put the overlay back to its starting state. Each Transform.Find path
    /// must exist, or the chained GetComponent call throws.
    /// </summary>
    public void OnEnable()
    {

        // Registers this overlay as the scene manager's fightUI, so the manager can reach it.
        FightManager.GetInstance().FightSceneMgr.fightUI = this;
        m_countTime = 0;

        //自定义转场动画
        m_blackAnimator = transform.Find("Battle_Fade").GetComponent<Animator>();

        m_mainBody = transform.Find("mainBody");
        m_btnPause = transform.Find("mainBody/btnPause").GetComponent<Toggle>();
        m_btnSkip = transform.Find("mainBody/btnSkip").GetComponent<Button>();//跳过插画
        m_btnAuto = transform.Find("mainBody/btnAuto").GetComponent<Button>();
        m_timer = transform.Find("mainBody/InfoHud/text/labTime").GetComponent<Text>();
        m_progress = transform.Find("mainBody/InfoHud/text/labProgress").GetComponent<Text>();


        m_menu = transform.Find("mainBody/Menu");
        m_btnGoOn = transform.Find("mainBody/Menu/btnGoOn").GetComponent<Button>();//继续
        m_btnReset = transform.Find("mainBody/Menu/btnReset").GetComponent<Button>();//重新开始
        m_btnLeave = transform.Find("mainBody/Menu/btnLeave").GetComponent<Button>();//离开
        m_btnDoubleSpeed = transform.Find("mainBody/btnDoubleSpeed").GetComponent<Button>();
        _ArrowTips = FightSceneManager.GetInstance().m_fightBack.transform.Find("ArrowTip").gameObject;

        Transform characterHud = transform.Find("mainBody/CharacterHud");
        for (int i = 0; i < characterHud.childCount; i++)
        {
            CharacterGrid grid = characterHud.GetChild(i).GetComponent<CharacterGrid>();
            // The Contains check keeps repeated OnEnable calls from adding the same grid twice.
            if (grid != null && !m_characterGridList.Contains(grid))
            {
                m_characterGridList.Add(grid);
            }
        }
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, (int)GameEvent.GameEventType.EndInterlude);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, (int)GameEvent.GameEventType.StartInterlude);
        // Callbacks are assigned with =, not added, so running OnEnable again replaces them
        // instead of stacking them.
        EventTriggerListener.Get(m_btnGoOn.gameObject).onClick = btnGoOnClick;
        EventTriggerListener.Get(m_btnReset.gameObject).onClick = StartBTN;
        EventTriggerListener.Get(m_btnAuto.gameObject).onClick = btnAutoClick;
        EventTriggerListener.Get(m_btnDoubleSpeed.gameObject).onClick = btnDoubleSpeedClick;
        EventTriggerListener.Get(m_btnLeave.gameObject).onClick = Quit;

        EventTriggerListener.Get(m_btnSkip.gameObject).onClick = Skip;

        // In the toggle, on means running and off means paused. AllPause opens the menu only when
        // the toggle is off. The listener is set anew on each OnEnable (Quit runs it again).
        m_btnPause.onValueChanged.RemoveAllListeners();
        m_btnPause.onValueChanged.AddListener((bool isOn) =>
        {
            CsharpCallLuaMgr.instance.CallLuaFun("functionCommon.playSoundDeffect(WholeDefine.Sound.Button_Click)");
            AllPause(isOn);
        });


        //获取插画的所有animator组件
        Transform cutScreen = transform.Find("CutScreen").transform;
        Animator[] animatorList = cutScreen.GetComponentsInChildren<Animator>();
        // Hides every cut-screen illustration until something shows it again.
        foreach (Animator animator in animatorList)
        {
            animator.gameObject.SetActive(false);
        }


        m_mainBody.gameObject.SetActive(true);
        m_menu.gameObject.SetActive(false);

        // Forgets any pending interlude delay, so OnEvent starts from a clean state.
        interludeCoroutine = null;
    }


    /// <summary>
    /// Unsubscribes from both interlude events and cancels the pending delayed StartInterludeBtn,
    /// so it cannot fire after the overlay is disabled.
    /// </summary>
    public void OnDisable()
    {
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, (int)GameEvent.GameEventType.EndInterlude);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, (int)GameEvent.GameEventType.StartInterlude);
        if (interludeCoroutine != null)
            StopCoroutine(interludeCoroutine);
        interludeCoroutine = null;
    }

    /// <summary>
    /// 是否将按钮置灰
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="btn"></param>
    private void SetButtonGray(bool condition, Button btn)
    {
        // Allocates a new material on each call. _isGrey is set to 0 when condition is true and to
        // 1 otherwise, so a true condition keeps the button in normal colour.
        var shader = AssetManager.FindShader("UI/ImageGreyShader");
        var mutableImage = new Material(shader);
        mutableImage.SetInt("_isGrey", (condition ? 0 : 1));
        btn.image.material = mutableImage;
    }

    private void StartBTN(GameObject go)
    {
        // Resumes the fight and closes the menu first, then asks the scene manager to restart.
        btnGoOnClick(null);
        CSingletonMonoBehaviour<AudioMgr>.Instance.PlayAudio("sounds_ui_click.mp3", "UISFX");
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
    /// 是否显示进度条
    /// </summary>
    /// <param name="show"></param>
    public void ShowProgress(bool show)
    {
        // GameObject.Find searches the whole scene by name. These objects only have their Image or
        // Text enabled flag toggled and stay active, so they can still be found when hidden.
        GameObject.Find("positionIcon").GetComponent<Image>().enabled = show;
        GameObject.Find("positionBg").GetComponent<Image>().enabled = show;
        GameObject.Find("labProgress").GetComponent<Text>().enabled = show;

        // When the progress bar is hidden, the timer, its frame and its icon move further left
        // (-970 instead of -807.019 for the label) to fill the gap.
        m_timer.transform.localPosition = new Vector3(show == false ? -970f : -807.019f, 313.6f, 0);
        GameObject.Find("Timer").transform.localPosition = new Vector3(show == false ? -1131.39f : -957.1f, show == false ? 318.59f : 315, 0);
        GameObject.Find("TimerIcon").transform.localPosition = new Vector3(show == false ? -1064 : -888, 312.25f, 0);
    }

    public void ShowSkip(bool show)
    {
        // Skip and pause are mutually exclusive: showing one hides the other.
        m_btnSkip.gameObject.SetActive(show);
        m_btnPause.gameObject.SetActive(!show);
    }

    /// <summary>
    /// 是否显示自定义转场动画
    /// </summary>
    /// <param name="show"></param>
    public void ShowLoading(bool show)
    {
        //此处自定义转场动画
        if (show)
        {
            m_blackAnimator.gameObject.SetActive(true);
        }
        else
        {
            // Hiding plays the fade trigger first and deactivates the fade object only 1.5 seconds
            // later, so the animation has time to finish.
            m_blackAnimator.SetTrigger("fadeIn 0");
            //延迟显示
            StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() =>
            {
                m_blackAnimator.gameObject.SetActive(false);
            }, 1.5f));
        }
    }
    /// <summary>
    /// Precondition: list must not hold more actors than the grids found in OnEnable, since
    /// m_characterGridList[i] is indexed for every actor. An empty list only clears buttonDick and
    /// leaves the grids untouched.
    /// </summary>
    public void InitBtn(List<ActorBase> list)
    {
        buttonDick.Clear();
        if (list.Count <= 0)
        {
            return;
        }
        // Surplus grids are hidden and dropped from the list, so the layout and per-frame polling
        // cover only bound grids.
        while (m_characterGridList.Count > list.Count)
        {
            m_characterGridList[m_characterGridList.Count - 1].gameObject.SetActive(false);
            m_characterGridList.RemoveAt(m_characterGridList.Count - 1);
        }

        for (int i = 0; i < list.Count; i++)
        {
            list[i].BindCharacterGrid(m_characterGridList[i]);
            m_characterGridList[i].gameObject.SetActive(true);
        }
        float gridWidth = 155f;
        float originPostation = 16.5f;
        float allWidth = 0f;
        float leftWidth = 0f;
        float poX = 0.0f;
        float poY = 0.0f;
        for (int i = 0; i < m_characterGridList.Count; i++)
        {
            poX = 0.0f;
            poY = 0.0f;
            float rightWidth = 5.6f;//右侧
            float pWidth = gridWidth;
            float width;
            // Index 0 sits at the centre. Odd indices step left (leftWidth counts them) and even
            // ones step right (allWidth counts them). For 5 grids, width comes out as 0, -1, 1,
            // -2, 2.
            if (i == 0)
                width = 0;
            else if ((int)((i + 1) / 2f) == (i + 1) / 2f)
                width = -(leftWidth = (leftWidth + 1));
            else
            {
                width = allWidth + 1;
                allWidth = width;
            }
            // Each slot is 155 units wide, offset by 5.6. For example, i = 1 gives 5.6 + 155 × -1
            // = -149.4.
            poX = rightWidth + pWidth * width;

            poY = -284.6f;
            m_characterGridList[i].transform.localPosition = new Vector2(poX, poY);

            // Debug error的方式进行输出
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("Character Grid Index  " + m_characterGridList[i].transform.name + " , NOW POSITION : " + m_characterGridList[i].transform.localPosition);
            }

        }
        if (m_characterGridList.Count > 1)
        {
            // Recentres the row when the left and right counts differ. For 2 grids, allWidth = 0
            // and leftWidth = 1, so moveX = -155 and each grid shifts +77.5, ending at -71.9 and
            // 83.1. For 3 grids, moveX is 0.
            float moveX = allWidth * gridWidth - leftWidth * gridWidth;
            for (int i = 0; i < m_characterGridList.Count; i++)
            {
                m_characterGridList[i].transform.localPosition += new Vector3(-moveX / 2, 0);
            }
        }

        for (int i = 0; i < m_characterGridList.Count; i++)
        {
            // Records the final, centred position as each grid's origin, after both layout passes.
            m_characterGridList[i].SetOriginPos(m_characterGridList[i].transform.localPosition);
        }

        SetButtonGray(FightSceneManager.GetInstance().isCanDoubleSpeed, m_btnDoubleSpeed);
        SetButtonGray(FightSceneManager.GetInstance().isCanAutoFight, m_btnAuto);

        UserDefault userInfoData = UserDefault.getInstance();
        bool isDoubleSpeed = userInfoData.getBoolForKey("playSpeed");
        var btn_down_back_sp = CSingletonMonoBehaviour<TextureManage>.Instance.LoadSprite("fight_btn_auto_d");
        var btn_up_back_sp = CSingletonMonoBehaviour<TextureManage>.Instance.LoadSprite("fight_btn_auto_u");
        (m_btnDoubleSpeed.targetGraphic as Image).sprite = (!isDoubleSpeed || !FightManager.GetInstance().FightSceneMgr.isCanDoubleSpeed) ? btn_down_back_sp : btn_up_back_sp;

        // PlayerPrefs.GetInt returns 0 for a missing key, so auto mode is switched on only when
        // TEMP_AUTO_SET was explicitly stored as 1.
        if (PlayerPrefs.GetInt("TEMP_AUTO_SET") == 1)
        {
            btnAutoClick(null);
        }
    }

    public void ShowWin(bool show, string text = "赢了,你是最棒的!")
    {
        // Posts the text with the system-tip prefix, then hides the hero grids and the main body.
        PushOneMessage("系统提示:" + text);
        LoseHideHeroitem();
    }
    //游戏结束右下角英雄头像自动隐藏
    public void LoseHideHeroitem()
    {

        // Grids are only deactivated and stay in the list, so GridResetValue and the polling in
        // Update still reach them.
        for (int i = 0; i < m_characterGridList.Count; i++)
        {
            m_characterGridList[i].gameObject.SetActive(false);
        }
        m_mainBody.gameObject.SetActive(false);

    }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (IsOnBtn)
            {
                // Touch input uses the first finger's id. Otherwise -1 is passed, which is the
                // EventSystem's left-mouse pointer id.
                if (!EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
                {
                    IsOnBtn = false;
                }
            }
            else
            {

                int layer;
                if (_selectelayer == SelectLayer.ground)
                {
                    // A bit mask, not a layer index: 1 << 9 = 512 restricts the ray to layer 9
                    // only.
                    layer = 1 << 9;

                }
                else
                {
                    layer = 1 << 8;//选择角色
                }
                RaycastHit hit = new RaycastHit();
                // The ray is cast up to 100 units. A hit overwrites the shared point and transform
                // on every frame the button stays held.
                if (Physics.Raycast(ray, out hit, 100f, layer))
                {
                    Vector3 pos = hit.point;
                    squareOffSet = new Vector3(pos.x, 0, hit.point.z);
                    choseActor = hit.transform;

                    // Touching the object named like the arrow tip starts the interlude directly.
                    if (hit.transform.name == _ArrowTips.transform.name)
                    {
                        StartInterludeBtn();
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) && UsingSkill)
        {
            squareOffSet = Vector3.zero;
            choseActor = null;
            UsingSkill = false;
        }
        // For example, a fight time of 65.7 is truncated to 65, and the label changes only when
        // that integer changes.
        if (m_countTime != (int)FightManager.GetInstance().FightSceneMgr.GetFightTime())
        {
            m_countTime = (int)FightManager.GetInstance().FightSceneMgr.GetFightTime();
            m_timer.text = MyTimeTool.SecondToMinuteString(m_countTime);
        }

        // Polls each grid on every fifth frame only, not every frame.
        if (Time.frameCount % 5 == 0)
        {
            foreach (CharacterGrid CharacterGrid in m_characterGridList)
            {
                CharacterGrid.isBigOneAvaliable();
            }


        }
    }
    public void PushOneMessage(string msg)
    {
    }

    /// <summary>
    /// EndInterlude restarts a one-second delay before the interlude can start again. Any pending
    /// delay is stopped first, so two delays never run at once. StartInterlude hides the arrow tip.
    /// </summary>
    public void OnEvent(GameEvent e)
    {
        switch (e.GetEventType())
        {
            case (int)GameEvent.GameEventType.EndInterlude:
                if (interludeCoroutine != null)
                {
                    StopCoroutine(interludeCoroutine);
                    interludeCoroutine = null;
                }
                interludeCoroutine = StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() =>
                {
                    StartInterludeBtn();
                    interludeCoroutine = null;
                }, 1.0f));
                break;
            case (int)GameEvent.GameEventType.StartInterlude:
                HideInterludeBtn();
                break;
        }
    }

    public static void PressCancel()
    {
        UsingSkill = false;
    }

    Coroutine interludeCoroutine;

    void StartInterludeBtn()
    {
        FightManager.GetInstance().FightSceneMgr.StartInterlude();
    }

    public void HideInterludeBtn()
    {
        // Finds the arrow tip again if OnEnable has not filled the field yet.
        if (_ArrowTips == null)
        {
            _ArrowTips = FightSceneManager.GetInstance().m_fightBack.transform.Find("ArrowTip").gameObject;
        }
        _ArrowTips.gameObject.SetActive(false);
    }

    private void btnGoOnClick(GameObject go)
    {
        // Resumes directly. Setting isOn afterwards fires onValueChanged only if the toggle was
        // off, which resumes a second time and plays the Lua click sound.
        AllPause(true);
        CSingletonMonoBehaviour<AudioMgr>.Instance.PlayAudio("sounds_ui_click.mp3", "UISFX");
        m_btnPause.isOn = true;
    }

    /// <summary>
    /// A false value (toggle off) pauses the fight and opens the menu. A true value resumes and
    /// closes it.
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



    public void btnAutoClick(GameObject go)
    {
        CsharpCallLuaMgr.instance.CallLuaFun("functionCommon.playSoundDeffect(WholeDefine.Sound.Button_Click)");
        // In PVP, SetIsAuto is not called: a tip is shown and the sprite is treated as auto.
        bool isAutoFight = true;
        if (FightManager.GetInstance().FightSceneMgr.GetFightType() != FightController.FightType.PVP)
        {
            isAutoFight = FightSceneManager.GetInstance().SetIsAuto();
        }
        else
        {
            CsharpCallLuaMgr.instance.CallLuaFun("FloatingTextController.pushCell(i18n(\"tip_autoFight_only\"))");
        }
        // When auto fight is disabled, a tip is shown and the method returns before the sprite
        // swap.
        if (!FightManager.GetInstance().FightSceneMgr.isCanAutoFight)
        {
            CsharpCallLuaMgr.instance.CallLuaFun("FloatingTextController.pushCell(i18n(\"tip_autoFight_disabled\"))");
            return;
        }


        var btn_down_back_sp = CSingletonMonoBehaviour<TextureManage>.Instance.LoadSprite("fight_btn_manual_d");
        var btn_up_back_sp = CSingletonMonoBehaviour<TextureManage>.Instance.LoadSprite("fight_btn_manual_u");
        (m_btnAuto.targetGraphic as Image).sprite = isAutoFight ? btn_down_back_sp : btn_up_back_sp;
    }

    private void btnDoubleSpeedClickImg(bool new_isDoubleSpeed, bool old_isDoubleSpeed)
    {
        var btn_down_back_sp = CSingletonMonoBehaviour<TextureManage>.Instance.LoadSprite("fight_btn_auto_u");
        var btn_up_back_sp = CSingletonMonoBehaviour<TextureManage>.Instance.LoadSprite("fight_btn_auto_d");
        (m_btnDoubleSpeed.targetGraphic as Image).sprite = new_isDoubleSpeed ? btn_down_back_sp : btn_up_back_sp;
    }

    /// <summary>
    /// Reads the saved playSpeed flag, flips it, updates the button image and hands the new state
    /// to DoubleSpeed. This method does not write the key itself.
    /// </summary>
    private void btnDoubleSpeedClick(GameObject go)
    {
        FightSceneManager fsm = FightSceneManager.GetInstance();
        CsharpCallLuaMgr.instance.CallLuaFun("functionCommon.playSoundDeffect(WholeDefine.Sound.Button_Click)");
        if (!fsm.isCanDoubleSpeed)
        {
            CsharpCallLuaMgr.instance.CallLuaFun("FloatingTextController.pushCell(i18n(\"tip_3xSpeed_disabled\"))");
            return;
        }
        UserDefault userInfoData = UserDefault.getInstance();
        bool isDoubleSpeed = userInfoData.getBoolForKey("playSpeed");

        bool newState = isDoubleSpeed ? false : true;
        this.btnDoubleSpeedClickImg(newState, isDoubleSpeed);
        fsm.DoubleSpeed(newState);
    }

    void AllPauseBut(ActorBase ac)
    {
        // Pauses the fight through SetSkillPause with the given actor passed along.
        FightManager.GetInstance().FightSceneMgr.SetSkillPause(true, ac);
    }

    /// <summary>
    /// 用以显示波数进度
    /// </summary>
    /// <param name="progress"></param>
    /// <param name="total"></param>
    public void UpdateFightProgress(int progress, int total)
    {
        // progress is zero-based: (0, 3) displays "1/3".
        m_progress.text = (progress + 1) + "/" + total;
    }

    public void GridResetValue()
    {
        foreach (CharacterGrid CharacterGrid in m_characterGridList)
        {
            CharacterGrid.ResetValue();
        }
    }
    //单防没结束点击回到上一界面，需跳过
    public void Skip(GameObject go)
    {
        FightSceneManager.GetInstance().SkipFight();
    }
    /// <summary>
    /// A null go means a call from code, which skips the click sound.
    /// </summary>
    public void Quit(GameObject go)
    {

        if (go != null)
        {
            CsharpCallLuaMgr.instance.CallLuaFun("functionCommon.playSoundDeffect(WholeDefine.Sound.Button_Click)");
        }
        // Resumes before stopping, then re-runs OnEnable to reset the overlay, and HideSelf hides
        // the main body it just re-showed.
        FightManager.GetInstance().FightSceneMgr.ResumeFight();
        FightManager.GetInstance().FightSceneMgr.StopFight();
        OnEnable();
        //清空视频战斗播放管理器
        FightVideoPlayManager.GetInstance().Clear();
        HideSelf();
        ResourcePoolManager.GetInstance().SetIsClearTime(true);
        // Sets global time scale back to 1 so the next scene runs at normal speed, whatever the
        // fight left it at.
        Time.timeScale = 1;


        // fightquit dlog的埋点
        CsharpCallLuaMgr.instance.CallLuaFun("EventRecordManager.GetInstance():CSRecordDLogCostumEvent(" + "WholeDefine.DlogUrlType.About2QuitHeroFight" + ", " + FightSceneManager.GetInstance().LevelID + "," + "\"" + 1 + "\"" + "," + "\"" + "\"" + ")");
        // quitfight dlog的埋点
        CsharpCallLuaMgr.instance.CallLuaFun("gModuleMgr.sharedMgr(\"SceneManager\"):gotoScene(\"MainCityCD\",true,true,{otherParam = {callback = function()EventRecordManager.GetInstance():CSRecordDLogCostumEvent(" + "WholeDefine.DlogUrlType.QuitedHeroFight" + ","
          + FightSceneManager.GetInstance().LevelID + "," + "\"" + "\"" + "," + "\"" + "\"" + ") end }})");
        // After the main city, PvP returns to the arena. PvE returns to the chapter map, except
        // for monster video fights, which push nothing further.
        if (CSharpUtils.GetSceneTypeIndex() == SceneType.PvP)
        {
            CsharpCallLuaMgr.instance.CallLuaFun("gModuleMgr.sharedMgr(\"PVEMgr\"):SetLastBattleType(\"pvp\")");
            CsharpCallLuaMgr.instance.CallLuaFun("NavigationController.pushLayer(include(\"ArenaControllerCD\").new())");
        }
        else if (CSharpUtils.GetSceneTypeIndex() == SceneType.PvE && !(FightManager.GetInstance().FightSceneMgr.FightController is MapMonsterVideoFightController))
        {
            CsharpCallLuaMgr.instance.CallLuaFun("gModuleMgr.sharedMgr(\"PVEMgr\"):SetLastBattleType(\"pve\")");
            CsharpCallLuaMgr.instance.CallLuaFun(" NavigationController.pushLayer(include(\"InstanceMapViewController\").new({ defaultChapterID = gModuleMgr.sharedMgr(\"PVEMgr\"):GetChapterIDNemo() }), true)");
        }
    }
}
