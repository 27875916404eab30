using System;
using UnityEngine;

/// <summary>
/// A button that shares the game's store page on Facebook, or opens the game's Facebook page.
/// </summary>
public class ShareToFaceBook : MonoBehaviour
{
    /// <summary>
    /// The game's Facebook page.
    /// </summary>
    public string m_mainWebUrl;

    public void ShareLink()
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString(SDKInterface.Instance.GetStoreLink()));
    }

    public void OpenMainWeb()
    {
        Application.OpenURL(m_mainWebUrl);
    }
}
