/// <summary>
/// Its empty Update skips the base dissolve and scale updates.
/// </summary>
public class Map : FightObjectRenderer
{
    public override void Update()
    {
    }
}
