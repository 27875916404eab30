/// <summary>
/// How the game server connection logs in: with LoginPB, SocketManager sends the account's LoginPB as soon as it
/// connects.
/// </summary>
public enum LoginFlow
{
    None = 0,
    LoginPB = 1,
}
