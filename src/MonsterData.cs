/// <summary>
/// Holds one monster's configuration as public fields: stats, five skill slots, and resource, icon,
/// drop, audio and death effect values, with GetID returning ID. FightGameObjectPreloader reads
/// these rows for monster group IDs below 100000000 and for summon buffs.
/// </summary>
public class MonsterData
{
    public int ID;
    public int MonsterNameID;
    public float strikingDistance;
    public int PositionWeight;
    public int MonsterType;
    public float DieAnger;
    public float hP;
    public float atk;
    public float def;
    public float Parry;
    public float Hit;
    public float Crit;
    public float speed;
    public float m_getAnger;
    public int[] DeadEffect;
    public int[] DeadEffectPos;
    public float[] DeadEffectDelay;
    public int Skill0;
    public int Skill1;
    public int Skill2;
    public int Skill3;
    public int Skill4;
    public int m_money;
    public int Resource;
    public int m_headIcon;
    public int Level;
    public int m_star;
    public int m_grade;
    public int m_deadEffect;
    public int m_bornAudio;
    public int DeadAudio;
    public int DeadAudioDelay;
    public int[] m_bloodDrop;
    public int m_deadDrop;
    public int m_attributeID;
    public int m_isRedEye;
    public float AngerRatio;
    /// <summary>
    /// Starts as an empty string rather than null.
    /// </summary>
    public string m_description = string.Empty;

    public int GetID()
    {
        return ID;
    }
}
