using System.Collections.Generic;

/// <summary>
/// Delivers events to the receivers registered for their id. SendEvent delivers at once; PostEvent queues the
/// event until the next UpdateByTime, which UpdatorManager calls once a frame.
/// </summary>
public class EventManager : IUpdator
{
    private static EventManager s_instance;

    private readonly Dictionary<int, List<IEventReceiver>> m_receivers = new Dictionary<int, List<IEventReceiver>>();
    private readonly List<GameEvent> m_posted = new List<GameEvent>();

    public static EventManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new EventManager();
        }
        return s_instance;
    }

    public void RegisterEventReceiver(IEventReceiver receiver, int eventType)
    {
        List<IEventReceiver> list;
        if (!m_receivers.TryGetValue(eventType, out list))
        {
            list = new List<IEventReceiver>();
            m_receivers.Add(eventType, list);
        }
        if (!list.Contains(receiver))
        {
            list.Add(receiver);
        }
    }

    public void UnRegisterEventReceiver(IEventReceiver receiver, int eventType)
    {
        List<IEventReceiver> list;
        if (m_receivers.TryGetValue(eventType, out list))
        {
            list.Remove(receiver);
        }
    }

    public void SendEvent(int eventType)
    {
        SendEvent(eventType, new GameEvent());
    }

    public void SendEvent(int eventType, GameEvent e)
    {
        e.SetEventType(eventType);
        List<IEventReceiver> list;
        if (!m_receivers.TryGetValue(eventType, out list))
        {
            return;
        }
        // A receiver may register or unregister while it handles the event.
        foreach (IEventReceiver receiver in list.ToArray())
        {
            receiver.OnEvent(e);
        }
    }

    public void PostEvent(int eventType)
    {
        GameEvent e = new GameEvent();
        e.SetEventType(eventType);
        // Posted from any thread (the game socket's among them).
        lock (m_posted)
        {
            m_posted.Add(e);
        }
    }

    public void UpdateByTime(float time)
    {
        GameEvent[] posted;
        lock (m_posted)
        {
            posted = m_posted.ToArray();
            m_posted.Clear();
        }
        foreach (GameEvent e in posted)
        {
            SendEvent(e.GetEventType(), e);
        }
    }
}
