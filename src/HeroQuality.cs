/// <summary>
/// Pairs an ID with six Grow float fields; it has no behavior.
/// </summary>
public class HeroQuality
{
    public int ID;
    public float HpGrow;
    public float AtkGrow;
    public float DefGrow;
    public float ParryGrow;
    public float HitGrow;
    public float CritGrow;
}
