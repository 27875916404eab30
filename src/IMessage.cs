/// <summary>
/// A named message with a settable body and a settable type string.
/// </summary>
public interface IMessage {
    string Name { get; }
    object Body { get; set; }
    string Type { get; set; }
    string ToString();
}
