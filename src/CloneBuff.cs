/*
 * Each time the buff takes effect, it creates FunctionParam1 clones of the target. Each clone is
 * built from a copied Property, with MaxHP scaled by FunctionParam7 and HP set full. Each clone
 * joins the target's side, is placed ahead of the target in the direction it faces, shares that
 * facing, lives for FunctionParam8, and plays the optional appear effect.
 */
using System;
using UnityEngine;

/// <summary>
/// 主目标目标克隆出对象，比例consumeHPPercent条件cloneCount
/// </summary>
public class CloneBuff : BuffBase
{
    //克隆出个数
    private int m_cloneCount;

    //血量取克隆体百分比
    private float m_maxHP;

    //存在时间
    private float m_liveTime;

    //出现时的特效
    private int m_appearEffect;

    public CloneBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        m_cloneCount = data.FunctionParam1;
        m_appearEffect = data.FunctionParam2;
        m_maxHP = data.FunctionParam7;
        m_liveTime = data.FunctionParam8;
    }

    protected override void TakeEffect()
    {
        for (int i = 0; i < m_cloneCount; i++)
        {
            //将参数拷贝一份并克隆角色
            Property property = m_targetActor.GetActorProperty().Clone();
            // Rounds up, so MaxHP 999 at 0.5 gives 500. The next line then fills HP to that new
            // maximum.
            property.SetAttributeVal(Property.AttributeType.MaxHP, Mathf.CeilToInt(property.MaxHP * m_maxHP));
            property.SetCurrentHP(property.MaxHP);

            CloneHero heroClone = ActorCreator.CreateCloneHero(property, m_targetActor.GetConfigData().GetID(), Manager);

            FightManager.GetInstance(this).FightSceneMgr.AddActorBase(m_targetActor.IsAttacker(), heroClone);

            // The same random value is used for both y and z.
            float Y = UnityEngine.Random.Range(-1f, 0.6f);
            // The x offset is 2 plus 0.5 per index, so clone 0 sits 2 units ahead and clone 1 sits
            // 2.5 units ahead, mirrored when the target faces left.
            heroClone.SetGamePosition(m_targetActor.GetController().GetDirection() == ActionDirection.Right ? new Vector3(m_targetActor.GetPosition().x + 2 + i * 0.5f, Y, Y) : new Vector3(m_targetActor.GetPosition().x - 2 - i * 0.5f, Y, Y));
            heroClone.SetLiveTime(m_liveTime);
            heroClone.GetController().SetDirection(m_targetActor.GetController().GetDirection());
            heroClone.Appear();
            // The effect plays only for a positive effect ID, at the clone's position.
            if (m_appearEffect > 0)
            {
                Effect effect = FightGameObjectCreator.CreateEffectInFightGroup(m_appearEffect, heroClone.GetController().IsRight());
                effect.SetPosition(heroClone.GetPosition());
            }
        }
    }
}
