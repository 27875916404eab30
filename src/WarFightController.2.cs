/*
 * Runs a war-type fight as three rounds against the defenders. CreateBeginActors builds the
 * attackers from m_selectHeros and starts at round 0; each small-fight win through
 * IsRealEndWhenSmallFightWin advances the round until a win in round 2 ends the fight.
 * GetFightStar rates the result by how many attackers survived.
 */
using UnityEngine;
using SLua;

public class WarFightController : FightController
{
    public WarFightController(ActInfo actInfo,FightManager manager):base(manager) {
        m_actInfo = actInfo;
        m_fightType = FightController.FightType.War;
    }

    public override void PlayBGMusic()
    {
        CSingletonMonoBehaviour<AudioMgr>.Instance.PlayBGMusic("WarBGM", false);
    }

    /// <summary>
    /// Rounds run 0, 1, 2: a win in round 0 or 1 raises m_curLevel, resets the defenders for it and
    /// returns false; a win in round 2 returns true.
    /// </summary>
    public override bool IsRealEndWhenSmallFightWin()
    {
        bool result = false;
        if (m_curLevel == 2)
        {
            result = true;
        }
        else
        {
            m_curLevel++;
            InitMonster(m_curLevel);
        }

        return result;
    }

    public override void RealEnd()
    {
        base.RealEnd();
        FightResultInfo fightResultInfo = FightManager.GetInstance(this).FightSceneMgr.GetFightResultInfo();
        if (fightResultInfo.IsWin())
        {
        }
    }

    /// <summary>
    /// Three stars when every attacker lives, two when more than half do, else one. Half uses
    /// integer division: with 5 attackers 5 / 2 = 2, so 3 or 4 survivors give two stars and 2 give
    /// one. An empty attacker list also gives three, since 0 equals 0.
    /// </summary>
    public int GetFightStar()
    {
        int result = 0;
        int heroNumAll = FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Count;
        int heroAliveNum = 0;
        foreach (ActorBase actor in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())
        {
            if (!actor.IsDead())
            {
                heroAliveNum++;
            }
        }

        if(heroAliveNum == heroNumAll)
        {
            result = 3;
        }
        else if(heroAliveNum > (heroNumAll / 2))
        {
            result = 2;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Clears the attacker list first so repeated calls do not add heroes twice.
    /// </summary>
    public override void CreateBeginActors()
    {
        FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Clear();

        foreach (int heroId in m_selectHeros)
        {
            Hero hero = ActorCreator.CreateHero(heroId, _manager);
            FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Add(hero);
        }

        if (IsThereAnimal())
        {
        }

        m_curLevel = 0;
        InitMonster(m_curLevel);
    }

    public override int GetMapResourceID()
    {
        int result = 0;
        return result;
    }

    public override void InitBeginActorsOriginalProperty()
    {
        HeroVo heroVo = null;
        foreach (Hero hero in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())
            {
            hero.SetHeroVo(heroVo);
        }
    }

    /// <summary>
    /// Runs the base setup before EnterNextFight so zeroing the defenders' MP comes last.
    /// </summary>
    public override void InitBeginActorsHPAndMP()
    {
        base.InitBeginActorsHPAndMP();
        EnterNextFight();
    }

    /// <summary>
    /// Sets the MP of every defender currently in the list to 0.
    /// </summary>
    public override void EnterNextFight()
    {
        int newMp = 0;
        foreach (ActorBase actor in FightManager.GetInstance(this).FightSceneMgr.GetDefenderList())
        {
            actor.SetMP(newMp);
        }

        GameEvent gameEvent = new GameEvent();
        gameEvent.AddParamData(m_curLevel);
    }

    /// <summary>
    /// Only empties the defender list for the given level.
    /// </summary>
    private void InitMonster(int level)
    {
        FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Clear();
    }
}
