/// <summary>
/// An action waiting for its time: the owner adds the frame time to m_time and runs m_action once m_time
/// reaches m_delayTime.
/// </summary>
public class EffectDelay
{
    public float m_time;
    public float m_delayTime;
    public System.Action m_action;
}
