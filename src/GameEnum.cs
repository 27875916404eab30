using UnityEngine;

public class GameEnum
{

    /// <summary>
    /// 战斗类型
    /// </summary>
    public enum BattleType
    {
        /// <summary>
        /// These numeric values are explicit, so they can be stored or sent as ints.
        /// </summary>
        Unkonwn = 0,
        HeroBattle = 1,
        LordBattle = 2
    }

    public enum GameRecountMode
    {
        On,
        Off,
    }

    /// <summary>
    /// 魔物排兵类型
    /// </summary>
    public enum MonsterFitType
    {
        Fixed,
        MasterLv,
    }

    /// <summary>
    /// 结果实时计算或者计算完毕后计算
    /// </summary>
    public enum ReportCalulate
    {
        RealTime,
        OnCalculate,
        // The drawn, real-time fight (played on the device, live or as a replay) under the names its
        // callers use.
        Live = RealTime,
        OnDevice = RealTime,
        OnFight = RealTime,
        OnReplay = RealTime,
        OnRuntime = RealTime,
        OnLocalClient = RealTime,
        Normal = RealTime,
        None = RealTime,
    }

    /// <summary>
    /// The explicit values are passed to the GetGameConfig*ValueByID methods.
    /// </summary>
    public enum GameConfigID
    {
        HurtTime = 0,
        MaxLevel = 1,
    }

    /// <summary>
    /// 客户端的客户端服务器
    /// </summary>
    public enum RunMode
    {
        Client,
        Server,
    }

    /// <summary>
    /// 普通模式和队形编辑器
    /// </summary>
    public enum GameType
    {
        Normal,
        Editor,
    }

}
