using UnityEngine.UI;

/// <summary>
/// The item's image, tinted by its selection, and the button that reports taps.
/// </summary>
public partial class MyUGUIEnhanceItem
{
    private Image rawImage;
    private Button uButton;
}
