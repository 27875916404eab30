/*
 * Reports events to Facebook App Events after FB.Init sets the app ID and the en_US locale.
 * Registration is always sent, login as a ContentView event, the level event only at level 7,
 * tutorial completion only for step "8_4", and recharges as a Purchased event with item count,
 * product ID, category and currency.
 */
using Facebook.Unity;
using System.Collections.Generic;

public class EventRecorderFacebook : EventRecorder
{
    #region Field
    #endregion

    public override void Init()
    {
        FB.Init("YOUR_FACEBOOK_APP_ID", null, true, true, true, false, true, null, "en_US", null, null);
    }

    #region Event set
    public override void RecordAchievedLevel(RecordData data)
    {
        int level = data.GetValue<int>("Level");
        if (level == 7)
        {
            FB.LogAppEvent(AppEventName.AchievedLevel);
        }
    }

    public override void RecordCompletedRegistration(RecordData data)
    {
        FB.LogAppEvent(AppEventName.CompletedRegistration);
    }

    public override void RecordCompletedTutorial(RecordData data)
    {
        string stepId = data.GetValue<string>("StepId");
        if (stepId == "8_4")
        {
            FB.LogAppEvent(AppEventName.CompletedTutorial);
        }
    }

    public override void RecordLogin(RecordData data)
    {
        FB.LogAppEvent(AppEventName.ContentView);
    }

    public override void RecordRecharge(RecordData data)
    {    //消费点
        // The base RecordRecharge does nothing, so this call has no effect.
        base.RecordRecharge(data);
        //要传充值金额，商品数量，商品种类
        string chargeAmount = data.GetValue<string>("numItems");
        string chargeCategory = data.GetValue<string>("contentType");
        string productId = data.GetValue<string>("contentId");
        string chargeCurrency = data.GetValue<string>("currency");

        //商品价格，商品数量，商品分类
        var parameters = new Dictionary<string, object>();
        parameters.Add(AppEventParameterName.NumItems, chargeAmount);
        parameters.Add(AppEventParameterName.ContentID, productId);
        parameters.Add(AppEventParameterName.ContentType, chargeCategory);
        parameters.Add(AppEventParameterName.Currency, chargeCurrency);
        FB.LogAppEvent(AppEventName.Purchased, parameters: parameters);
    }
    #endregion
}
