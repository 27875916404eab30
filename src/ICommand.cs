/// <summary>
/// A command that acts on a given message when Execute is called.
/// </summary>
public interface ICommand
{
    void Execute(IMessage message);
}
