/// <summary>
/// Turns the ids the server and the Lua side give (heroes, properties) into the ids of the client's
/// tables, through the id conversion table (GameDataManager.ConvertFZ_ID2CD_ID). An id the conversion
/// table does not list is a table id already.
/// </summary>
public class HeroIDFacadeHandle
{
    public static readonly HeroIDFacadeHandle instance = new HeroIDFacadeHandle();

    private HeroIDFacadeHandle()
    {
    }

    /// <summary>
    /// The hero's id in the hero table.
    /// </summary>
    public int HeroIDHandle(int heroId)
    {
        return ToTableID(heroId);
    }

    /// <summary>
    /// The property a property id of the tables (equipment stats, Lua) stands for.
    /// </summary>
    public Property.AttributeType GetCDPropertyID(int propertyId)
    {
        return (Property.AttributeType)ToTableID(propertyId);
    }

    private static int ToTableID(int id)
    {
        int tableID = GameDataManager.GetInstance().ConvertFZ_ID2CD_ID(id);
        return tableID != 0 ? tableID : id;
    }
}
