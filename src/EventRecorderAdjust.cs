/*
 * Reports selected events to Adjust. Login and registration are always sent, the level event only
 * at level 7, the tutorial event only for step "8_4", and recharges as USD revenue when a positive
 * amount parses. Each event is sent with the token constant for its kind.
 */
using com.adjust.sdk;
using UnityEngine;

public class EventRecorderAdjust : EventRecorder
{
    #region Field
    private const string AdjustEventLogin = "ADJUST_LOGIN_EVENT_TOKEN";
    private const string AdjustEventCompletedRegistration = "ADJUST_REGISTRATION_EVENT_TOKEN";
    private const string AdjustEventAchievedLevel = "ADJUST_LEVEL_EVENT_TOKEN";
    private const string AdjustEventCompletedTutorial = "ADJUST_TUTORIAL_EVENT_TOKEN";
    private const string AdjustEventPurchased = "ADJUST_PURCHASE_EVENT_TOKEN";
    #endregion
    public override void Init()
    {

    }

    #region Event set
    public override void RecordAchievedLevel(RecordData data)
    {
        int level = data.GetValue<int>("Level");
        // 7 and "8_4" match EventRecordManager.AchievedLevel and TutorialId but are written
        // inline.
        if (level == 7)
        {
            AdjustEvent adEvent = new AdjustEvent(AdjustEventAchievedLevel);
            Adjust.trackEvent(adEvent);
        }
    }

    public override void RecordCompletedRegistration(RecordData data)
    {
        AdjustEvent adEvent = new AdjustEvent(AdjustEventCompletedRegistration);
        Adjust.trackEvent(adEvent);
    }

    public override void RecordCompletedTutorial(RecordData data)
    {
        // Reads StepId, while the Dlog and local-server recorders read EventId and EventParam from
        // the same tutorial record.
        string eStepId = data.GetValue<string>("StepId");
        if (eStepId == "8_4")
        {
            AdjustEvent adEvent = new AdjustEvent(AdjustEventCompletedTutorial);
            Adjust.trackEvent(adEvent);
        }
    }

    public override void RecordLogin(RecordData data)
    {
        AdjustEvent adEvent = new AdjustEvent(AdjustEventLogin);
        Adjust.trackEvent(adEvent);

    }

    public override void RecordRecharge(RecordData data)
    {
        float moneyCount = 0;
        // A missing or unparsable cost leaves moneyCount at 0, so no event is sent; "4.99" would
        // track 4.99 USD.
        float.TryParse( data.GetValue<string>("purchaseCost"),out moneyCount);
        string purchaseCurrency = "USD";

        if (moneyCount > 0)
        {
            AdjustEvent adEvent = new AdjustEvent(AdjustEventPurchased);
            adEvent.setRevenue(moneyCount, purchaseCurrency);
            Adjust.trackEvent(adEvent);
        }
    }

    //测试按钮事件
    public void ButtonClickEventTest()
    {
        // Not an EventRecorder hook, so EventRecordManager never calls it.
        AdjustEvent adEvent = new AdjustEvent("ADJUST_TEST_EVENT_TOKEN");
        Adjust.trackEvent(adEvent);
    }
    #endregion
}
