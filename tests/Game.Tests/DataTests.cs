/*
 * Checks that the data tables, loaded through the Lua state, give their rows for known keys and a
 * null or neutral value for unknown ones, and that the Lua property calculation combines those
 * rows. Load must run first in each test: it resets the engine loop, points the data path at the
 * Assets folder beside the player directory, switches to the editor platform, starts the engine
 * and only then initializes GameDataManager. Dispose resets the loop again and puts the platform
 * back to LinuxPlayer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The data tables as the program reads them: GameDataManager loads app/config/L_*.lua and G_*.lua through the Lua
/// state AppEngine starts, and the hero property calculation works from their rows.
/// </summary>
public class DataTests : IDisposable
{
    /// <summary>
    /// Starts the program's Lua state reading Assets/AbRes (editor mode) and loads the tables into GameDataManager.
    /// </summary>
    internal static GameDataManager Load()
    {
        EngineLoop.Reset();
        // The player directory comes from an AssemblyMetadata attribute keyed "PlayerDir" on the
        // assembly that holds Program; First throws if no such attribute is present.
        string playerDir = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "PlayerDir").Value;
        Application.dataPath = Path.Combine(playerDir, "..", "Assets");
        // The platform must be set before InitEngine, because that call starts the Lua state the
        // tables are read through.
        Application.platform = RuntimePlatform.LinuxEditor;
        CSingletonMonoBehaviour<AppEngine>.Instance.InitEngine();
        // The same singleton is initialized and returned, so callers query the instance that holds
        // the loaded rows.
        GameDataManager.GetInstance().Initialize();
        return GameDataManager.GetInstance();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Application.platform = RuntimePlatform.LinuxPlayer;
    }

    [Fact]
    public void InitializeLoadsEveryTableAndALookupGivesItsRowOrNull()
    {
        GameDataManager data = Load();

        Assert.Equal(101001103, data.GetSkillDataByID(101001102).NextSkill);
        Assert.Equal(101001102, data.GetHeroDataByID(101001000).Skill2);
        Assert.Equal(1.1f, data.GetHeroStarDataById(101001002).HpGrow);
        Assert.Equal(1.5f, data.GetHeroQualityDataById(101003030).AtkGrow);
        Assert.Equal(10304, data.GetBuffDataByID(400004).FunctionType);
        Assert.Equal(200002100, data.GetMonsterDataByID(20002000).Skill0);
        // Assert.Equal compares sequences in order, so this also checks that group 1 lists
        // monsters 1, 2, 3 in that order.
        Assert.Equal(new[] { 1, 2, 3 }, data.GetMonsterGroupDataByGroupID(1).Select(m => m.ID));
        Assert.Equal(2, data.GetLevelDataByID(1).StepAmount);
        Assert.Equal(510002, data.GetFormationDataById(600002).ArmsSkill);
        Assert.Equal(15f, data.GetFormationSkillDataById(510002).Length);
        Assert.Equal(8000, data.GetFormationBuffDataById(520001).Time);
        Assert.Equal(8000, data.GetWallDataByLv(2).hP);
        Assert.Equal(2, data.GetMapMonsterDataList(1).levelData);
        Assert.Equal(new[] { 1f, 500f }, data.GetHeroFightEquipInfoByIDAndLayer(300002, 1).BaseProperty);
        Assert.Equal(101003101, data.ConvertFZ_ID2CD_ID(13002));
        Assert.Equal(1003, data.ConvertCD_ID2FZ_ID(101003000));
        Assert.Equal("Archer", data.GetLanguageDescriptionContent(1003));
        Assert.Equal(new[] { 6f, 0f }, data.GetMonsterPosition(3).Position);
        Assert.Equal(1, data.GetMonsterFormationDataByMold(1, 1).ID);
        Assert.Equal(6, data.GetOpenBattleFightData().Count);

        // On a miss, most lookups give null, the group lookup gives an empty list, the id
        // conversion gives 0 and the language lookup gives an empty string.
        Assert.Null(data.GetSkillDataByID(1));
        Assert.Null(data.GetHeroDataByID(1));
        // 101001000 is a key of the hero table but not of the star or quality tables, so a key is
        // not shared across tables.
        Assert.Null(data.GetHeroStarDataById(101001000));
        Assert.Null(data.GetHeroQualityDataById(101001000));
        Assert.Null(data.GetBuffDataByID(1));
        Assert.Null(data.GetMonsterDataByID(1));
        Assert.Empty(data.GetMonsterGroupDataByGroupID(9));
        Assert.Null(data.GetLevelDataByID(9));
        Assert.Null(data.GetFormationDataById(1));
        Assert.Null(data.GetFormationSkillDataById(1));
        Assert.Null(data.GetFormationBuffDataById(1));
        Assert.Null(data.GetWallDataByLv(9));
        Assert.Null(data.GetMapMonsterDataList(9));
        // Equipment 300002 has a layer 1 row but no layer 2 row, so the lookup needs both parts of
        // the key to match.
        Assert.Null(data.GetHeroFightEquipInfoByIDAndLayer(300002, 2));
        Assert.Equal(0, data.ConvertFZ_ID2CD_ID(9));
        Assert.Equal("", data.GetLanguageDescriptionContent(9));
        Assert.Null(data.GetMonsterPosition(9));
        Assert.Null(data.GetMonsterFormationDataByMold(2, 2));
    }

    [Fact]
    public void LuaGetsAHerosPropertiesByLevelQualityAndStarFromTheRows()
    {
        Load();
        GlobalValue.ReportType = GameEnum.ReportCalulate.RealTime;

        // The server's hero id 1001 is the swordsman 101001000: (grow·level·0.1 + base)·quality·star (the middle grow
        // type), at quality 3 (×1.5) and star 2 (×1.1), then the equipment 300002 (+500 HP, +10 ATK).
        object[] p = (object[])AppEngine.Instance.GetLuaState().doString(@"
            local p = Property.LuaGetProperty(1001, 10, 2, 3, { 300002 }, { 1 })
            return p.MaxHP, p.ATK, p.DEF, p.Level, p.Quality, p.Star");

        // Quality 1.5 times star 1.1 gives 1.65. MaxHP is 3100 × 1.65 + 500 = 5615, ATK is 110 ×
        // 1.65 + 10 = 191.5 and DEF is 11 × 1.65 = 18.15. Values are rounded to two places so that
        // float error does not fail the comparison.
        Assert.Equal(new[] { 3100 * 1.65 + 500, 110 * 1.65 + 10, 11 * 1.65, 10, 3, 2 }, p.Select(v => Math.Round(Convert.ToDouble(v), 2)));
    }
}
