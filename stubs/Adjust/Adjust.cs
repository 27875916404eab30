// Stand-in for the Adjust Unity SDK (com.adjust.sdk, an attribution and analytics service): it records what it is asked.
using System.Collections.Generic;

namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public string eventToken { get; private set; }
        public double? revenue { get; private set; }
        public string currency { get; private set; }
        public AdjustEvent(string eventToken) { this.eventToken = eventToken; }
        public void setRevenue(double amount, string currency) { revenue = amount; this.currency = currency; }
    }

    public static class Adjust
    {
        /// <summary>Every event tracked, in order.</summary>
        public static readonly List<AdjustEvent> TrackedEvents = new List<AdjustEvent>();
        public static string deviceToken { get; private set; }

        public static void trackEvent(AdjustEvent adjustEvent) { TrackedEvents.Add(adjustEvent); }
        public static void setDeviceToken(string token) { deviceToken = token; }
    }
}
