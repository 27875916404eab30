/// <summary>
/// Sizes of the game socket's framing: every packet starts with its total length (4 bytes, host order, the
/// length counting itself), then the command and the action (4 bytes each), then the protobuf body.
/// </summary>
public static class Constants
{
    public const int STMINPKLENSIZE = 4;
    public const int STMINHEADERSIZE = 12;
    public const int STMAXREADBUFSIZE = 64 * 1024;
    public const int STMAXWRITEBUFSIZE = 64 * 1024;
}
