-- Heroes: a melee hero and a ranged healer (the default PvE attackers of FightSceneManager.PlayerCharacterID).
-- Skill0..Skill2 are in L_PeldavexSkillData, LSkill0..LSkill4 (their legion skills, all different) in L_PeldavexLegionSkillData.
return {
    { ID = 101001000, Name = 1001, NameID = 1001, HeroType = 1, m_sequence = 1, PositionSequence = 1, strikingDistance = 2, speed = 3, m_getAnger = 100,
      Skill0 = 101001100, Skill1 = 101001101, Skill2 = 101001102, Skill3 = 0, Skill4 = 0, Resource = 101001000, Icon = "hero_101001000", CutScreen = 0,
      AngerRatio = 1, GrowType = 2, m_str = 10, m_dex = 8, m_intellect = 5,
      hP = 3000, HpGrow = 100, atk = 100, AtkGrow = 10, def = 10, DefGrow = 1, Crit = 100, CritGrow = 1, Hit = 0, HitGrow = 0, Parry = 50, ParryGrow = 1,
      hPRecover = 0, mPRecover = 0, ArmsType = 270, LSkill0 = 500001, LSkill1 = 500002,
      LSkill2 = 500003, LSkill3 = 500004, LSkill4 = 500005 },
    { ID = 101003000, Name = 1003, NameID = 1003, HeroType = 2, m_sequence = 2, PositionSequence = 2, strikingDistance = 6, speed = 3, m_getAnger = 100,
      Skill0 = 101003100, Skill1 = 101003101, Skill2 = 101003102, Skill3 = 0, Skill4 = 0, Resource = 101003000, Icon = "hero_101003000", CutScreen = 0,
      AngerRatio = 1, GrowType = 2, m_str = 5, m_dex = 10, m_intellect = 8,
      hP = 2400, HpGrow = 80, atk = 90, AtkGrow = 9, def = 6, DefGrow = 1, Crit = 150, CritGrow = 1, Hit = 0, HitGrow = 0, Parry = 20, ParryGrow = 1,
      hPRecover = 0, mPRecover = 0, ArmsType = 271, LSkill0 = 500001, LSkill1 = 500002,
      LSkill2 = 500003, LSkill3 = 500004, LSkill4 = 500005 },
}
