/*
 * Forwards tutorial-completion records to Lua. The event ID and parameter from the RecordData are
 * put into a new LuaTable on the app engine's Lua state and passed to the Lua function CallRecord.
 */
using SLua;

public class EventRecordLocalSvr : EventRecorder
{
    #region Event Init
    public override void Init()
    {
    }
    /// <summary>
    /// eventID=游戏各种事件ID; self:EventParam(self定义的一个字符);self:EventParamValue( self定义的一个数值)
    /// </summary>
    /// <param name="data"></param>
    public override void RecordCompletedTutorial(RecordData data)
    {
        int EventId = data.GetValue<int>("EventId");
        string EventParam = data.GetValue<string>("EventParam");
        // Tutorial events always send an empty parameter value.
        string EventParamValue = string.Empty;
        RecordCostumEvent(EventId, EventParam, EventParamValue);
    }

    public void RecordCostumEvent(int EventId, string EventParam, string EventParamValue)
    {
        LuaTable table = new LuaTable(CSingletonMonoBehaviour<AppEngine>.Instance.GetLuaState());
        table["EventID"] = EventId;
        table["EventParam"] = EventParam;
        table["EventParamValue"] = EventParamValue;
        CsharpCallLuaMgr.instance.Call("CallRecord", table);
    }
    #endregion
}
