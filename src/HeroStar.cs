/// <summary>
/// Has the same shape as HeroQuality: an ID plus six Grow floats.
/// </summary>
public class HeroStar
{
    public int ID;
    public float HpGrow;
    public float AtkGrow;
    public float DefGrow;
    public float ParryGrow;
    public float HitGrow;
    public float CritGrow;
}
