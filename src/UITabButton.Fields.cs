using System;
using UnityEngine.UI;

/// <summary>
/// The tab bar's state: the toggles found under it, their group and the selected tab.
/// </summary>
public partial class UiTabButton
{
    /// <summary>
    /// Raised with the new index when the player selects another tab (and on the first selection).
    /// </summary>
    public Action<int> onValueChanged;

    private int m_selectedIndex = 0;
    private ToggleGroup m_toggleGroup;
    private Toggle[] m_toggles;
    protected bool m_init = false;
    private bool m_firstSetValue = true;
}
