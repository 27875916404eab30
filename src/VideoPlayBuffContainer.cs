/// <summary>
/// 起手视频播放时生效的buff
/// </summary>
public class VideoPlayBuffContainer : BuffContainer
{
    public VideoPlayBuffContainer(ActorBase actor, FightManager manager) : base(actor, manager)
    {

    }
    public override void Update(float time)
    {
        base.Update(time);
    }

    /// <summary>
    /// 添加buff
    /// </summary>
    public override BuffBase AddBuff(BuffData buffData, ActorBase castActor, int level, int skillMaxLevel)
    {
        BuffBase ret = null;
        // Buffs are looked up by ID, so one ID maps to at most one buff in m_buffList, and adding
        // an ID a second time stacks onto the existing buff instead of making another.
        BuffBase buff = GetBuffByID(buffData.ID);

        //如果不存在  建立新的buff
        if (buff == null)
        {
            BuffBase newBuff = CreateBuff(buffData, level, skillMaxLevel);
            m_buffList.Add(newBuff);
            // Each new buff gets a BLNone listener before Start runs, with the caster as source
            // and this container's actor as target.
            newBuff.SetBuffListener(new BLNone());

            newBuff.Start(castActor, m_actor);
            ret = newBuff;

        }

        //如果存在  进行叠加
        else
        {
            // A stacked buff keeps its own data; the level and skillMaxLevel passed in this call
            // are not applied to it.
            buff.Stack();
            ret = buff;
        }

        return ret;
    }

    public void RemoveBuffByID(int buffID)
    {
        BuffBase buff = GetBuffByID(buffID);
        if (buff != null)
        {
            // End runs before the buff leaves the list. An unknown ID only logs a warning.
            buff.End();
            m_buffList.Remove(buff);
        }
        else
        {

            GlobalValue.DebugWarning("remove buff:" + buffID + "is null!");
        }
    }

    /// <summary>
    /// 创造新buff
    /// </summary>
    private BuffBase CreateBuff(BuffData buffData, int level, int skillMaxLevel)
    {
        BuffBase ret = null;
        if (buffData != null)
        {
            // The numeric FunctionType picks the class: Sand gives SandBuff, CDControll gives
            // CDBuff, and any other value gives a plain BuffBase.
            switch ((BuffEnum.FuncType)buffData.FunctionType)
            {
                case BuffEnum.FuncType.Sand:
                    ret = new SandBuff(buffData, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.CDControll:
                    ret = new CDBuff(buffData, level, skillMaxLevel);
                    break;
                default:
                    ret = new BuffBase(buffData, level, skillMaxLevel);
                    break;

            }
        }
        // Returns null when buffData is null.
        return ret;
    }

}
