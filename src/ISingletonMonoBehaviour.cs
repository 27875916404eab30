/// <summary>
/// Exposes a read-only isSingletonObject flag that is visible only within this assembly.
/// </summary>
internal interface ISingletonMonoBehaviour
{
    bool isSingletonObject { get; }
}
