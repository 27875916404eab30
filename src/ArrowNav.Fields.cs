using UnityEngine;

/// <summary>
/// The arrow's render queue settings, its full length and the distance moved along it.
/// </summary>
public partial class ArrowNav : MonoBehaviour
{
    RenderQueueSetting[] m_renderQueueSetting;
    float m_maxDistance;
    float m_moveDistance;
}
