// Stand-in for Tencent Bugly's Unity agent (crash reporting, an outside service): it keeps the settings it is given.
public static class BuglyAgent
{
    public static bool debugMode { get; private set; }
    public static string appId { get; private set; }
    public static bool exceptionHandlerEnabled { get; private set; }

    public static void ConfigDebugMode(bool enable) { debugMode = enable; }
    public static void InitWithAppId(string id) { appId = id; }
    public static void EnableExceptionHandler() { exceptionHandlerEnabled = true; }
}
