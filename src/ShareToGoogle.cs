using System;
using UnityEngine;

/// <summary>
/// A button that shares the game's store page on Google.
/// </summary>
public class ShareToGoogle : MonoBehaviour
{
    public void OnUI()
    {
        Application.OpenURL("https://plus.google.com/share?url=" + Uri.EscapeDataString(SDKInterface.Instance.GetStoreLink()));
    }
}
