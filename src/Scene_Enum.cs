/// <summary>
/// The scenes a sound is played for.
/// </summary>
public class Scene_Enum
{
    public enum SceneType
    {
        Fight,
    }
}
