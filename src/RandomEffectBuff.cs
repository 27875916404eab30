/*
 * Collects the non-zero buff IDs from FunctionParam1 to FunctionParam5, in order, so the list
 * holds zero to five entries. Each TakeEffect picks one of them at random with the caster's random
 * source. That buff is then added from caster to target at this buff's skill level.
 */
using System.Collections.Generic;

public class RandomEffectBuff : BuffBase
{
    List<int> m_bufflist = new List<int>();

    public RandomEffectBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        if (m_buffData.FunctionParam1 != 0)
        {
            m_bufflist.Add(m_buffData.FunctionParam1);
        }
        if (m_buffData.FunctionParam2 != 0)
        {
            m_bufflist.Add(m_buffData.FunctionParam2);
        }
        if (m_buffData.FunctionParam3 != 0)
        {
            m_bufflist.Add(m_buffData.FunctionParam3);
        }
        if (m_buffData.FunctionParam4 != 0)
        {
            m_bufflist.Add(m_buffData.FunctionParam4);
        }
        if (m_buffData.FunctionParam5 != 0)
        {
            m_bufflist.Add(m_buffData.FunctionParam5);
        }
    }

    protected override void StartAction()
    {
        base.StartAction();
    }

    protected override void TakeEffect()
    {
        base.TakeEffect();

        // The random source includes both bounds, so the last index is Count - 1.
        int buffid = m_bufflist[SkillCalculater.GetRandomValue(m_castActor.GetActorProperty(), 0, m_bufflist.Count - 1)];


        // The chosen ID is looked up in the game data. The buff goes through the container's
        // add-on logic with this buff's level and max level.
        BuffData data = GameDataManager.GetInstance().GetBuffDataByID(buffid);
        BuffContainer.BuffAddOnLogic(data, m_castActor, m_targetActor, null, m_skillLevel, m_skillMaxLevel);
    }
}
