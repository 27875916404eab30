/*
 * Provides a test scene for pawn skills. The "init" button switches to Editor mode, loads game
 * data and spawns a fixed hero with its two skills. The other buttons fire normal or big skills on
 * every spawned pawn, and Update ticks them each frame.
 */
using UnityEngine;

public partial class PawnSkillEditMgr : MonoBehaviour {

	public void OnGUI()
	{
		if (GUI.Button(new Rect(20,20,100,100), "normalSkill"))
		{
			for (int i = 0; i< m_pawnList.Count; ++i)
			{
				m_pawnList[i].UseSkill();
			}
		}

		if (GUI.Button(new Rect(20,120,100,100), "bigSkill"))
		{
			for (int i = 0; i< m_pawnList.Count; ++i)
			{
				m_pawnList[i].UseBig();
			}
		}

		// "init" must be pressed before the skill buttons do anything. Each press adds another
		// hero to the list.
		if (GUI.Button(new Rect(Screen.width - 100,20,100,100), "init"))
		{
			GlobalValue.GameMode = GameEnum.GameType.Editor;
			GameDataManager.GetInstance().Initialize();
			init();
		}
	}
	static PawnSkillEditMgr m_instance;
	public static PawnSkillEditMgr GetInstance()
	{
		if (m_instance == null)
		{
			// The scene lookup runs until a PawnSkillEditMgr is found, and the result is then
			// cached.
			m_instance = GameObject.FindObjectOfType<PawnSkillEditMgr>();
		}
		return m_instance;
	}
	void init()
	{
		HeroData hero = GameDataManager.GetInstance().GetHeroDataByID(101001000);
		ActorRendererBase actor = FightGameObjectCreator.CreateActorRendererInTransform(hero.Resource, transform, true);

		PawnSkillBase.PawnSkillData[] data = new PawnSkillBase.PawnSkillData[2];
		PawnSkillBase.PawnSkillData formationSkillData = new PawnSkillBase.PawnSkillData();
		PawnSkillBase.PawnSkillData formationSkillData1 = new PawnSkillBase.PawnSkillData();
		formationSkillData.SetData(GameDataManager.GetInstance ().GetFormationSkillDataById (hero.LSkill0));
		formationSkillData1.SetData(GameDataManager.GetInstance ().GetFormationSkillDataById (hero.LSkill1));	
		data[0] = formationSkillData;
		data[1] = formationSkillData1;
		// No controller is passed, so this hero belongs to no formation.
		PawnBase character = new PawnBase(actor, null,this.name == "Formation", data);
		character.IsHero = true;
		character.GetActorRenderer().SetScale(new Vector3(1.3f,1.3f,1.3f));
		character.GetActorRenderer().EnableEasyShadow();
		
		m_pawnList.Add(character);
	}
	void Update () 
	{
		for (int i = 0 ; i< m_pawnList.Count; ++i)
		{
			// Pawns are advanced by the frame delta here, since no formation controller ticks
			// them.
			m_pawnList[i].UpdateByTime(Time.deltaTime);
		}
	}
}
