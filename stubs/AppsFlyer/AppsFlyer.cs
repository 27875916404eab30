// Stand-in for the AppsFlyer Unity SDK (install and event attribution, an analytics service): it records what it is asked.
using System.Collections.Generic;

public static class AppsFlyer
{
    /// <summary>Every call made, as "method arg..." (events with their values), in order.</summary>
    public static readonly List<string> Calls = new List<string>();

    public static void setIsDebug(bool shouldEnable) { Calls.Add("setIsDebug " + shouldEnable); }
    public static void setAppID(string appleAppId) { Calls.Add("setAppID " + appleAppId); }
    public static void init(string devKey) { Calls.Add("init " + devKey); }
    public static void setCustomerUserID(string id) { Calls.Add("setCustomerUserID " + id); }
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        List<string> parts = new List<string>();
        foreach (var p in eventValues) parts.Add(p.Key + "=" + p.Value);
        Calls.Add("trackRichEvent " + eventName + " " + string.Join(",", parts));
    }
}
