/// <summary>
/// A view that receives messages through OnMessage.
/// </summary>
public interface IView
{
    void OnMessage(IMessage message);
}
