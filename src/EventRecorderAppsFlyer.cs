/*
 * Init configures the AppsFlyer SDK with debug logging off. RecordPurchased turns four integer
 * fields of a purchase record into strings under AppsFlyer's af_ parameter names and sends them
 * through RecordCostumEvent, which also receives custom events from EventRecordManager unchanged.
 */
using System.Collections.Generic;

/// <summary>
/// Sends purchases and custom events as AppsFlyer rich events.
/// </summary>
public class EventRecorderAppsFlyer : EventRecorder
{
    const string EventNamePurchase = "af_purchase";
    const string EventParamNameRevenue = "af_revenue";
    const string EventParamNameContentType = "af_content_type";
    const string EventParamNameContentId = "af_content_id";
    const string EventParamNameCurrency = "af_currency";
    public override void Init()
    {
        AppsFlyer.setIsDebug(false);
        AppsFlyer.setAppID("YOUR_APPSFLYER_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY");
    }

    /// <summary>
    /// Passed on from EventRecordManager.SetUserId.
    /// </summary>
    public override void SetUserID(string userId) {
        AppsFlyer.setCustomerUserID(userId);
    }

    public override void RecordPurchased(RecordData data)
    {
        string af_revenue;
        // Each field is read as an int and sent as decimal text; for example a Count of 3 becomes
        // "3" under af_revenue.
        int Count = data.GetValue<int>("Count");     af_revenue = Count.ToString();
        string af_content_type;
        int iGoodsType = data.GetValue<int>("iGoodsType"); af_content_type = iGoodsType.ToString();
        string af_content_id;
        int iGoodsId = data.GetValue<int>("iGoodsId"); af_content_id = iGoodsId.ToString();
        string af_currency;
        int iMoney = data.GetValue<int>("iMoney"); af_currency = iMoney.ToString();

        Dictionary<string, string> eventParamsDictionary = new Dictionary<string, string>();
        eventParamsDictionary.Add(EventParamNameRevenue, af_revenue);
        eventParamsDictionary.Add(EventParamNameContentType, af_content_type);
        eventParamsDictionary.Add(EventParamNameContentId, af_content_id);
        eventParamsDictionary.Add(EventParamNameCurrency,af_currency);

        RecordCostumEvent(EventNamePurchase, eventParamsDictionary);
    }

    public override void RecordCostumEvent(string eventName, Dictionary<string, string> eventParams)
    {
        // The event name and parameter dictionary are passed to AppsFlyer as given.
        AppsFlyer.trackRichEvent(eventName, eventParams);
    }
}
