/// <summary>
/// Holds one hero's configuration as public fields: identity and type, combat stats alongside
/// Grow-suffixed values, five Skill and five LSkill slots, resource, icon and cut-screen IDs, and
/// audio and death effect settings. Beyond the fields it has only GetID, which returns ID.
/// </summary>
public class HeroData
{
    /// <summary>
    /// FightGameObjectPreloader treats monster group IDs of 100000000 and above as hero IDs, and
    /// also looks heroes up by ID for cut-screens and summons.
    /// </summary>
    public int ID;
    public int Name;
    public int NameID;
    public int m_actorType;
    public int HeroType;
    public int m_sequence;
    public int m_row;
    public int m_position;
    public float strikingDistance;
    public float speed;
    public float m_getAnger;
    public int[] DeadEffect;
    public int[] DeadEffectPos;
    public float[] DeadEffectDelay;
    /// <summary>
    /// Skill0 to Skill4 form one numbered set and LSkill0 to LSkill4 a separate one; nothing in
    /// this class links them.
    /// </summary>
    public int Skill0;
    public int Skill1;
    public int Skill2;
    public int Skill3;
    public int Skill4;
    public int Resource;
    public string Icon;
    /// <summary>
    /// Added to the preload list only for heroes whose ID is above 100000000.
    /// </summary>
    public int CutScreen;
    public int m_bornAudio;
    public int DeadAudio;
    public int DeadAudioDelay;
    public int PositionSequence;
    public float AngerRatio;
    public int GrowType;
    public int m_str;
    public int m_dex;
    public int m_intellect;
    public float hP;
    public float HpGrow;
    public float atk;
    public float AtkGrow;
    public float def;
    public float DefGrow;
    public float Crit;
    public float CritGrow;
    public float Hit;
    public float HitGrow;
    public float Parry;
    public float ParryGrow;
    public int critPer;
    public int magicCrit;
    public float m_magicCritPer;
    public float m_critHurt;
    public float hPRecover;
    public float mPRecover;
    public float HitPro;
    public int m_dodge;
    public float m_dodgePro;
    public int m_defBreak;
    public int m_magicDefBreak;
    public float m_healthy;
    public float m_receiveHealthy;
    public float m_saveMP;
    public int m_hPSteal;
    public float m_hPStealPer;
    public int m_hurtBack;
    public float m_hurtBackPer;
    public int m_addHurt;
    public float m_addHurtPer;
    public int m_reduceHurt;
    public float m_reduceHurtPer;
    public float m_hPGrow;
    public float m_atkGrow;
    public float m_magicGrow;
    public float m_defGrow;
    public float m_magicDefGrow;
    public float m_critGrow;
    public float m_critPerGrow;
    public float m_magicCritGrow;
    public float m_magicCritPerGrow;
    public float m_critHurtGrow;
    public float m_hPRecoverGrow;
    public float m_mPRecoverGrow;
    public float m_hitGrow;
    public float m_hitProGrow;
    public float m_dodgeGrow;
    public float m_dodgeProGrow;
    public float m_defBreakGrow;
    public float m_magicDefBreakGrow;
    public float m_healthyGrow;
    public float m_receiveHealthyGrow;
    public float m_saveMPGrow;
    public float m_hPStealGrow;
    public float m_hPStealPerGrow;
    public float m_hurtBackGrow;
    public float m_hurtBackPerGrow;
    public float m_addHurtGrow;
    public float m_addHurtPerGrow;
    public float m_reduceHurtGrow;
    public float m_reduceHurtGrowPer;
    public int ArmsType;
    public int LSkill0;
    public int LSkill1;
    public int LSkill2;
    public int LSkill3;
    public int LSkill4;
    /// <summary>
    /// Defaults to an empty string rather than null.
    /// </summary>
    public string m_description = string.Empty;

    public int GetID()
    {
        return ID;
    }
}
