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

    /// <summary>
    /// Arms types of the troop table (FormationData.ArmsType), the numbers of
    /// FormationBase.FormationServices: siege engines count as Building, the traps as Recon_Monster,
    /// the city wall as City. Constants, since the table holds ints.
    /// </summary>
    public static class ArmsType
    {
        public const int InfantryMelee = 270;
        public const int InfantryShoot = 271;
        public const int Cavalry = 272;
        public const int Building = 273;
        public const int Recon_Monster = 274;
        public const int City = 275;
    }

}
