/// <summary>
/// The kind of scene the Lua side says is showing.
/// </summary>
public enum SceneType
{
    None = 0,
    PvE = 1,
    PvP = 2,
}
