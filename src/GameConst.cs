public class GameConst
{
    /// <summary>
    /// How the account logs in: Default and Third use the device account, Thirdz a third-party one.
    /// </summary>
    public enum LoginType
    {
        Default = 0,
        Third = 1,
        Thirdz = 2,
    }
}
