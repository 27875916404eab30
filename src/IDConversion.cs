/// <summary>
/// Plain data pair holding two integer IDs, FZ_ID and CD_ID, with no behaviour.
/// </summary>
public class IDConversion
{
    public int FZ_ID;
    public int CD_ID;
}
