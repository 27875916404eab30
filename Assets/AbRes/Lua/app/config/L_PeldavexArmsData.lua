-- Troops (legion formations). ArmsType: 270 infantry, 271 archers, 272 cavalry (FormationBase.FormationServices).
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
}
