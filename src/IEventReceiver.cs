/// <summary>
/// Implemented by any object that handles a GameEvent through OnEvent.
/// </summary>
public interface IEventReceiver {
    void OnEvent(GameEvent e);
}
