using SLua;

public partial class AutoDestruction
{
    private LuaFunction finishLua;

    /// <summary>
    /// How many times the object has been enabled; the pooled object's first enable is its creation.
    /// </summary>
    private int initCount = 0;

    /// <summary>
    /// Seconds the effect lives once it is shown again.
    /// </summary>
    public float delayTime = 1f;
}
