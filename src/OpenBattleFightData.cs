/// <summary>
/// Holds a Type code and five int fields, Data1 to Data5.
/// </summary>
public class OpenBattleFightData
{
    public int Type;
    public int Data1;
    public int Data2;
    public int Data3;
    public int Data4;
    public int Data5;
}
