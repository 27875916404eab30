/// <summary>
/// Holds an ID, a MonsterCount value and two int arrays.
/// </summary>
public class MonsterFormationData
{
    public int ID;
    public int MonsterCount;
    public int[] Ad;
    public int[] Ap;
}
