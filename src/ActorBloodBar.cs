/*
 * Drives a health bar that has a trailing damage indicator and an optional shield bar. Init resets
 * both bars, picks the hero or monster sprites and hides every child image by setting its alpha to
 * 0. SetValue moves the HP or shield slider, makes all images opaque and restarts a coroutine that
 * fades them out again. Update lets sliderBehind catch up with the HP slider after a delay. Until
 * Init or a first SetValue call sets isInit, the delay and fade are skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Timers;
using System.Collections.Generic;

public class ActorBloodBar : MonoBehaviour
{
    /// <summary>
    /// 自身的血条
    /// </summary>
    public Slider slider;
    public Slider m_shieldSlider;
    public GameObject shieldSlider;
    /// <summary>
    /// 血条变化的缓冲
    /// </summary>
    public Image sliderBehind;
    /// <summary>
    /// Handle of the running fade coroutine, kept so that a new SetValue can stop the previous fade
    /// before it starts another.
    /// </summary>
    private Coroutine m_coroutine;
    public Sprite heroFront;
    public Sprite heroBack;
    public Sprite monsterFront;
    public Sprite monsterBack;
    /// <summary>
    /// Seconds left before sliderBehind starts to shrink; Update counts it down to 0, and SetValue
    /// adds 1.5 when HP drops.
    /// </summary>
    private float m_behindStartTime;
    private float m_playFrameTime;
    /// <summary>
    /// Every Image under this object, filled by Init; the fade changes their alpha.
    /// </summary>
    private List<Image> images = new List<Image>();
    private List<Image> shieldImages = new List<Image>();
    /// <summary>
    /// False until Init or SetValue runs; Update and the delay and fade logic in SetValue do
    /// nothing before then.
    /// </summary>
    private bool isInit;
    private bool m_isFormationFight;

    public ActorBloodBar()
    {
    }

    /// <summary>
    /// 初始化血条
    /// </summary>
    /// <param name="isAttacker"></param>
    public void Init(bool isAttacker, bool isFormationFight = false)
    {
        // The lists are cleared first, so calling Init again on a reused bar does not collect the
        // same images twice.
        images.Clear();
        shieldImages.Clear();
        slider.value = 1;
        sliderBehind.fillAmount = 1;
        m_isFormationFight = isFormationFight;
        if (isAttacker)
        {
            ((Image) slider.targetGraphic).sprite = heroFront;
            sliderBehind.sprite = heroBack;
        }
        else
        {
            ((Image) slider.targetGraphic).sprite = monsterFront;
            sliderBehind.sprite = monsterBack;
        }

        // All child images start fully transparent, so the bar stays hidden until the first
        // SetValue.
        foreach (Image item in transform.GetComponentsInChildren<Image>())
        {
            item.color = new Color(item.color.r, item.color.g, item.color.b, 0f);
            images.Add(item);
        }

        foreach (Image item in m_shieldSlider.transform.GetComponentsInChildren<Image>())
        {
            shieldImages.Add(item);
        }

        m_shieldSlider.value = 0f;
        // The shield bar stays hidden until SetValue is called with IsHp false and a value above
        // 0.
        shieldSlider.gameObject.SetActive(false);
        isInit = true;
    }


    public void Update()
    {
        if (isInit)
        {
            // While the delay runs, the trailing bar holds still; the countdown is clamped at 0 so
            // the next branch starts cleanly.
            if (m_behindStartTime > 0)
            {
                m_behindStartTime = m_behindStartTime - Time.deltaTime;
                if (m_behindStartTime < 0)
                {
                    m_behindStartTime = 0;
                }
            }
            else if (sliderBehind.fillAmount > slider.value)
            {
                // The step is per frame, not per second: a gap above 0.25 closes by 0.06 a frame
                // and a smaller one by 0.012. For example, with the front at 0.5 and behind at 1,
                // behind goes 0.94, 0.88 and so on until the gap is at or below 0.25, then it
                // takes the slow steps.
                sliderBehind.fillAmount = sliderBehind.fillAmount -
                                          (sliderBehind.fillAmount - slider.value > 0.25f ? 0.06f : 0.012f);
            }
            else
            {
                // Also covers a trailing value at or below the front, for example after healing,
                // by snapping it to the HP value.
                sliderBehind.fillAmount = slider.value;
            }
        }
    }

    public void SetValue(float val, bool IsHp = true)
    {
        // Input is clamped to 0..1, so 1.3 becomes 1 and -0.2 becomes 0.
        val = Mathf.Clamp01(val);
        // Once an initialized HP bar reaches 0 it is frozen: every later call returns here, shield
        // updates included.
        if (isInit && slider.value == 0f)
        {
            return;
        }

        // temp is the amount lost; a positive value means the bar dropped.
        float temp = 0f;
        if (IsHp)
        {
            temp = slider.value - val;
            slider.value = val;
        }
        else
        {
            temp = m_shieldSlider.value - val;
            m_shieldSlider.value = val;
            shieldSlider.gameObject.SetActive(m_shieldSlider.value > 0);
        }

        if (isInit)
        {
            // A new delay starts only when none is running, so repeated hits within 1.5 s do not
            // extend it.
            if (m_behindStartTime <= 0)
            {
                if (temp > 0)
                    if (IsHp)
                    {
                        m_behindStartTime = m_behindStartTime + 1.5f;
                    }
            }

            foreach (Image image in images)
            {
                image.color = new Color(image.color.r, image.color.g, image.color.b, 1f);
            }
            foreach (Image image in shieldImages)
            {
                image.color = new Color(image.color.r, image.color.g, image.color.b, 1f);
            }

            // Only one fade runs at a time; stopping the old one means every call restarts the
            // fade from full opacity.
            if (m_coroutine != null)
            {
                StopCoroutine(m_coroutine);
            }

            // Each run of the lambda lowers alpha by 0.1, so ten runs take an image from 1 to 0.
            // The last argument is 1 when the new value is 0; otherwise it is 2 in a formation
            // fight and 4 elsewhere.
            m_coroutine = StartCoroutine(
                MyTimeTool.GetInstance().LoopToExecute(() =>
                {
                    for (int i = 0; i < images.Count; i++)
                    {
                        if (images[i] != null)
                            images[i].color = new Color(images[i].color.r, images[i].color.g, images[i].color.b,
                                images[i].color.a - 0.1f);
                    }
                    for (int i = 0; i < shieldImages.Count; i++)
                    {
                        if (shieldImages[i] != null)
                            shieldImages[i].color = new Color(shieldImages[i].color.r, shieldImages[i].color.g, shieldImages[i].color.b,
                                shieldImages[i].color.a - 0.1f);
                    }
                }, 20, 0.05f, null, val != 0f ? m_isFormationFight ? 2f : 4f : 1f));
        }

        // Set here as well, so a bar used before Init becomes active after its first SetValue.
        isInit = true;
    }

    /// <summary>
    /// Applies one fade step, the same as the coroutine body: alpha minus 0.1 on each non-null
    /// image in both lists.
    /// </summary>
    private void Reapet()
    {
        for (int i = 0; i < images.Count; i++)
        {
            if (images[i] != null)
                images[i].color = new Color(images[i].color.r, images[i].color.g, images[i].color.b,
                    images[i].color.a - 0.1f);
        }
        for (int i = 0; i < shieldImages.Count; i++)
        {
            if (shieldImages[i] != null)
                shieldImages[i].color = new Color(shieldImages[i].color.r, shieldImages[i].color.g, shieldImages[i].color.b,
                    shieldImages[i].color.a - 0.1f);
        }
    }
}
