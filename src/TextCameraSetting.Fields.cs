using UnityEngine;

/// <summary>
/// The data half of TextCameraSetting: the parent camera followed and the text camera itself.
/// </summary>
public partial class TextCameraSetting
{
    private Camera mainCamera;
    private Camera textCamera;
}
