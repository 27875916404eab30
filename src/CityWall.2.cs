/*
 * Runs the city wall as one defender unit whose HP stands for the whole wall. Init takes a server
 * id from a counter shared through the scene manager and, outside calculate-only reports, gathers
 * the tower anchor points. SetData must come next, because InitOriginProperty reads the fight
 * manager and ServerID. ChangeHP splits incoming damage with any live city traps, and ChangeHPReal
 * logs the change and applies it. When HP reaches zero, AllTowerDead kills every wall segment and
 * trap. In calculate-only reports it writes frame-stamped damage and death records. Otherwise it
 * drives the blood bar, effects, sound and a sinking tween.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using tutorial;
using UnityEngine;

public partial class CityWall : MonoBehaviour, IEventReceiver
{
    public void Init(FightManager manager)
    {
        m_fightmanager = manager;
        // Pre-increment on the shared counter gives each unit a distinct id; InitOriginProperty
        // later matches it against DefenderList to find random seeds.
        ServerID = ++m_fightmanager.LordFightSceneMgr.m_ServerFormationCount;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
        }
        else
        {
            m_wall = base.gameObject;
            // Stops a death sound still pending from an earlier AllTowerDead, so a re-initialised
            // wall does not play it late.
            if (m_deadSound != null)
            {
                base.StopCoroutine(m_deadSound);
            }

            int towerNum = 0;
            // GetComponentsInChildren also returns the wall itself and walks depth-first. Only the
            // next expected name matches, so towers are kept in the order Tower0, Tower1 and so
            // on. A Tower1 met before Tower0 is skipped. m_towerPoints must have room for every
            // index matched.
            foreach (Transform child in m_wall.GetComponentsInChildren<Transform>())
            {
                if (child.name == $"Tower{towerNum}")
                {
                    m_towerPoints[towerNum] = child;
                    towerNum++;
                }
            }
        }

        m_curState = FormationState.Fight;
    }

    public void InitBlood()
    {
        GameObject bloodObj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(65002);
        bloodObj.transform.SetParent(FightManager.GetInstance(null).LordFightSceneMgr.m_UI.transform.Find("Slider"));
        bloodObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        bloodObj.transform.SetSiblingIndex(0);
        ActorBloodBar aBar = bloodObj.GetComponent<ActorBloodBar>();
        m_bloodBar = aBar;
        m_bloodBar.Init(false, true);
    }

    public void Update()
    {
        // Each frame, maps the scene point (0, 4.5, 0) from the fight camera to the UI camera and
        // places the blood bar there; m_bloodBar is only created by InitBlood.
        GlobalValue.ScenePositionToUIPosition(FightLordSceneManager.GetInstance().m_fightCamera, FightLordSceneManager.GetInstance().m_uiCamera, new Vector3(0, 4.5f, 0), m_bloodBar.transform);
    }

    public void SetData(FormationData data)
    {
        m_wallConfig = data;
        InitOriginProperty();
    }

    private void InitOriginProperty()
    {
        m_property = new Property(m_fightmanager);
        int attack = 0;
        int def = 0;
        float speed = 0;
        int hp = 0;
        // The wall level is clamped to at least 1. Max HP comes from the wall table for that
        // level, not from the config, which supplies only attack, defence and speed.
        int level = Mathf.Max(m_fightmanager.LordFightSceneMgr.defenderData.m_wallLv, 1);
        attack = m_wallConfig.Attack;
        def = m_wallConfig.Defense;
        speed = m_wallConfig.Speed;
        hp = GameDataManager.GetInstance().GetWallDataByLv(level).hP;
        m_property.SetAttributeVal(Property.AttributeType.ATK, attack);
        m_property.SetAttributeVal(Property.AttributeType.DEF, def);
        m_property.SetAttributeVal(Property.AttributeType.Speed, speed);
        m_property.SetAttributeVal(Property.AttributeType.MaxHP, hp);
        // Sets current HP after MaxHP, so the wall starts at full health.
        m_property.SetCurrentHP(m_property.MaxHP);
        m_property.Seeds.Clear();
        // Seeds from every DefenderList entry whose PlayerID equals ServerID are appended, after
        // the clear above. Only calculate-only reports load seeds; display mode creates the blood
        // bar instead.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            foreach (tutorial.PlayerInfo info in m_fightmanager.LordFightSceneMgr.m_battleReport.PlayerInfoDatas.DefenderList)
            {
                if (info.PlayerID == this.ServerID)
                {
                    m_property.Seeds.AddRange(info.RandomSeeds);
                }
            }
        }
        else
        {
            InitBlood();
        }
    }

    public void AddOnProperty(Property property)
    {
        // Adds the given property's ATK, DEF and Speed on top of the current values; HP is not
        // touched, and repeated calls keep stacking.
        float attack = m_property.GetAttributeVal(Property.AttributeType.ATK) + property.GetAttributeVal(Property.AttributeType.ATK);
        float def = m_property.GetAttributeVal(Property.AttributeType.DEF) + property.GetAttributeVal(Property.AttributeType.DEF);
        float speed = m_property.GetAttributeVal(Property.AttributeType.Speed) + property.GetAttributeVal(Property.AttributeType.Speed);
        m_property.SetAttributeVal(Property.AttributeType.ATK, attack);
        m_property.SetAttributeVal(Property.AttributeType.DEF, def);
        m_property.SetAttributeVal(Property.AttributeType.Speed, speed);
    }

    public Property GetFormationProperty()
    {
        return m_property;
    }

    public void OnEvent(GameEvent e)
    {
    }

    public bool isDead()
    {
        return m_curState == FormationState.Dead;
    }

    public Transform GetTowerPoint(int index)
    {
        return m_towerPoints[index];
    }

    public void AllTowerDead()
    {
        // The state is set to Dead before anything else, so ChangeHP ignores any damage that
        // arrives during the rest of the teardown.
        m_curState = FormationState.Dead;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugLog("Frame:" + m_fightmanager.Handler.FrameCount + ",军团:" + this.ServerID + ",死亡");
            }
            DieInfo dieInfo = new DieInfo();
            dieInfo.DiePlayerUID = this.ServerID;
            m_fightmanager.FightDataSerilizer.AddDieInfo(m_fightmanager.Handler.FrameCount, dieInfo);
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
        }
        else
        {
            m_bloodBar.SetValue(0f, true);
            // The whole scene is paused here and only resumed in the sink tween's OnComplete,
            // about two seconds later.
            m_fightmanager.LordFightSceneMgr.PauseAll();
            Effect effect_1 = FightGameObjectCreator.CreateEffectInLordGroup(919503010);
            effect_1.transform.localPosition = Vector3.zero;
            DisableAttackedEffect();
            // The coroutine handle is kept so Init can stop it; the callback clears it before
            // playing DEAD_AUDIO_ID 0.1 s later.
            m_deadSound = StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() =>
                {
                    m_deadSound = null;
                    CSingletonMonoBehaviour<AudioMgr>.Instance.PlayAudio(DEAD_AUDIO_ID, "Fight", 1, 1f);
                }, 0.1f));
        }
        foreach (FormationBase formation in m_walls)
        {
            // Each segment is killed and announced with a UnitDead event that carries the segment
            // as its parameter.
            formation.Dead();
            GameEvent evt = new GameEvent();
            evt.SetEventType(GameEventType.UnitDead);
            evt.AddParamData(formation);

            m_fightmanager.EventMgr.SendEvent(GameEventType.UnitDead, evt);
            // A part-wall holding a formation on top reveals its real pawns and hands them back to
            // that formation. It then clears the link. Outside calculate-only reports it moves its
            // own controller to x = 9999, out of view.
            if (formation is PartCityWall && (formation as PartCityWall).OnWallFormation != null)
            {
                (formation as PartCityWall).GetController().SetRealPawnVisiable(true);
                (formation as PartCityWall).OnWallFormation.SetOnWall(false);
                (formation as PartCityWall).OnWallFormation.ResetPawns((formation as PartCityWall).GetController().RealPawns);
                (formation as PartCityWall).ClearOnWallFormaiton();
                if (GlobalValue.ReportType != GameEnum.ReportCalulate.OnCalculate)
                {
                    (formation as PartCityWall).GetController().transform.position = new Vector3(9999, 0, 0);
                }
            }
        }
        // Traps on the same side as the wall die together with it.
        foreach (FormationBase formation in m_fightmanager.LordFightSceneMgr.GetSideInfo(false).GetFormationList())
        {
            if (formation is CityTrap)
            {
                formation.Dead();
            }
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
        }
        else
        {
            // The wall moves to (0, -5.5, 0) over 2 seconds, linearly, while shaking for the same
            // 2 seconds.
            m_moveController = m_wall.transform.DOMove(new Vector3(0, -5.5f, 0), 2);
            m_wall.transform.DOShakeRotation(2, 5f, 20, 5f, true);
            m_moveController.SetEase(Ease.Linear);
            m_moveController.OnComplete(() =>
            {
                m_fightmanager.LordFightSceneMgr.ResumeAll();
                m_fightmanager.LordFightSceneMgr.StopAllSkill();
            });
        }

    }

    public void ChangeHP(float ChangeValue)
    {
        if (m_curState == FormationState.Dead)
        {
            return;
        }

        // Only CityTrap formations that are still alive share the damage.
        List<object> otherTrapList = new List<object>();
        foreach (FormationBase formation in m_fightmanager.LordFightSceneMgr.GetSideInfo(false).GetFormationList())
        {
            if (formation is CityTrap && !formation.IsDead())
            {
                otherTrapList.Add(formation);
            }
        }
        if (otherTrapList.Count > 0)
        {
            // The wall always takes half. The other half is split evenly among live traps: -100
            // with two traps gives the wall -50 and each trap -25.
            this.ChangeHPReal(ChangeValue * 0.5f);
            for (int i = 0; i < otherTrapList.Count; i++)
            {
                (otherTrapList[i] as CityTrap).ChangeHpReal(ChangeValue * 0.5f / otherTrapList.Count);
            }
        }
        else
        {
            // With no live trap, the wall still takes only half of ChangeValue.
            this.ChangeHPReal(ChangeValue * 0.5f);
        }
    }

    public void ChangeHPReal(float ChangeValue)
    {
        // Damage is logged and applied only while HP is above zero. The death check below still
        // runs either way.
        if (m_property.GetCurrentHP() > 0)
        {
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                if (GlobalValue.IsDebug)
                {
                    GlobalValue.DebugLog("Frame:" + m_fightmanager.Handler.FrameCount + ",军团:" + this.ServerID + ",受到伤害:" + ChangeValue);
                }
                SkillResultInfo skillResult = new SkillResultInfo();
                skillResult.PlayerUID = 0;
                skillResult.SkillID = 0;
                skillResult.SkillUniqueID = 0;
                OneSkillResultInfo one = new OneSkillResultInfo();
                one.AttackedPlayerUID = this.ServerID;
                // The cast to int truncates toward zero, so -12.7 is recorded as -12 while the
                // full float goes to the property.
                one.HpChange = (int)ChangeValue;
                one.IsCrit = false;
                skillResult.SkillResults.Add(one);
                m_fightmanager.FightDataSerilizer.AddSkillResultInfo(m_fightmanager.Handler.FrameCount, skillResult);
            }

            m_property.ChangeHP(ChangeValue);
        }
        // Reaching zero or below calls AllTowerDead. ChangeHP's Dead-state check stops further
        // damage from getting this far.
        if (m_property.GetCurrentHP() <= 0)
        {
            AllTowerDead();
        }

        // The bar is left untouched once dead, because AllTowerDead has already set it to 0.
        if (GlobalValue.ReportType != GameEnum.ReportCalulate.OnCalculate && !isDead())
        {
            m_bloodBar.SetValue(m_property.GetCurrentHPPercent(), true);
        }
    }

    public virtual void EnableAttackedEffect()
    {
        if (m_attackedEffect == null)
        {
            // Spawned only while no effect is held, so repeated calls keep a single hit effect.
            m_attackedEffect = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(919503030).GetComponent<Effect>();
            m_attackedEffect.transform.localPosition = Vector3.zero;
        }
    }

    public virtual void DisableAttackedEffect()
    {
        // Nothing is spawned in calculate-only reports, so there is nothing to despawn.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            return;
        }
        if (m_attackedEffect != null)
        {
            ResourcePoolManager.GetInstance().DespawnResource(m_attackedEffect.transform);
            m_attackedEffect = null;
        }
    }

    public List<FormationBase> Walls
    {
        get
        {
            return m_walls;
        }
        set
        {
            m_walls = value;
        }
    }

    public FormationState CurState
    {
        get
        {
            return m_curState;
        }
        set
        { 
            m_curState = value;
        }
    }

    public Transform[] TowerPoints
    {
        get
        {
            return m_towerPoints;
        }
    }

    public Transform GetTowerTransform(int Index)
    { 
        return m_towerPoints[Index];
    }
}
