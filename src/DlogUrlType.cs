/// <summary>
/// Ids of the analytics events the C# side records (the Lua side names the same ids WholeDefine.DlogUrlType);
/// only ids above Default are sent.
/// </summary>
public enum DlogUrlType
{
    Default = 0,
    ClickLaunchAccount = 1,
    AccountURLRequest = 2,
    BindAccountURLRequest = 3,
}
