/// <summary>
/// Runs a War fight in up to three stages, counted by m_curLevel. CreateBeginActors rebuilds the
/// attacker list from m_selectHeros, resets m_curLevel to 0 and calls InitMonster, which here only
/// empties the defender list. Each small win passes through IsRealEndWhenSmallFightWin. At stage 0
/// or 1 it advances the stage, reinitialises monsters and returns false; only at stage 2 does it
/// return true, so the third win ends the fight. InitBeginActorsHPAndMP runs the base step and then
/// EnterNextFight, which sets every defender's MP to 0. GetFightStar grades survivors: all alive
/// gives 3, more than half by integer division gives 2, and anything else gives 1. With 5 heroes, 3
/// alive beats 5/2 = 2 for 2 stars, while 2 alive gives 1. An empty list counts as all alive and
/// gives 3. InitBeginActorsOriginalProperty sets each hero's VO to null.
/// </summary>
public class WarFightController : FightController
{
    protected int m_curLevel;

    protected ActInfo m_actInfo;

    public WarFightController(ActInfo actInfo, FightManager manager)
        : base(manager)
    {
        m_actInfo = actInfo;
        m_fightType = FightType.War;
    }

    public override void PlayBGMusic()
    {
        CSingletonMonoBehaviour<AudioMgr>.Instance.PlayBGMusic("WarBGM", false);
    }

    public override bool IsRealEndWhenSmallFightWin()
    {
        bool r = false;
        if (m_curLevel == 2)
        {
            r = true;
        }
        else
        {
            m_curLevel++;
            InitMonster(m_curLevel);
        }
        return r;
    }

    public override void RealEnd()
    {
        base.RealEnd();
        FightResultInfo resultInfo = FightManager.GetInstance(this).FightSceneMgr.GetFightResultInfo();
        if (resultInfo.IsWin())
        {
        }
    }

    public int GetFightStar()
    {
        int star = 0;

        int totalCount = FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Count;
        int liveCount = 0;
        //战斗结束后才可以调用该函数
        foreach (ActorBase tempActor in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())
        {
            if (!tempActor.IsDead())
            {
                liveCount++;
            }
        }

        if (liveCount == totalCount)
        {
            star = 3;
        }
        else if (liveCount > totalCount / 2)
        {
            star = 2;
        }
        else
        {
            star = 1;
        }
        return star;
    }

    public override void GameDataInit()
    {
        CreateBeginActors();
    }

    public override void CreateBeginActors()
    {
        //先清空角色
        FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Clear();

        foreach (int i in m_selectHeros)
        {
            //创建主角
            Hero tempHero = ActorCreator.CreateHero(i, _manager);
            FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Add(tempHero);
        }
        if (IsThereAnimal())
        {
        }

        m_curLevel = 0;
        InitMonster(m_curLevel);
    }

    public override int GetMapResourceID()
    {
        int mapResourceId = 0;
        return mapResourceId;
    }

    public override void InitBeginActorsOriginalProperty()
    {
        HeroVo petHeroVo = null;
        foreach (Hero tempActor in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())
        {
            // 目前服务器没有实现战役数据，采用创建时生成的数据
            tempActor.SetHeroVo(petHeroVo);
        }
    }

    public override void InitBeginActorsHPAndMP()
    {
        base.InitBeginActorsHPAndMP();
        EnterNextFight();
    }

    public override void EnterNextFight()
    {
        int target_MP = 0;
        foreach (ActorBase tempActor in FightManager.GetInstance(this).FightSceneMgr.GetDefenderList())
        {
            tempActor.SetMP(target_MP);
        }

        {
            GameEvent tempEvent = new GameEvent();
            tempEvent.AddParamData(m_curLevel);
        }
    }

    private void InitMonster(int level)
    {
        FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Clear();
    }
}
