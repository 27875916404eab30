/*
 * An editor-mode test harness that draws three IMGUI buttons. The init button loads game data and
 * spawns a hero pawn under this object. The normalSkill and bigSkill buttons make every spawned
 * pawn cast. Update advances each pawn by the frame's deltaTime, and each press of init adds one
 * more pawn to the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PawnSkillEditMgr : MonoBehaviour
{
    private static PawnSkillEditMgr m_instance;
    private List<PawnBase> m_pawnList = new List<PawnBase>();
    public void OnGUI()
    {
        if (GUI.Button(new Rect(20, 20, 100, 100), "normalSkill"))
        {
            for (int i = 0; i < m_pawnList.Count; i++)
            {
                m_pawnList[i].UseSkill();
            }
        }

        if (GUI.Button(new Rect(20, 120, 100, 100), "bigSkill"))
        {
            for (int i = 0; i < m_pawnList.Count; i++)
            {
                m_pawnList[i].UseBig();
            }
        }
        if (GUI.Button(new Rect(Screen.width - 100, 20, 100, 100), "init"))
        {
            // Game mode and data are set up before init, which reads hero and skill data from the
            // manager.
            GlobalValue.GameMode = GameEnum.GameType.Editor;
            GameDataManager.GetInstance().Initialize();
            init();
        }
    }

    /// <summary>
    /// Finds the scene instance on the first call and caches it; the result is null while none
    /// exists.
    /// </summary>
    public static PawnSkillEditMgr GetInstance()
    {
        if (m_instance == null)
            m_instance = FindObjectOfType<PawnSkillEditMgr>();
        return m_instance;
    }

    void init()
    {
        // Uses a fixed hero ID. The hero's two skill IDs, LSkill0 and LSkill1, fill slots 0 and 1
        // of the skill array.
        HeroData heroData = GameDataManager.GetInstance().GetHeroDataByID(101001000);
        //创建出rendererbase
        ActorRendererBase actorRenderBase = FightGameObjectCreator.CreateActorRendererInTransform(heroData.Resource, transform, true);
        PawnSkillBase.PawnSkillData[] skillSttingDatas = new PawnSkillBase.PawnSkillData[2];
        PawnSkillBase.PawnSkillData skill0 = new PawnSkillBase.PawnSkillData();
        PawnSkillBase.PawnSkillData skill1 = new PawnSkillBase.PawnSkillData();
        skill0.SetData(GameDataManager.GetInstance().GetFormationSkillDataById(heroData.LSkill0));
        skill1.SetData(GameDataManager.GetInstance().GetFormationSkillDataById(heroData.LSkill1));
        skillSttingDatas[0] = skill0;
        skillSttingDatas[1] = skill1;
        //创建pawnbase
        PawnBase pawn = new PawnBase(actorRenderBase, null, transform.name == "Formation", skillSttingDatas, false, false);
        pawn.IsHero = true;
        pawn.GetActorRenderer().SetScale(new Vector3(1.3f, 1.3f, 1.3f));
        pawn.GetActorRenderer().EnableEasyShadow();
        m_pawnList.Add(pawn);
    }

    void Update()
    {
        for (int i = 0; i < m_pawnList.Count; i++)
        {
            m_pawnList[i].UpdateByTime(Time.deltaTime);
        }
    }


}
