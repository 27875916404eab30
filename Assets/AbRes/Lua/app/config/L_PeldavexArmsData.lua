-- Troops (legion formations). ArmsType: 270 infantry, 271 archers, 272 cavalry, 274 traps, 275 the city wall
-- (FormationBase.FormationServices). 131029000 is the wall every legion battle's defender has (its HP is in L_Build20001);
-- 86004 a trap, fighting from the wall's towers.
-- ArmsSkill is in L_PeldavexLegionSkillData; Formation lists the soldiers of each row, up to FullNumber.
return {
    { ID = 600001, Name = 5001, ArmsModelId = 600001, ArmsType = 270, ArmsLevel = 1, AdvantageArms = { 272 }, InferiorityArms = { 271 },
      HP = 100, Attack = 10, Defense = 2, Speed = 3, Loading = 10, ArmsSkill = 510001, FullNumber = 10, Formation = { 5, 5 },
      FormationSpacing = { 1.2, 1.2 }, IsSpreadOutType = 0, AttackSpreadType = 0 },
    { ID = 600002, Name = 5002, ArmsModelId = 600002, ArmsType = 271, ArmsLevel = 1, AdvantageArms = { 270 }, InferiorityArms = { 272 },
      HP = 80, Attack = 12, Defense = 1, Speed = 3, Loading = 8, ArmsSkill = 510002, FullNumber = 10, Formation = { 5, 5 },
      FormationSpacing = { 1.2, 1.2 }, IsSpreadOutType = 0, AttackSpreadType = 0 },
    { ID = 600003, Name = 5003, ArmsModelId = 600003, ArmsType = 272, ArmsLevel = 1, AdvantageArms = { 271 }, InferiorityArms = { 270 },
      HP = 120, Attack = 11, Defense = 2, Speed = 5, Loading = 12, ArmsSkill = 510001, FullNumber = 8, Formation = { 4, 4 },
      FormationSpacing = { 1.5, 1.5 }, IsSpreadOutType = 0, AttackSpreadType = 0 },
    { ID = 131029000, Name = 5004, ArmsModelId = 61000, ArmsType = 275, ArmsLevel = 1, AdvantageArms = { 0 }, InferiorityArms = { 0 },
      HP = 0, Attack = 0, Defense = 5, Speed = 0, Loading = 0, ArmsSkill = 510002, FullNumber = 1, Formation = { 1 },
      FormationSpacing = { 1, 1 }, IsSpreadOutType = 0, AttackSpreadType = 0 },
    { ID = 86004, Name = 5005, ArmsModelId = 86004, ArmsType = 274, ArmsLevel = 1, AdvantageArms = { 270 }, InferiorityArms = { 0 },
      HP = 60, Attack = 15, Defense = 2, Speed = 0, Loading = 0, ArmsSkill = 510003, FullNumber = 1, Formation = { 1 },
      FormationSpacing = { 1, 1 }, IsSpreadOutType = 0, AttackSpreadType = 0 },
}
