/// <summary>
/// Read-only accessors for one actor's configuration record: ID, name and resource IDs, five skill
/// IDs, anger, range, order and move speed, death effects and audio, three base attributes, combat
/// stats and position ordering values. Only getters are declared. Most combat stats are floats, but
/// GetMagicDef returns an int.
/// </summary>
public interface ActorConfigData {
    int GetID();
    string GetName();
    int GetNameID();
    int GetResourceID();
    
    int GetSkillID0();
    int GetSkillID1();
    int GetSkillID2();
    int GetSkillID3();
    int GetSkillID4();
    
    float GetAngerSpeed();
    float GetStrikingDistance();
    int GetSequence();
    float GetMoveSpeed();

    int[] GetDeadEffect();
    int[] GetDeadEffectPos();
    float[] GetDeadEffectDelay();
    int GetAppearAudio();
	int GetDeadAudio ();
	int GetDeadAudioDelay ();

    int GetINT();
    int GetDEX();
    int GetSTR();
    
    float GetMaxHP();
    float GetAtk();
    float GetMagic();
    float GetDef();
    int GetMagicDef();
    float GetCrit();
    float GetParry();
    float GetHit();

	int GetPositionSequence();
	float GetAngerRatio ();

	int GetMonsterPositionWeight ();
}
