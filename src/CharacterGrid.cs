/*
 * Drives one hero portrait in the fight UI: HP and MP bars, a trailing damage bar, HP colour, a
 * grey icon on death and the big-skill button. Awake finds the child widgets by path and must run
 * before BindActor attaches the actor and press handler. Callers only set targets through
 * ChangeHPValue and ChangeMPValue, and Update eases the sliders toward them each frame;
 * isBigOneAvaliable is polled to toggle the ready indicator, button and lift tween.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using System.Collections.Generic;

public class CharacterGrid : MonoBehaviour
{
    private Slider m_hpSlider;
    private Slider m_mpSlider;
    private Image m_hpSliderBehind;
    private Image m_heroIcon;

    private Image m_bigOneAvaliable;

    private Renderer m_particle;

    private Image m_hpImage;

    private Button m_button;

    private float m_hpvalue = 1f;
    private float m_mpvalue = 0f;

    /// <summary>
    /// HP above 0.55 shows green, above 0.20 orange, and red at or below 0.20.
    /// </summary>
    private static float FIRST_CHANGE_COLOUR_LEVEL = 0.55f;
    private static float SECOND_CHANGE_COLOUR_LEVEL = 0.20f;

    private static Color SLIDER_GREEN = new Color(0.42745098039f, 1f, 0.5254902f);
    private static Color SLIDER_ORANGE = new Color(1f, 0.7137255f, 0.0431372549f);
    private static Color SLIDER_RED = new Color(0.84705883f, 0.0431372549f, 0.0431372549f);

    /// <summary>
    /// Largest HP step per frame; MP uses a third of it to rise and five times it to fall.
    /// </summary>
    private float m_valueChangeSpeed = 0.03f;

    private ActorBase m_actor;

    private bool m_isAvalible = false;
    /// <summary>
    /// Return targets for the lift tween; m_originPos stays zero until SetOriginPos is called, and
    /// m_originScale is captured in BindActor.
    /// </summary>
    private Vector3 m_originPos;
    private Vector3 m_originScale;

    private List<Tweener> tweensList = new List<Tweener>();

    /// <summary>
    /// 绑定角色
    /// </summary>
    /// <param name="actor"></param>
    public void BindActor(ActorBase actor)
    {
        m_actor = actor;
        // Bound to onDown, so the skill fires on press rather than release.
        EventTriggerListener.Get(m_button.gameObject).onDown = clickBtn;
        string path = (m_actor.GetConfigData() as HeroConfigData).GetHeadIcon();
        m_heroIcon.sprite = CSingletonMonoBehaviour<TextureManage>.Instance.LoadSprite(path);
        
        m_originScale = transform.localScale;
    }
    /// <summary>
    /// 设置原始位置
    /// </summary>
    /// <param name="pos">本地坐标</param>
    public void SetOriginPos(Vector3 pos)
    {
        m_originPos = pos;
    }

    public void Awake()
    {
        m_heroIcon = transform.Find("Head/Image").GetComponent<Image>();
        m_hpSlider = transform.Find("Slider/hpSlider").GetComponent<Slider>();
        m_mpSlider = transform.Find("Slider/angerSlider").GetComponent<Slider>();
        m_bigOneAvaliable = transform.Find("Sprite/BigOneAvaliable").GetComponent<Image>();
        m_hpImage = m_hpSlider.transform.Find("HP").GetComponent<Image>();
        m_particle = m_bigOneAvaliable.transform.Find("fx_UI_dazhao_zhunbeiok/lizi/glow").GetComponent<Renderer>();
        m_hpSliderBehind = transform.Find("Slider/hpSlider/HPBehind").GetComponent<Image>();
        m_button = transform.Find("Sprite/button").GetComponent<Button>();
    }


    public void OnEnable()
    {

        // Each enable restores full HP, empty MP, green colour and the default icon material,
        // clearing any grey set by ActorDead.
        ResetValue();
    }
   
    public void ResetValue()
    {
        m_heroIcon.material = null;
        m_hpvalue = 1;
        m_mpvalue = 0;
        m_hpSlider.value = 1f;
        m_mpSlider.value = 0f;
        ChangeHpColor(SLIDER_GREEN);
    }

    public void Start()
    {

    }

    public void Update()
    {
        if ( m_hpSlider.value < m_hpvalue)
        {
            // Moves by at most 0.03 per frame, or snaps when closer: going from 1.0 to a target of
            // 0.4 takes twenty frames.
            m_hpSlider.value += (m_hpvalue - m_hpSlider.value > m_valueChangeSpeed) ? m_valueChangeSpeed : (m_hpvalue - m_hpSlider.value);
        }
        else if ( m_hpSlider.value > m_hpvalue)
        {
            m_hpSlider.value -= (m_hpSlider.value - m_hpvalue > m_valueChangeSpeed) ? m_valueChangeSpeed : (m_hpSlider.value - m_hpvalue);
        }

        if (m_mpSlider.value < m_mpvalue)
        {
            m_mpSlider.value += (m_mpvalue - m_mpSlider.value > m_valueChangeSpeed) ? m_valueChangeSpeed / 3f : (m_mpvalue - m_mpSlider.value);

        }
        else if (m_mpSlider.value > m_mpvalue)
        {
            m_mpSlider.value -= (m_mpSlider.value - m_mpvalue > m_valueChangeSpeed) ? m_valueChangeSpeed * 5f : (m_mpSlider.value - m_mpvalue);
        }
        if ( m_hpSliderBehind.fillAmount>m_hpvalue)
        {
            // The trailing bar shrinks by 0.03 × max(gap, 0.1) / 0.8 per frame, gap being its
            // distance above the HP slider: a 0.4 gap drops 0.015, a gap of 0.1 or less drops
            // 0.00375, so large hits drain faster.
            m_hpSliderBehind.fillAmount -= m_valueChangeSpeed/(8.0f/(((Mathf.Max(Mathf.Abs(m_hpSliderBehind.fillAmount - m_hpSlider.value),0.1f))/0.1f)));
        }
        else
        {
            // Once not above the target it follows the slider value directly, as during healing.
            m_hpSliderBehind.fillAmount = m_hpSlider.value;
        }
        if (m_hpSlider.value > FIRST_CHANGE_COLOUR_LEVEL)
        {
            ChangeHpColor(SLIDER_GREEN);
        }
        else if (m_hpSlider.value > SECOND_CHANGE_COLOUR_LEVEL)
        {
            ChangeHpColor(SLIDER_ORANGE);
        }
        else
        {
            ChangeHpColor(SLIDER_RED);
        }

    }

    private void ChangeHpColor(Color changeColor)
    {
        // Assigns only on change, since Update calls this every frame.
        if (!m_hpImage.color.Equals(changeColor))
        {
            m_hpImage.color = changeColor;
        }
    }

    public void ReserInfo(ActorBase actor)
    {

    }

    /// <summary>
    /// 血量改变
    /// </summary>
    /// <param name="val">改变值</param>
    public void ChangeHPValue(float val)
    {

        m_hpvalue = val;
    }

    public void ActorDead()
    {
        {
            Shader shader = AssetManager.FindShader("UI/ImageGreyShader");
            Material material = new Material(shader);
            material.SetInt("_isGrey", 1);
            m_heroIcon.material = material;
        }
    }

    public void ChangeMPValue(float val)
    {
        m_mpvalue = val;
    }

    public void isBigOneAvaliable()
    {
        if (m_actor == null)
        {
            return;
        }
        bool isAvaliable = (m_actor.CanUseBigSkill() && FightSceneManager.GetInstance().CurFightState() == FightSceneManager.FightState.Doing);

        // The first readiness outside an open battle sets the shared m_sendGuide flag and calls
        // CallPVE(1); BasePveFightController reads the same flag.
        if (isAvaliable && !FightSceneManager.GetInstance().m_isOpenBattle&&!FightSceneManager.GetInstance().m_sendGuide)
        {
            FightSceneManager.GetInstance().m_sendGuide = true;
            CsharpCallLuaMgr.instance.CallPVE(1);
        }

        // Indicator and particle alpha change only on a state flip, while interactable is set on
        // every poll.
        if (isAvaliable != m_bigOneAvaliable.enabled)
        {
            m_bigOneAvaliable.enabled = isAvaliable;
            m_particle.material.SetColor("_Color", new Color(0.39215687f, 0f, 0.6392157f, isAvaliable ? 1 : 0));
        }
        m_button.interactable = isAvaliable;

        if (m_isAvalible != isAvaliable)
        {
            m_isAvalible = isAvaliable;
            ChangeIconScale(m_isAvalible);
        }
    }

    private void ChangeIconScale(bool isChangeTo)
    {
        float changeTime = 0.25f;
        // Killing running tweens first stops an unfinished lift and a new return from pulling
        // against each other.
        foreach (Tweener tween in tweensList)
        {
            tween.Kill();
        }
        tweensList.Clear();
        Tweener scale = transform.DOScale(isChangeTo ? new Vector3(1.05f, 1.05f, 1.00f) : m_originScale, changeTime);
        {
            // Ready lifts the portrait 10 units from where it is now and scales to 1.05; not ready
            // returns to the stored origin and scale, both over 0.25 seconds.
            Tweener positionTween = transform.DOLocalMove(isChangeTo ? transform.localPosition + new Vector3(0,10) : m_originPos,changeTime);
            scale.SetEase(Ease.Linear);
            positionTween.SetEase(Ease.Linear);
            tweensList.Add(scale);
            tweensList.Add(positionTween);
        }
    }

    private Vector3 velocity = Vector3.zero;

    private void clickBtn(GameObject go)
    {
        // Presses are refused during a skill pause, for auto-controlled actors, when not ready,
        // outside PVE or with no nearest enemy; they then only play the click sound through Lua.
        if (FightManager.GetInstance().FightSceneMgr.isSkillPause || m_actor.GetIsAuto() || !m_isAvalible || FightManager.GetInstance().FightSceneMgr.GetFightType() != FightController.FightType.PVE || m_actor.GetNeareastEnemy() == null)
        {
            CsharpCallLuaMgr.instance.CallLuaFun("functionCommon.playSoundDeffect(WholeDefine.Sound.Button_Click)");
            return;
        }
        FightSceneManager.GetInstance().ResumeFight();
        FightUI.IsOnBtn = true;
        FightManager.GetInstance().FightSceneMgr.UseBigOne(m_actor);
    }
}
