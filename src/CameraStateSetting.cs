using UnityEngine;

/// <summary>
/// Marks the main camera whose effects follow the graphics quality the player chose.
/// </summary>
public class CameraStateSetting : MonoBehaviour
{
    /// <summary>
    /// Turns the main camera's bloom on for the quality: the full bloom at High, the cheaper one at Middle, none
    /// at Low.
    /// </summary>
    public static void BloomEffectControl()
    {
        if (Camera.main == null)
        {
            return;
        }
        GameQualitySetting quality = CSharpUtils.GetQualitySetting();
        FastBloom fastBloom = Camera.main.GetComponent<FastBloom>();
        FasterBloom fasterBloom = Camera.main.GetComponent<FasterBloom>();
        if (fastBloom != null)
        {
            fastBloom.enabled = quality == GameQualitySetting.High;
        }
        if (fasterBloom != null)
        {
            fasterBloom.enabled = quality == GameQualitySetting.Middle;
        }
    }
}
