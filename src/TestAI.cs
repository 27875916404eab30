/*
 * A hero actor that builds its combat attributes from HeroConfigData and can pause to face the
 * actor chosen in FightUI. The constructor wraps the HeroData and marks the actor a hero.
 * InitProperty then sets base stats, derives the others from them, fills HP and turns on auto
 * mode. Damage and CoolDown divide by AttackDistance on self's TestLogic, so its initial 8 gives
 * 25 and 3.75.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class TestAI : ActorBase {
    
    public float Life = 50;
    public GameObject self;

    private float speed = 3;
    Tweener m_moveTweener;

    Transform selectedTarget;
    float nowCoolDownTime;

    //英雄攻击力
    float Damage { get { return 200 / self.GetComponent<TestLogic>().AttackDistance; } }

    //英雄冷却时间
    float CoolDown { get { return 30 / self.GetComponent<TestLogic>().AttackDistance; } }

    public TestAI(HeroData data, FightManager manager) : base(manager)
    {
        m_configData = new HeroConfigData(data);
        m_type = ActorType.Hero;
    }
    
    public override void InitProperty()
    {
        m_actorProperty = new Property(_manager);
        m_actorProperty.SetAttributeVal(Property.AttributeType.STR, GetConfigData().GetSTR());
        m_actorProperty.SetAttributeVal(Property.AttributeType.DEX, GetConfigData().GetDEX());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Intellect, GetConfigData().GetINT());
        // The derived lines read back STR, DEX and Intellect set above, so those sets must come
        // first. Math.Max treats a zero stat as 1, so STR 0 still adds 13 to MaxHP.
        m_actorProperty.SetAttributeVal(Property.AttributeType.MaxHP, GetConfigData().GetMaxHP()+ Math.Max(m_actorProperty.STR, 1) *13);
        m_actorProperty.SetAttributeVal(Property.AttributeType.ATK, GetConfigData().GetAtk()+ Math.Max(m_actorProperty.DEX, 1));
        m_actorProperty.SetAttributeVal(Property.AttributeType.Magic, GetConfigData().GetMagic() * Math.Max(m_actorProperty.Intellect, 1));
        m_actorProperty.SetAttributeVal(Property.AttributeType.DEF, GetConfigData().GetDef());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Crit, GetConfigData().GetCrit());
        FullHP();

        m_skillContainer.SetLevel(SkillEnum.Order.OneBig, 10);
        
        SetIsAuto(true);
    }

    void Start()
    {
    }
    
    public void Update()
    {
    }
    
    protected override void UpdateLogic(float time)
    {
        base.UpdateLogic(time);
        testAI();

    }

    public void testAI()
    {
    }

    public void SkillPause()
    {
        // Killing the move tween stops the actor mid-path. Clearing it lets a second pause skip
        // this step.
        if (m_moveTweener != null) {
            m_moveTweener.Kill();
            m_moveTweener = null;
        }

        if (!IsAction("Idle")) {
            PlayAction("Idle");
        }

        // A new target is taken only if it is tagged Defender or Attacker and its transform
        // belongs to an actor on the opposite side. Otherwise the facing and selectedTarget stay
        // unchanged.
        if (FightUI.choseActor != selectedTarget) {
            if (FightUI.choseActor.tag == "Defender" || FightUI.choseActor.tag == "Attacker") {
                var ActorList = FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(!IsAttacker()).GetActorList();
                foreach (var actor in ActorList) {
                    if (actor.GetTransform() == FightUI.choseActor) {
                        GetTransform().LookAt(FightUI.choseActor);
                        selectedTarget = FightUI.choseActor;
                        break;
                    }
                }
            }
        }

    }

    bool isInSectorArea() {
        
        return false;
    }

    Animator animator {
        // Searches this path under self on every read.
        get { return self.transform.Find("GameScale/Scale/Animator").GetComponent<Animator>(); }
    }

    void PlayAnima() {
    }

    void MoveArrive() {
    }

}
