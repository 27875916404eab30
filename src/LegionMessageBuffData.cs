/*
 * A buff record built from a numeric buff id and a value. The id is kept both as a raw number and
 * cast to LegionBuffType, and all three are exposed as read-only properties.
 */
using UnityEngine;


public class LegionMessageBuffData
{
    /// <summary>
    /// Each member's number is the buff id it stands for, which is why the constructor can cast the
    /// id straight to this type.
    /// </summary>
    public enum LegionBuffType
    {
		Unknown = 0,
        SaberAttackUp = 401,
		RiderAttackUp = 402,
        ArcherAttackUp = 403,
        SiegeAttackUp = 404,
        TrapAttackUp = 405,
        TroopsAndTrapAttackUp=407,
        TroopsAttackUp =408,
		AllianceBattleAttackUp=412,
        SaberDefenseUp = 420,
        RiderDefenseUp = 421,
        ArcherDefenseUp = 422,
        SiegeDefenseUp = 423,
        TrapDefenseUp = 424,
        TroopsAndTrapDefenseUp=426,
        TroopsDefenseUp =427,
		HelpTroopDefenseUp = 431,
        SaberHealthUp = 440,
        RiderHealthUp = 441,
        ArcherHealthUp = 442,
        SiegeHealthUp = 443,
        TroopsHealthUp =444,
		RebirthUp = 510,
        TroopsAttackUpWhileAttacker =569,
        TroopsAttackUpWhileDefender=570,
        TroopsAttackUpWhileBeatingMonster =571,
        TroopsDefenseUpWhileAttacker =573,
        TroopsDefenseUpWhileDefender=574,
        TroopsDefenseUpWhileBeatingMonster =575,
        TroopsHealthUpWhileAttacker =577,
        TroopsHealthUpWhileDefender=578,
        TroopsHealthUpWhileBeatingMonster =579,
    }
    
	private int m_buffID;
	private LegionBuffType m_buffType;
	private float m_buffValue;

    public LegionMessageBuffData(int id, float Value)
	{
		m_buffID=id;
		m_buffValue=Value;
		// The cast does not check the id. An id with no named member still gives an enum value,
		// just an unnamed one.
		m_buffType = (LegionBuffType)id;
	}


	public int BuffID
	{
		get
		{
			return m_buffID;
		}
	}
	public float BuffValue
	{
		get
		{
			return m_buffValue;
		}
	}
	public LegionBuffType BuffType
	{
		get
		{
			return m_buffType;
		}

	}
}
