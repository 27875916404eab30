/// <summary>
/// The kind of sound a caller asks AudioMgr to play.
/// </summary>
public enum Audio_Type
{
    Type_Game,
}
