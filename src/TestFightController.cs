/// <summary>
/// Builds a test fight of type War from two hero ID arrays given by the caller. GameDataInit calls
/// CreateBeginActors, which clears both actor lists and creates one hero per ID in array order. No
/// ID is skipped, not even 0, and both arrays must be non-null or the loops throw.
/// InitBeginActorsOriginalProperty then sets every actor on both sides to automatic control,
/// casting each to Hero, which holds because only heroes are added here. The fight ends on its
/// first small win, and the map resource ID is always 0.
/// </summary>
public class TestFightController : FightController
{
    private int[] m_attackerHeroID;
    private int[] m_defenderHeroID;
    public TestFightController(int[] attacker, int[] defender, FightManager manager)
        : base(manager)
    {
        m_attackerHeroID = attacker;
        m_defenderHeroID = defender;
        m_fightType = FightType.War;
    }

    public override void GameDataInit()
    {
        CreateBeginActors();
    }

    public override void CreateBeginActors()
    {
        //先清空角色
        FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Clear();
        FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Clear();

        foreach (var i in m_attackerHeroID)
        {
            //创建主角
            Hero tempHero = ActorCreator.CreateHero(i, _manager);
            FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Add(tempHero);
        }
        foreach (var i in m_defenderHeroID)
        {
            //创建主角
            Hero tempHero = ActorCreator.CreateHero(i, _manager);
            FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Add(tempHero);
        }
        
    }

    public override void InitBeginActorsOriginalProperty()
    {
        foreach (Hero tempActor in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())
        {
            tempActor.SetIsAuto(true);
        }

        foreach (Hero tempActor in FightManager.GetInstance(this).FightSceneMgr.GetDefenderList())
        {
            tempActor.SetIsAuto(true);
        }
    }

    public override bool IsRealEndWhenSmallFightWin()
    {
        return true;
    }

    public override int GetMapResourceID()
    {
        //关卡配置没有指定相应的地图ID，则使用默认地图
        return 0;
    }

    public override void RealEnd()
    {
        FightResultInfo resultInfo = FightManager.GetInstance(this).FightSceneMgr.GetFightResultInfo();
        if (resultInfo.IsWin())
        {
        }
    }
}
