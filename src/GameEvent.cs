using System.Collections.Generic;

/// <summary>
/// One event: its id and the parameters the sender added, in order.
/// </summary>
public class GameEvent
{
    /// <summary>
    /// Events of the battles that carry a name; each stands for its E_GAME_EVENT id.
    /// </summary>
    public enum GameEventType
    {
        EndInterlude = E_GAME_EVENT.FIGHT_WAITING_INTERLUDE,
        StartInterlude = E_GAME_EVENT.FIGHT_INTERLUDING,
        /// <summary>A legion formation died; the parameter is the formation.</summary>
        FormationDie = E_GAME_EVENT.LORD_FORMATION_DEAD,
        /// <summary>The legion fight pauses (true) or resumes (false); the parameter is that bool.</summary>
        BlackArrowPause = E_GAME_EVENT.LORD_FORMATION_PAUSE,
    }

    private int m_eventType;
    private readonly List<object> m_params = new List<object>();

    public int GetEventType()
    {
        return m_eventType;
    }

    public void SetEventType(int eventType)
    {
        m_eventType = eventType;
    }

    public void AddParamData(object data)
    {
        m_params.Add(data);
    }

    public List<object> GetParamData()
    {
        return m_params;
    }

    /// <summary>
    /// Null when the sender added fewer parameters.
    /// </summary>
    public object GetParamDataByIndex(int index)
    {
        if (index < 0 || index >= m_params.Count)
        {
            return null;
        }
        return m_params[index];
    }
}
