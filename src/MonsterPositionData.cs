/// <summary>
/// Holds an ID, an int Weight and a float array Position.
/// </summary>
public class MonsterPositionData
{
    public int ID;
    public int Weight;
    public float[] Position;
}
