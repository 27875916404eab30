/*
 * Shows one visual effect for a buff, with a configurable delay before it appears. BuffStart and
 * BuffTrigger each arm a one-shot timer whose action creates the effect, and UpdateByTime must be
 * called every frame for that action to run. Effects of the Trigger type appear only through
 * BuffTrigger, and all other types only through BuffStart. The effect that was created is then
 * updated by BuffCountChange and removed by BuffEnd.
 */
using UnityEngine;

public class BuffEffect
{
	private BuffBase 			            m_buff;
	private int 				            m_effectID;
	private BuffEnum.EffectType 	        m_effectType = BuffEnum.EffectType.Unknown;
	private ActorEffectPos 		            m_effectPos = ActorEffectPos.Unknown;
    /// <summary>
    /// Raw delay from the table, converted to seconds only when a timer is armed.
    /// </summary>
    private float                           m_delayTime;
	
    private Effect 				            m_effect;
    /// <summary>
    /// Pending timer. It is null when nothing is scheduled, and each BuffStart or BuffTrigger call
    /// replaces it.
    /// </summary>
    private EffectDelay                     m_delay;

    public BuffEffect(BuffBase buff, int effectID, int effectType, int effectPos, float DelayTime)
	{
		m_buff = buff;
		m_effectID = effectID;
		m_effectType = (BuffEnum.EffectType)effectType;
        m_effectPos = (ActorEffectPos)effectPos;
        m_delayTime = DelayTime;
    }

    /// <summary>
    /// The action runs on the first update at which the accumulated time reaches the delay, even
    /// with a delay of 0. The timer is then cleared, so it fires at most once.
    /// </summary>
    public void UpdateByTime(float deltaTime)
    {
        if (m_delay != null)
        {
            m_delay.m_time += deltaTime;
            if (m_delay.m_time >= m_delay.m_delayTime)
            {
                if (m_delay.m_action != null)
                    m_delay.m_action();
                //完成后 置空
                m_delay = null;
            }
        }
    }

    public void BuffStart()
	{
        // Any timer still pending from an earlier call is discarded.
        m_delay = new EffectDelay();
        // Like the other times of the tables, the delay is stored in thousandths of a second.
        m_delay.m_delayTime = m_delayTime / SkillCalculater.calculateBase;
        m_delay.m_time = 0;

        m_delay.m_action = () =>
        {
            if (GetEffectType() != BuffEnum.EffectType.Trigger)
            {
                Effect e = FightGameObjectCreator.CreateEffectInFightGroup(GetEffectResourceID(), true);
                // The effect is attached to the buff's target, so the target must be set by the
                // time the delay expires.
                m_buff.GetTargetActor().GetController().GetActorRenderer().AddEffect(GetSkillEffectPos(), e);
                m_effect = e;
            }
        };
	}
	
	//触发
    public void BuffTrigger()
    {
        m_delay = new EffectDelay();
        m_delay.m_delayTime = m_delayTime / SkillCalculater.calculateBase;
        m_delay.m_time = 0;

        m_delay.m_action = () =>
        {
            if (GetEffectType() == BuffEnum.EffectType.Trigger)
            {
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(GetEffectResourceID(), true);
                m_buff.GetTargetActor().GetController().GetActorRenderer().AddEffect(GetSkillEffectPos(), m_effect);
            }
        };
    }
	
	//计数变化
	public void BuffCountChange()
	{
		// Does nothing until the delayed effect has been created.
		if (m_effect != null)
		{
			m_effect.InitCountText(m_buff.GetCount());
		}
	}

    //BUFF消失
    public void BuffEnd()
    {
        // Only an effect that was already created is removed, either by fading or by destroying it
        // directly, as the effect itself specifies.
        if (m_effect != null)
        {
            if (m_effect.GetIsDestoryByFade() == true)
            {
                m_effect.StartFade();
            }
            else
            {
                m_effect.DestroyByOther();
            }
        }
    }

	private int GetEffectResourceID()
	{
		return m_effectID;
	}
	
	private BuffEnum.EffectType GetEffectType()
	{
		return m_effectType;
	}
	
	private ActorEffectPos GetEffectPosition()
	{
		return m_effectPos;
	}
	
	private ActorEffectPos GetSkillEffectPos()
	{
        ActorEffectPos actorEffectPos = ActorEffectPos.None;

        // Maps the table's numeric position codes, not enum names, to attach points. Codes 1 and
        // 101 both give Pos, and any unlisted code, such as 7, falls back to Body.
        switch ((int)m_effectPos)
		{
		case 1:
                actorEffectPos = ActorEffectPos.Pos;
			break;
		case 101:
			actorEffectPos = ActorEffectPos.Pos;
			break;
		case 102:
			actorEffectPos = ActorEffectPos.Hurt;
			break;
		case 2:
			 actorEffectPos = ActorEffectPos.Foot;
			break;
		case 3:
			actorEffectPos = ActorEffectPos.Body;
			break;
		case 4:
			actorEffectPos = ActorEffectPos.LeftHand;
			break;
		case 5:
			actorEffectPos = ActorEffectPos.RightHand;
			break;
		case 6:
			actorEffectPos = ActorEffectPos.PrimaryWeapon;
			break;
		case 9:
			actorEffectPos = ActorEffectPos.PrefabChest;
			break;
		case 8:
			actorEffectPos = ActorEffectPos.Head;
			break;
		case 10:
			actorEffectPos = ActorEffectPos.WorldHead;
			break;
		case 11:
			actorEffectPos = ActorEffectPos.PrefabHurt;
			break;
        case 13:
            actorEffectPos = ActorEffectPos.SelfPos;
            break;
        case 50:
                actorEffectPos = ActorEffectPos.FlyBegin;
                break;
        default:
			actorEffectPos = ActorEffectPos.Body;
			break;
		}
		return actorEffectPos;
	}
}
