-- Monsters: MonsterType 1 melee, 0 ranged (G_Formation places them); their skills are in L_PeldavexSkillData. Their ids
-- stay below 100000000: the battle preload takes a monster group's entries from 100000000 up for heroes.
return {
    { ID = 20001000, MonsterNameID = 1101, MonsterType = 1, PositionWeight = 1, Level = 1, hP = 800, atk = 60, def = 5, Parry = 50, Hit = 0, Crit = 50,
      speed = 3, strikingDistance = 2, m_getAnger = 100, DieAnger = 100, AngerRatio = 1, Skill0 = 200001100, Skill1 = 0, Skill2 = 0, Skill3 = 0, Skill4 = 0,
      Resource = 200001000, m_isRedEye = 0 },
    { ID = 20002000, MonsterNameID = 1102, MonsterType = 0, PositionWeight = 2, Level = 1, hP = 600, atk = 70, def = 3, Parry = 20, Hit = 0, Crit = 80,
      speed = 3, strikingDistance = 6, m_getAnger = 100, DieAnger = 100, AngerRatio = 1, Skill0 = 200002100, Skill1 = 0, Skill2 = 0, Skill3 = 0, Skill4 = 0,
      Resource = 200002000, m_isRedEye = 1 },
}
