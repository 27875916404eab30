/*
 * Drives one hero portrait in the fight UI: health and anger sliders that ease toward target
 * values, a trailing health bar, a colour that follows health, a grey icon on death and a
 * highlighted, clickable big-skill button. Awake looks up the child widgets by path, so they must
 * exist before BindActor, OnEnable or Update touch them. Other code pushes targets through
 * ChangeHPValue and ChangeMPValue, and Update moves the visible bars a little each frame.
 * isBigOneAvaliable recomputes whether the big skill can be used and animates the portrait through
 * ChangeIconScale only when that changes; clickBtn fires the skill if the same conditions still
 * hold.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SLua;
using DG.Tweening;

public class CharacterGrid : MonoBehaviour
{
    /// <summary>
    /// Targets in 0..1 that the sliders chase; the visible slider values lag behind them in Update.
    /// </summary>
    float m_hpvalue = 0;
    float m_mpvalue = 0;
    /// <summary>
    /// Per-frame step for the sliders; Update derives the anger and trailing-bar rates from it.
    /// </summary>
    float m_valueChangeSpeed = 0.01f;

    ActorBase m_actor;
    Image m_heroIcon;
    Slider m_hpSlider;
    Slider m_mpSlider;
    Image m_bigOneAvaliable;
    Image m_hpSliderBehind;
    Renderer m_particle;

    Image m_hpImage;

    Button m_button;

    /// <summary>
    /// Last availability seen by isBigOneAvaliable, so the scale tween starts only when it flips.
    /// </summary>
    bool m_isAvalible;

    Vector3 m_originScale;
    /// <summary>
    /// Rest position set through SetOriginPos; ChangeIconScale returns here when the skill becomes
    /// unavailable.
    /// </summary>
    Vector3 m_originPos;

    /// <summary>
    /// Tweens currently moving the portrait; they are killed before new ones start so two never
    /// fight over the transform.
    /// </summary>
    List<Tweener> tweensList = new List<Tweener>();

    /// <summary>
    /// Health above 0.55 shows green, above 0.2 orange, anything lower red.
    /// </summary>
    static readonly float FIRST_CHANGE_COLOUR_LEVEL = 0.55f;
    static readonly float SECOND_CHANGE_COLOUR_LEVEL = 0.2f;

    static readonly Color SLIDER_GREEN = new Color(109.0f / 255.0f, 1.0f, 134 / 255.0f);
    static readonly Color SLIDER_ORANGE = new Color(1.0f, 182f / 255.0f, 11f / 255.0f);
    static readonly Color SLIDER_RED = new Color(216f / 255.0f, 11.0f / 255.0f, 11.0f / 255.0f);

    /// <summary>
    /// Needs Awake to have run, since it uses the button and icon found there. Registers clickBtn
    /// on pointer down rather than on click, and records the current scale as the rest scale for
    /// ChangeIconScale.
    /// </summary>
    public void BindActor(ActorBase actor)
    {
        m_actor = actor;
        EventTriggerListener.Get(m_button.gameObject).onDown = clickBtn;
        var headIcon = (m_actor.GetConfigData() as HeroConfigData).GetHeadIcon();
        m_heroIcon.sprite = TextureManage.Instance.LoadSprite(headIcon);
        m_originScale = transform.localScale;
    }

    public void SetOriginPos(Vector3 pos)
    {
        m_originPos = pos;
    }

    public void Awake()
    {
        this.m_heroIcon = transform.Find("Head/Image").GetComponent<Image>();
        this.m_hpSlider = transform.Find("Slider/hpSlider").GetComponent<Slider>();
        this.m_mpSlider = transform.Find("Slider/angerSlider").GetComponent<Slider>();
        this.m_bigOneAvaliable = transform.Find("Sprite/BigOneAvaliable").GetComponent<Image>();
        m_hpImage = m_hpSlider.transform.Find("HP").GetComponent<Image>();
        m_particle = m_bigOneAvaliable.transform.Find("fx_UI_dazhao_zhunbeiok/lizi/glow").GetComponent<Renderer>();
        m_hpSliderBehind = transform.Find("Slider/hpSlider/HPBehind").GetComponent<Image>();
        m_button = transform.Find("Sprite/button").GetComponent<Button>();
    }

    public void OnEnable()
    {
        this.ResetValue();
    }

    /// <summary>
    /// Puts the grid back to full health and empty anger at once, setting slider values directly so
    /// nothing animates.
    /// </summary>
    public void ResetValue()
    {
        // Remove grey shader material
        m_heroIcon.material = null;

        m_hpvalue = 1;
        m_mpvalue = 0;
        m_hpSlider.value = 1;
        m_mpSlider.value = 0;
        ChangeHpColor(SLIDER_GREEN);
    }

    public void Start()
    {

    }

    public void Update()
    {
        // Health moves by at most m_valueChangeSpeed per frame and snaps the final remainder, so
        // it lands exactly on the target; going from 1.0 to 0.5 takes 50 frames.
        if (m_hpSlider.value < m_hpvalue)
        {
            m_hpSlider.value += ((m_hpvalue - m_hpSlider.value) > m_valueChangeSpeed) ? m_valueChangeSpeed : (m_hpvalue - m_hpSlider.value);
        }
        else if (m_hpSlider.value > m_hpvalue)
        {
            m_hpSlider.value -= ((m_hpSlider.value - m_hpvalue) > m_valueChangeSpeed) ? m_valueChangeSpeed : (m_hpSlider.value - m_hpvalue);
        }

        if (m_mpSlider.value < m_mpvalue)
        {
            // Anger rises at a third of the base step while the gap is over 0.01, but falls five
            // times faster, 0.05 per frame.
            m_mpSlider.value += ((m_mpvalue - m_mpSlider.value) > m_valueChangeSpeed) ? m_valueChangeSpeed / 3.0f : (m_mpvalue - m_mpSlider.value);
        }
        else if (m_mpSlider.value > m_mpvalue)
        {
            m_mpSlider.value -= ((m_mpSlider.value - m_mpvalue) > m_valueChangeSpeed) ? m_valueChangeSpeed * 5.0f : (m_mpSlider.value - m_mpvalue);
        }

        // The trailing bar drains at 0.01 * max(gap, 0.1) / 0.8 per frame, gap being its distance
        // from the front slider: a gap of 0.4 drains 0.005 a frame, any gap up to 0.1 drains
        // 0.00125. When health is not below it, it jumps to the front slider instead of trailing.
        if (m_hpSliderBehind.fillAmount > m_hpvalue)
        {
            m_hpSliderBehind.fillAmount -= m_valueChangeSpeed / (8.0f / (Mathf.Max(Mathf.Abs(m_hpSliderBehind.fillAmount - m_hpSlider.value), 0.1f) / 0.1f));
        }
        else
        {
            m_hpSliderBehind.fillAmount = m_hpSlider.value;
        }

        // Picked from the displayed value, not the target, so the colour changes as the bar passes
        // each level; 0.3 shows orange.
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
        // Writes only when the colour differs, which matters since Update calls this every frame.
        if (!m_hpImage.color.Equals(changeColor))
        {
            m_hpImage.color = changeColor;
        }
    }

    public void ReserInfo(ActorBase actor)
    {

    }

    public void ChangeHPValue(float val)
    {
        this.m_hpvalue = val;
    }

    /// <summary>
    /// Builds a new grey material on each call; ResetValue undoes it by setting the icon material
    /// back to null.
    /// </summary>
    public void ActorDead()
    {
        Shader shader = AssetManager.FindShader("UI/ImageGreyShader");
        Material mat = new Material(shader);
        mat.SetInt("_isGrey", 1);
        m_heroIcon.material = mat;
    }

    public void ChangeMPValue(float val)
    {
        this.m_mpvalue = val;
    }

    /// <summary>
    /// Availability needs an actor that can use its big skill and a fight in the Doing state. The
    /// first time it is available outside an open battle, the guide call to Lua is made and
    /// m_sendGuide blocks repeats.
    /// </summary>
    public void isBigOneAvaliable()
    {
        if (m_actor == null)
        {
            return;
        }

        bool isAvaliable = (m_actor.CanUseBigSkill()) && FightSceneManager.GetInstance().CurFightState() == FightSceneManager.FightState.Doing;
        if (isAvaliable && !FightSceneManager.GetInstance().m_isOpenBattle && !FightSceneManager.GetInstance().m_sendGuide)
        {
            FightSceneManager.GetInstance().m_sendGuide = true;
            CsharpCallLuaMgr.instance.CallPVE(1);
        }

        if (isAvaliable != m_bigOneAvaliable.enabled)
        {
            m_bigOneAvaliable.enabled = isAvaliable;
            // Particle alpha follows availability, 1 when shown and 0 when hidden.
            m_particle.material.SetColor("_Color", new Color(100.0f / 255.0f, 0.0f, 163.0f / 255.0f, isAvaliable ? 1 : 0));
        }
        m_button.interactable = isAvaliable;

        if (m_isAvalible != isAvaliable)
        {
            m_isAvalible = isAvaliable;
            ChangeIconScale(m_isAvalible);
        }
    }

    /// <summary>
    /// Kills running tweens without completing them, then tweens over 0.25 s either to 1.05 scale
    /// and 10 units above the current position, or back to the stored rest scale and position.
    /// </summary>
    private void ChangeIconScale(bool isChangeTo)
    {
        float duration = 0.25f;
        foreach (Tweener tweener in tweensList)
        {
            tweener.Kill(false);
        }

        tweensList.Clear();

        Tweener scaleTweener = transform.DOScale(isChangeTo ? new Vector3(1.05f, 1.05f, 1f) : m_originScale, duration);
        Tweener moveTweener = transform.DOLocalMove(isChangeTo ? transform.localPosition + new Vector3(0, 10) : m_originPos, duration);
        scaleTweener.SetEase(Ease.Linear);
        moveTweener.SetEase(Ease.Linear);
        tweensList.Add(scaleTweener);
        tweensList.Add(moveTweener);
    }

    /// <summary>
    /// Rejects the press with only a click sound when the fight is paused for a skill, the actor is
    /// on auto, the skill is not available, the fight is not PVE, or there is no nearest enemy.
    /// Otherwise it resumes the fight before triggering the big skill.
    /// </summary>
    private void clickBtn(GameObject go)
    {
        if (FightManager.GetInstance().FightSceneMgr.isSkillPause || m_actor.GetIsAuto() || !m_isAvalible || FightManager.GetInstance().FightSceneMgr.GetFightType() != FightController.FightType.PVE || m_actor.GetNeareastEnemy() == null)
        {
            CsharpCallLuaMgr.instance.CallLuaFun("functionCommon.playSoundDeffect(WholeDefine.Sound.Button_Click)");
            return;
        }
        FightSceneManager.GetInstance().ResumeFight();
        FightUI.IsOnBtn = true;
        FightManager.GetInstance().FightSceneMgr.UseBigOne(this.m_actor);
    }
}
