/*
 * Defines the base for analytics recorders. Only Init must be implemented and every other hook
 * defaults to doing nothing, so a subclass overrides just the events it reports while
 * EventRecordManager calls every hook on every recorder.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class EventRecorder
{
    public abstract void Init();
    
    public virtual void SetUserID(string userId) {}

    public virtual void RecordPurchased(RecordData data) {}

    public virtual void RecordLogin(RecordData data) {}

    public virtual void RecordRecharge(RecordData data) {}

    public virtual void RecordCompletedRegistration(RecordData data) {}

    public virtual void RecordItemFlowEvent(RecordData data) {}

    public virtual void RecordCurrencyFlowEvent(RecordData data) {}

    public virtual void RecordCompletedTutorial(RecordData data) {}

    public virtual void RecordAchievedLevel(RecordData data) {}

    public virtual void RecordCostumEvent(string eventName, Dictionary<string, string > eventParams) {}
}
