/*
 * A UiTabButton whose update turns on the selected toggle once initialised and whose
 * toggle-graphic update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabButtonEx : UiTabButton
{
    public override void UiUpdate()
    {
        if (m_init && CheckIndex(this.SelectedIndex, false))
        {
            Toggle toggle = this.GetSelecedToggle();
            toggle.isOn = true;
        }
    }

    public override void UiUpdetaTogglesGraphic()
    {
    }
}
