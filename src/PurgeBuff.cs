/*
 * Each TakeEffect ends buffs on the target, up to m_purgeLimit of them. Direct mode walks the buff
 * list in order and ends buffs whose ID equals m_buffId or whose group equals m_buffGroup. Random
 * mode draws random indices and ends buffs whose BuffType equals the configured effect. Any other
 * method value draws at random with no effect filter. In every mode a buff with PurgeType 0 is
 * never ended. A buff with PurgeType 2 is ended only if its PurgedOnlyBy array contains this
 * buff's ID.
 */
using UnityEngine;

public class PurgeBuff : BuffBase
{
    protected enum PurgeMethod
    {
        UnKnown = 0,
        Direct = 1, //直接驱散
        Random = 2, //随机驱散  
    }

    protected enum PurgeType
    {
        UnKnown = 0,
        BuffID = 1,
        BuffGroup = 2,
    }

    /// <summary>
    /// These values are compared against a buff's BuffType in Random mode: Good is 1 and Bad is 2.
    /// </summary>
    protected enum BuffEffect
    {
        Unknown = 0,
        Good = 1,
        Bad = 2,
    }

    PurgeMethod m_purgeMethod;
    PurgeType m_purgeType;
    int m_buffId;
    int m_buffGroup;
    int m_purgeLimit;
    BuffEffect m_buffEffect = BuffEffect.Good;
    public PurgeBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        // Values outside Direct and Random fall through to the last branch of TakeEffect.
        m_purgeMethod = (PurgeMethod)System.Convert.ToInt32(data.FunctionParam1);
        m_buffEffect = (BuffEffect)m_buffData.FunctionParam2;
        m_buffId = m_buffData.FunctionParam3;
        m_buffGroup = data.FunctionParam4;
        // The limit is level-scaled. A limit of zero or less ends nothing, because every loop
        // checks the limit first.
        m_purgeLimit = SkillCalculater.GetLevelUpgrade(m_buffData.FunctionParam5, m_buffData.UpgradeParam5, m_skillLevel);
    }

    protected override void StartAction()
    {
        base.StartAction();
    }

    protected override void TakeEffect()
    {
        base.TakeEffect();
        int dropCount = 0;

        if (m_purgeMethod == PurgeMethod.Direct)
        {
            foreach (BuffBase buff in m_targetActor.GetBuffContainer().GetBuffList())
            {
                // The limit is checked at the top of each pass, so the walk stops as soon as
                // m_purgeLimit buffs have ended.
                if (m_purgeLimit <= dropCount)
                {
                    break;
                }

                if (buff.GetBuffData().PurgeType == 0)
                {
                    continue;
                }
                else
                {
                    // A PurgeType 2 buff not listed for this ID is skipped, even if its ID or
                    // group matches.
                    if (buff.GetBuffData().PurgeType == 2)
                    {
                        bool bCanPurge = false;
                        for (int i = 0; i < buff.GetBuffData().PurgedOnlyBy.Length; ++i)
                        {
                            if (this.m_buffData.ID == buff.GetBuffData().PurgedOnlyBy[i])
                            {
                                bCanPurge = true;
                                break;
                            }
                        }

                        if (bCanPurge)
                        {
                            // Direct mode ignores m_buffEffect. An ID match is tried first, then a
                            // group match.
                            if (buff.GetBuffData().ID == m_buffId)
                            {
                                buff.End();
                                dropCount++;
                            }
                            else
                            {
                                if (buff.GetBuffData().BuffGroup == m_buffGroup)
                                {
                                    buff.End();
                                    dropCount++;
                                }
                            }
                        }
                    }
                    else if (buff.GetBuffData().ID == m_buffId)
                    {
                        buff.End();
                        dropCount++;
                    }
                    else if (buff.GetBuffData().BuffGroup == m_buffGroup)
                    {
                        buff.End();
                        dropCount++;
                    }
                }
            }
        }
        else if (m_purgeMethod == PurgeMethod.Random)
        {
            // This counts rejected draws, not distinct buffs, because the same index can come up
            // again. With three buffs and none eligible, the loop stops after three rejected
            // draws.
            int noPurgeCount = 0;
            while (dropCount < m_purgeLimit)
            {
                if (m_targetActor.GetBuffContainer().GetBuffList().Count <= 0 || noPurgeCount >= m_targetActor.GetBuffContainer().GetBuffList().Count)
                {
                    break;
                }

                // The index is drawn from 0 to Count - 1 using the caster's property-driven random
                // source.
                int index = SkillCalculater.GetRandomValue(m_castActor.GetActorProperty(), 0, m_targetActor.GetBuffContainer().GetBuffList().Count - 1);

                // An out-of-range index ends the loop instead of drawing again.
                if (index > m_targetActor.GetBuffContainer().GetBuffList().Count - 1)
                {
                    break;
                }

                BuffBase buff2 = m_targetActor.GetBuffContainer().GetBuffList()[index];
                if (buff2.GetBuffData().PurgeType == 0)
                {
                    noPurgeCount++;
                    continue;
                }

                if (buff2.GetBuffData().PurgeType == 2)
                {
                    bool bCanPurge = false;
                    for (int i = 0; i < buff2.GetBuffData().PurgedOnlyBy.Length; ++i)
                    {
                        if (this.m_buffData.ID == buff2.GetBuffData().PurgedOnlyBy[i])
                        {
                            bCanPurge = true;
                            break;
                        }
                    }

                    if (!bCanPurge)
                    {
                        noPurgeCount++;
                        continue;
                    }
                }

                // The buff's BuffType must equal the enum value, 1 for Good or 2 for Bad.
                // Otherwise the draw counts as rejected.
                if (buff2.GetBuffData().BuffType != (int)m_buffEffect)
                {
                    noPurgeCount++;
                }
                else
                {
                    buff2.End();
                    // Removing the entry shrinks the next draw range. Rejections made before are
                    // still counted.
                    m_targetActor.GetBuffContainer().GetBuffList().RemoveAt(index);
                    dropCount++;
                }
            }
        }
        else
        {
            // This covers UnKnown and any other value. It draws the same way but ends any
            // purgeable buff whatever its BuffType.
            int noPurgeCount = 0;
            while (dropCount < m_purgeLimit)
            {
                if (m_targetActor.GetBuffContainer().GetBuffList().Count <= 0 || noPurgeCount >= m_targetActor.GetBuffContainer().GetBuffList().Count)
                {
                    break;
                }

                int index = SkillCalculater.GetRandomValue(m_castActor.GetActorProperty(), 0, m_targetActor.GetBuffContainer().GetBuffList().Count - 1);
                BuffBase buff2 = m_targetActor.GetBuffContainer().GetBuffList()[index];

                if (buff2.GetBuffData().PurgeType == 0)
                {
                    noPurgeCount++;
                    continue;
                }

                if (buff2.GetBuffData().PurgeType == 2)
                {
                    bool bCanPurge = false;
                    for (int i = 0; i < buff2.GetBuffData().PurgedOnlyBy.Length; ++i)
                    {
                        if (this.m_buffData.ID == buff2.GetBuffData().PurgedOnlyBy[i])
                        {
                            bCanPurge = true;
                            break;
                        }
                    }

                    if (!bCanPurge)
                    {
                        noPurgeCount++;
                        continue;
                    }
                }

                buff2.End();
                m_targetActor.GetBuffContainer().GetBuffList().RemoveAt(index);
                dropCount++;
            }

        }
    }

    protected override void EndAction()
    {
        base.EndAction();
    }
}
