using UnityEngine;

/// <summary>
/// Keeps the camera's projector (the projected shadows) off at Low graphics quality.
/// </summary>
public class ProjectorStateSetting : MonoBehaviour
{
    private void Start()
    {
        Projector projector = GetComponent<Projector>();
        if (projector != null)
        {
            projector.enabled = CSharpUtils.GetQualitySetting() != GameQualitySetting.Low;
        }
    }
}
