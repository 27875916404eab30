/*
 * Drives a health bar that has a lagging backing fill and a separate shield slider. Init fills
 * both bars, picks sprites by side, zeroes and hides the shield, and makes every Image under the
 * bar transparent. The first SetValue only stores the value and sets isInit. Each later call makes
 * the images opaque, restarts a fade coroutine and, when health falls, starts a delay. Update
 * counts that delay down, then moves the backing fill toward the health value, so damage shows as
 * a trailing strip.
 */
using UnityEngine;
using UnityEngine.UI;

public class TempBloodBar : MonoBehaviour {
    public Slider slider;
    public Slider m_shieldSlider;
    public GameObject shieldSlider;
    public Image sliderBehind;
    /// <summary>
    /// Holds the running fade so the next SetValue can stop it; only one fade is kept running.
    /// </summary>
    private Coroutine m_coroutine;

    //白条开始时间
    private float m_behindStartTime;
    //播放帧动画时间
    private float m_playFrameTime;
    private bool isInit;

    public Sprite heroFront;
    public Sprite heroBack;
    public Sprite monsterFront;
    public Sprite monsterBack;

	/// <summary>
	/// Both fills start at 1, so the backing strip has nothing to trail. Alpha 0 hides the bar
	/// until a SetValue made after isInit is set raises it again.
	/// </summary>
	public void Init(bool isAttacker) {
		slider.value = 1;
        sliderBehind.fillAmount = 1;
        if (isAttacker) {
            (slider.targetGraphic as Image).sprite = heroFront;
            sliderBehind.sprite = heroBack;
        } else {
            (slider.targetGraphic as Image).sprite = monsterFront;
            sliderBehind.sprite = monsterBack;
        }

        var alpha = GetComponentsInChildren<Image>();
        foreach (var image in alpha) {
            image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
        }
        m_shieldSlider.value = 0;
        // shieldSlider is already a GameObject. SetValue shows it again only while the shield
        // value is above 0.
        shieldSlider.gameObject.SetActive(false);
    }

    public void Update() {
        if (isInit) {
            // The delay runs first. Clamping it at 0 keeps SetValue's check of <= 0 true, so the
            // += there acts as a fresh assignment.
            if (m_behindStartTime > 0) {
                m_behindStartTime -= Time.deltaTime;
                if (m_behindStartTime < 0) {
                    m_behindStartTime = 0;
                }
            } else if (sliderBehind.fillAmount > slider.value) {
                // Large gaps close fast and small ones slowly. With backing 1.0 and health 0.5 the
                // gap is 0.5, so it drops 0.06 per frame until the gap is 0.25 or less, then 0.012
                // per frame. Steps are per frame, not scaled by deltaTime.
                sliderBehind.fillAmount -= (sliderBehind.fillAmount - slider.value) > 0.25f ? 0.06f : 0.012f;
            } else {
                // Covers a heal and a last step that overshoots, such as a gap of 0.005 minus
                // 0.012, by snapping the backing fill to the health value.
                sliderBehind.fillAmount = slider.value;
            }
        }
    }

	/// <summary>
	/// 设置血条值
	/// </summary>
	/// <param name="val">Value.</param>
	/// <param name="IsHp">True-血量,False-护盾数值</param>
	public void SetValue(float val, bool IsHp = true) {
		// Once initialised, a health bar at 0 ignores every further call, shield values included.
		if (isInit && slider.value == 0) {
			return;
		}
		float hpChange;

		if (IsHp) {
			// hpChange is old minus new, so it is positive when the value falls.
			hpChange = slider.value - val;
			slider.value = val;
		} else {
			hpChange = m_shieldSlider.value - val;
			m_shieldSlider.value = val;
			shieldSlider.gameObject.SetActive(m_shieldSlider.value > 0);
		}

		if (isInit) {
			// A delay starts only for a falling health value, and only when none is pending.
			if (m_behindStartTime <= 0 && hpChange > 0) {
				if (IsHp) {
					// The delay is GetTargetPoundTime(2) plus 0.25 seconds, and only a falling
					// health value starts it.
					m_behindStartTime += MyTimeTool.GetInstance().GetTargetPoundTime(2) + 0.25f;
				}
			}

			var alpha = GetComponentsInChildren<Image>();
			foreach (var image in alpha) {
				image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
			}
            var alpha2 = m_shieldSlider.transform.GetComponentsInChildren<Image>();
            foreach (var image in alpha2) {
                image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
            }

            // Stopping the old fade keeps two coroutines from lowering alpha at once after quick
            // repeated changes.
            if (m_coroutine != null) {
                StopCoroutine(m_coroutine);
            }

            //开始循环
            m_coroutine = StartCoroutine(MyTimeTool.GetInstance().LoopToExecute(() => {
                // Each run lowers the alpha of direct children's Images by 0.1, so ten runs take
                // one from 1 to 0. The last argument is GetTargetPoundTime(2) for a nonzero value,
                // or 1 when the value is 0.
                for (var i = 0; i < transform.childCount; i++) {
                    if (transform.GetChild(i).GetComponent<Image>() != null) {
                        transform.GetChild(i).GetComponent<Image>().color =
                            new Color(
                                transform.GetChild(i).GetComponent<Image>().color.r,
                                transform.GetChild(i).GetComponent<Image>().color.g,
                                transform.GetChild(i).GetComponent<Image>().color.b,
                                transform.GetChild(i).GetComponent<Image>().color.a - 0.1f
                            );
                    }
                }
                
                for(var i = 0;i < m_shieldSlider.transform.childCount; ++i) {
                    if (m_shieldSlider.transform.GetChild(i).GetComponent<Image>() != null) {
                        m_shieldSlider.transform.GetChild(i).GetComponent<Image>().color =
                            new Color(
                                m_shieldSlider.transform.GetChild(i).GetComponent<Image>().color.r,
                                m_shieldSlider.transform.GetChild(i).GetComponent<Image>().color.g,
                                m_shieldSlider.transform.GetChild(i).GetComponent<Image>().color.b,
                                m_shieldSlider.transform.GetChild(i).GetComponent<Image>().color.a - 0.1f
                            );
                    }
                }
            }, 20, 0.05f, delegate {
                
            }, val != 0 ? MyTimeTool.GetInstance().GetTargetPoundTime(2) : 1));
        }
        isInit = true;
    }

    /// <summary>
    /// Applies one 0.1 alpha step to the bar and shield children, the same step as the fade body in
    /// SetValue.
    /// </summary>
    private void PlayAlpha()
    {
        for (var i = 0; i < transform.childCount; i++) {
            if (transform.GetChild(i).GetComponent<Image>() != null) {
                transform.GetChild(i).GetComponent<Image>().color =
                    new Color(
                        transform.GetChild(i).GetComponent<Image>().color.r,
                        transform.GetChild(i).GetComponent<Image>().color.g,
                        transform.GetChild(i).GetComponent<Image>().color.b,
                        transform.GetChild(i).GetComponent<Image>().color.a - 0.1f
                    );
            }
        }

        for (var i = 0; i < m_shieldSlider.transform.childCount; ++i) {
            if (m_shieldSlider.transform.GetChild(i).GetComponent<Image>() != null) {
                m_shieldSlider.transform.GetChild(i).GetComponent<Image>().color =
                    new Color(
                        m_shieldSlider.transform.GetChild(i).GetComponent<Image>().color.r,
                        m_shieldSlider.transform.GetChild(i).GetComponent<Image>().color.g,
                        m_shieldSlider.transform.GetChild(i).GetComponent<Image>().color.b,
                        m_shieldSlider.transform.GetChild(i).GetComponent<Image>().color.a - 0.1f
                    );
            }
        }
    }
}
