/*
 * Forwards app events to the AppsFlyer SDK through a single Unity instance that Lua code reaches
 * via LuaInstance. Initialize configures the SDK. Purchase and TrackEvent build string
 * dictionaries and send them as rich events, while the four handler methods only print the text
 * they receive.
 */
using UnityEngine;
using System.Collections.Generic;

[SLua.CustomLuaClass]
public class AppsflyerMgr : CSingletonMonoBehaviour<AppsflyerMgr> {
    public static AppsflyerMgr LuaInstance() {
        return AppsflyerMgr.Instance;
    }

    public void Initialize() {
        // Set debug to true to allow easier debugging
        AppsFlyer.setIsDebug(false);
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY");
    }

    public static void SetAppsFlyerCustomerUserID(string str) {
        AppsFlyer.setCustomerUserID(str);
    }

    /// <summary>
    /// The value string is passed through unchanged as revenue, and the currency is fixed to USD.
    /// </summary>
    public void Purchase(string productId, string value) {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("af_revenue", value);
        dictionary.Add("af_content_type", "category_a");
        dictionary.Add("af_content_id", productId);
        dictionary.Add("af_currency", "USD");
        AppsFlyer.trackRichEvent("af_purchase", dictionary);
    }

    public void didReceiveConversionData(string conversionData) {
        print("AppsFlyerTrackerCallbacks:: got conversion data = " + conversionData);
    }

    public void didReceiveConversionDataWithError(string error) {
        print("AppsFlyerTrackerCallbacks:: got conversion data error = " + error);
    }

    public void onAppOpenAttribution(string validateResult) {
        print("AppsFlyerTrackerCallbacks:: got onAppOpenAttribution  = " + validateResult);
    }

    public void onAppOpenAttributionFailure(string error) {
        print("AppsFlyerTrackerCallbacks:: got onAppOpenAttributionFailure error = " + error);
    }

    /// <summary>
    /// eventValues is read as '='-separated items; when there is only one item, it is stored under
    /// eventName itself.
    /// </summary>
    public static void TrackEvent(string eventName, string eventValues) {
        var splitVals = CSharpUtils.Split<string>(eventValues, new char[] { '=' });
        Dictionary<string, string> dict = new Dictionary<string, string>();
        if (splitVals.Count == 1) {
            dict.Add(eventName, splitVals[0]);
        } else {
            // Items are paired in order, so "a=1=b" gives a→1 and drops the odd trailing "b"; a
            // repeated key makes Add throw.
            for (int i = 0; i < splitVals.Count / 2; i++) {
                dict.Add(splitVals[2 * i], splitVals[2 * i + 1]);
            }
        }

        AppsFlyer.trackRichEvent(eventName, dict);
    }
}
