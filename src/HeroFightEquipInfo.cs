/// <summary>
/// Holds an equipment ID, a PVELayer value and four float arrays.
/// </summary>
public class HeroFightEquipInfo
{
    public int EquitpmentID;
    public int PVELayer;
    public float[] BaseProperty;
    public float[] ExtraGreen;
    public float[] ExtraBlue;
    public float[] ExtraPuple;
}
