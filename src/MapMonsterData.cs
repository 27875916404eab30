/// <summary>
/// Links its own ID to a MonsterID and an int levelData value.
/// </summary>
public class MapMonsterData
{
    public int ID;
    public int MonsterID;
    public int levelData;
}
