using UnityEngine;

/// <summary>
/// The launcher's inspector values and the state its steps share.
/// </summary>
public partial class Launcher
{
    /// <summary>
    /// Which pop-up the launcher shows: a hot-update download, or a client too old for the resources.
    /// </summary>
    public enum PopType
    {
        HotUpdate,
        ForceUpdate,
    }

    /// <summary>
    /// The resource server's address, handed to AppEngine.
    /// </summary>
    public string ResoureUrl;

    /// <summary>
    /// Starts straight at the resource check, without the launcher's views (for test fights).
    /// </summary>
    public bool m_isTestFight = false;

    public GameObject LauncherObj;

    private GameObject uiroot;
    private GameObject TipObj;
    private GameObject ResVerObj;
    private GameObject ClientVerObj;
    private GameObject SpeedObj;
    private GameObject simpleOKWindow;

    private bool isPlaying = false;
    private float timer = 0f;

    /// <summary>
    /// The game language the player chose, as a SystemLanguage value.
    /// </summary>
    private int language = (int)CSharpUtils.GetDeviceSysLanguage();
}
