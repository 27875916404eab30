/*
 * Turns the child Toggles of a ToggleGroup into tabs with one selected index. Awake registers and
 * clears the toggles and hooks their events; init succeeds only if at least one toggle exists.
 * Switching a toggle on stores its index and raises onValueChanged, while setting SelectedIndex
 * from code switches the matching toggle on. UiUpdetaTogglesGraphic then shows selected or
 * unselected art on each toggle.
 */
using SLua;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Custom/UI/TabButton")]
[CustomLuaClass]
public partial class UiTabButton : MonoBehaviour
{
    public int SelectedIndex
    {
        get
        {
            return m_selectedIndex;
        }
        set
        {
            // Values equal to the current index or rejected by CheckIndex are ignored, so no
            // refresh runs.
            if (m_selectedIndex != value)
            {
                if (CheckIndex(value))
                {
                    m_selectedIndex = value;
                    UiUpdate();
                }
            }
        }
    }


    // Use this for initialization
    private void Awake()
    {
        m_toggleGroup = this.gameObject.GetComponent<ToggleGroup>();
        m_toggles = this.gameObject.GetComponentsInChildren<Toggle>();
        // Switch-off is allowed while every toggle is turned off, since a ToggleGroup that forbids
        // it keeps one toggle on; it is forbidden afterwards so one tab always stays selected.
        m_toggleGroup.allowSwitchOff = true;

        if (m_toggles != null && m_toggles.Length > 0)
        {
            foreach (var toggle in m_toggles)
            {
                m_toggleGroup.RegisterToggle(toggle);
                toggle.group = m_toggleGroup;
                toggle.isOn = false;
                toggle.onValueChanged.AddListener((isOn) => { OnToggleValueChanged(isOn); });
            }
            m_toggleGroup.allowSwitchOff = false;
            m_init = true;
        }

    }

    private void OnToggleValueChanged(bool isOn)
    {
        if (isOn)
        {
            UiUpdetaTogglesGraphic();
            for (int i = 0; i < m_toggles.Length; ++i)
            {
                if (m_toggles[i].isOn)
                {
                    // m_firstSetValue lets the first selection raise onValueChanged even when the
                    // index equals the stored one.
                    if (m_selectedIndex != i || m_firstSetValue)
                    {
                        m_firstSetValue = false;
                        SelectedIndex = i;
                        if (onValueChanged != null)
                        {
                            onValueChanged(this.SelectedIndex);
                        }
                    }
                    break;
                }
            }
        }
    }

    // Use this for initialization
    private void Start()
    {
        UiUpdate();
    }

    public virtual void UiUpdate()
    {
        if (!m_init)
        {
            return;
        }
        if (CheckIndex(this.SelectedIndex, false))
        {
            Toggle toggle = GetSelecedToggle();
            toggle.isOn = true;
            // Moving the selected toggle to the last sibling draws it above the other tabs.
            toggle.gameObject.transform.SetAsLastSibling();
        }

        UiUpdetaTogglesGraphic();
    }

    public virtual void UiUpdetaTogglesGraphic()
    {
        if (m_init)
        {

            foreach (var toggle in m_toggles)
            {
                if (toggle.graphic != null)
                {
                    bool isSelect = toggle == GetSelecedToggle();
                    // Each toggle with a graphic must have at least two children: the first shows
                    // when unselected and the second when selected.
                    var graphic = toggle.transform.GetChild(0);
                    var picture = toggle.transform.GetChild(1);
                    graphic.gameObject.SetActive(!isSelect);
                    picture.gameObject.SetActive(isSelect);
                    foreach (var trans in toggle.graphic.GetComponentsInChildren<Transform>(true))
                    {
                        trans.gameObject.SetActive(isSelect);
                    }
                }
            }
        }
    }

    protected Toggle GetSelecedToggle()
    {
        return m_toggles[this.SelectedIndex];
    }

    protected bool CheckIndex(int index, bool needLog = true)
    {
        // Before init only negative values are rejected; afterwards the index must also be below
        // the toggle count, so with 3 toggles, 3 fails.
        bool iRet = index >= 0;
        if (m_init)
        {
            iRet = iRet && index < m_toggles.Length;
        }
        return iRet;
    }
}
