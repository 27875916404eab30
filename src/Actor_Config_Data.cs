/// <summary>
/// Adapts raw hero and monster table records to the common ActorConfigData shape, so actor code can
/// read stats, skills, death effects and audio through the same getter names whichever kind it
/// holds. Each class keeps the record passed to its constructor and forwards most getters to one of
/// its fields without a null check, so the record must be non-null. Where a kind has no matching
/// field, the getter returns a constant 0 or an empty string. Heroes also expose per-stat growth
/// values, while monsters expose level, type, death anger and a red-eye value.
/// </summary>
public class HeroConfigData : ActorConfigData
{
	private  HeroData m_heroData;
    public HeroConfigData(HeroData data)
    {
        m_heroData = data;
    }
	public HeroData GetHeroData(){
		return m_heroData;
	}
	public int GetID(){
		return m_heroData.GetID();
	}
	/// <summary>
	/// Resolves the Name field, a language-table ID, into display text through GameDataManager.
	/// GetNameID returns the raw ID for callers that resolve it themselves.
	/// </summary>
	public string GetName(){
		return GameDataManager.GetInstance().GetLanguageDescriptionContent(m_heroData.Name);
	}
    public int GetNameID()
    {
        return m_heroData.Name;
    }
	public int GetResourceID(){
		return m_heroData.Resource;
	}
	public int GetSkillID0(){
		return m_heroData.Skill0;
	}
	public int GetSkillID1(){
		return m_heroData.Skill1;
	}
	public int GetSkillID2(){
		return m_heroData.Skill2;
	}
	public int GetSkillID3(){
		return m_heroData.Skill3;
	}
	public int GetSkillID4(){
		return m_heroData.Skill4;
	}
	public float GetAngerSpeed(){
		return m_heroData.m_getAnger;
	}
	public float GetStrikingDistance(){
		return m_heroData.strikingDistance;
	}
	public int GetSequence(){
		return m_heroData.m_sequence;
	}
	public float GetMoveSpeed(){
		return m_heroData.speed;
	}
	public int GetDEX(){
		return m_heroData.m_dex;
	}
	public int GetINT(){
		return m_heroData.m_intellect;
	}
	public int GetSTR(){
		return m_heroData.m_str;
	}
	public float GetMaxHP(){
		return m_heroData.hP;
	}
    /// <summary>
    /// The Grow getters exist only on HeroConfigData and MonsterConfigData defines none of them, so
    /// code that calls them needs a hero config.
    /// </summary>
    public float hPGrow() {
        return m_heroData.HpGrow;
    }
    public float GetAtk() {
        return m_heroData.atk;
    }
    public float AtkGrow() {
        return m_heroData.AtkGrow;
    }
	/// <summary>
	/// Magic attack and magic defense are not read from the record; both return a fixed 0.
	/// </summary>
	public float GetMagic ()
	{
		return 0;
	}
	public float GetDef ()
	{
		return m_heroData.def;
	}
    public float DefGrow() {
        return m_heroData.DefGrow;
    }
	public int GetMagicDef (){
		return 0;
	}
	/// <summary>
	/// Casts the stored integer straight to PropertyGrowType. C# accepts any integer in this cast,
	/// so a value outside the enum's members gives an unnamed enum value rather than an error.
	/// </summary>
	public PropertyGrowType GetGrowType(){
		return (PropertyGrowType)(m_heroData.GrowType);
	}
	public float GetHpRecovery(){
		return m_heroData.hPRecover;
	}
	public float GetMpRecovery(){
		return m_heroData.mPRecover;
	}
	public  float GetParry(){
		return m_heroData.Parry;
	}
    public float ParryGrow() {
        return m_heroData.ParryGrow;
    }
	public  float GetCrit(){
		return m_heroData.Crit;
	}
	public  float CritGrow(){
		return m_heroData.CritGrow;
	}
	public  float GetHit(){
		return m_heroData.Hit;
	}
	public float HitGrow(){
		return m_heroData.HitGrow;
	}
	public string GetHeadIcon(){
		return m_heroData.Icon;
	}
	public int[] GetDeadEffect(){
		return m_heroData.DeadEffect;
	}
	public int[] GetDeadEffectPos(){
		return m_heroData.DeadEffectPos;
	}
    public float[] GetDeadEffectDelay() {
        return m_heroData.DeadEffectDelay;
    }
	public int GetAppearAudio()	{
		return m_heroData.m_bornAudio;
	}
	public int GetDeadAudio(){
		return m_heroData.DeadAudio;
	}
	public int GetDeadAudioDelay(){
		return m_heroData.DeadAudioDelay;
	}
    public int GetPositionSequence() {
        return m_heroData.PositionSequence;
    }
    public int CutScreen() {
        return m_heroData.CutScreen;
    }

    /// <summary>
    /// GetAngerGain and GetAngerRatio both return AngerRatio, so either name gives the same value.
    /// </summary>
    public float GetAngerGain()
    {
        return m_heroData.AngerRatio;
    }
    public float GetAngerRatio()
    {
        return m_heroData.AngerRatio;
    }
    public int GetMonsterPositionWeight()
    {
        return 0;    // 英雄没有站位权重
    }
}
public class MonsterConfigData : ActorConfigData
{
    private MonsterData m_monsterData;

    public MonsterConfigData(MonsterData data)
    {
        m_monsterData = data;
    }
    public MonsterData GetMonsterData() {
        return m_monsterData;
    }
    public int GetID() 
    {
        return m_monsterData.ID;
    }
    public int GetNameID()
    {
        return m_monsterData.MonsterNameID;
    }

    /// <summary>
    /// Unlike the hero version, this does not resolve MonsterNameID through the language table and
    /// always returns an empty string, so a monster's display name has to be built from GetNameID.
    /// </summary>
    public string GetName()
    {
        return "";
    }
    public int GetMonsterPositionWeight() {
        return m_monsterData.PositionWeight;
    }
    public int GetMonsterType()
    {
        return m_monsterData.MonsterType;
    }

    public int GetResourceID()
    {
        return m_monsterData.Resource;
    }
    public int GetSkillID0()
    {
        return m_monsterData.Skill0;
    }
    public int GetSkillID1()
    {
        return m_monsterData.Skill1;
    }
    public int GetSkillID2()
    {
        return m_monsterData.Skill2;
    }
    public int GetSkillID3()
    {
        return m_monsterData.Skill3;
    }
    public int GetSkillID4()
    {
        return m_monsterData.Skill4;
    }
    public float GetAngerSpeed()
    {
        return m_monsterData.m_getAnger;
    }
    public float GetStrikingDistance()
    {
        return m_monsterData.strikingDistance;
    }
    public float GetMoveSpeed()
    {
        return m_monsterData.speed;
    }
    /// <summary>
    /// Level is read only on the monster side; HeroConfigData has no level getter.
    /// </summary>
    public int GetLevel()
    {
        return m_monsterData.Level;
    }

    public int[] GetDeadEffect()
    {
        return m_monsterData.DeadEffect;
    }
    public int[] GetDeadEffectPos()
    {
        return m_monsterData.DeadEffectPos;
    }
    public float[] GetDeadEffectDelay()
    {
        return m_monsterData.DeadEffectDelay;
    }
    public int GetAppearAudio()
    {
        return m_monsterData.m_bornAudio;
    }
    public int GetDeadAudio()
    {
        return m_monsterData.DeadAudio;
    }
    public int GetDeadAudioDelay()
    {
        return m_monsterData.DeadAudioDelay;
    }

    public float GetMaxHP()
    {
        return m_monsterData.hP;
    }
    public float GetAtk()
    {
        return m_monsterData.atk;
    }
    public float GetDef()
    {
        return m_monsterData.def;
    }
    public float GetCrit()
    {
        return m_monsterData.Crit;
    }
    public float GetParry()
    {
        return m_monsterData.Parry;
    }
    public float GetHit()
    {
        return m_monsterData.Hit;
    }
    /// <summary>
    /// DieAnger has no hero counterpart, so it can only be read through a monster config.
    /// </summary>
    public float DieAnger()
    {
        return m_monsterData.DieAnger;
    }
    public float GetAngerRatio()
    {
        return m_monsterData.AngerRatio;
    }
    /// <summary>
    /// Returns the record's integer unchanged rather than a bool, so callers compare it themselves.
    /// </summary>
    public int IsRedEye()
    {
        return m_monsterData.m_isRedEye;
    }
    /// <summary>
    /// Magic, magic defense, the three attributes, position sequence and sequence are not read from
    /// the monster record and all return 0, just as the hero side returns 0 for position weight.
    /// </summary>
    public int GetMagicDef()
    {
        return 0;
    }
    public float GetMagic()
    {
        return 0;
    }
    public int GetSTR()
    {
        return 0;
    }
    public int GetDEX()
    {
        return 0;
    }
    public int GetINT()
    {
        return 0;
    }
    public int GetPositionSequence() {
        return 0;
    }
    public int GetSequence() {
        return 0;
    }
}
