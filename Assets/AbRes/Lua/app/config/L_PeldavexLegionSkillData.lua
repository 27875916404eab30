-- Legion skills: the troops' attacks (510001 melee, 510002 arrows flying straight) and the heroes' LSkill0/LSkill1.
-- Times in thousandths of a second; CarryBuff ids are in L_PeldavexLegionBuffData (-1 is an empty slot).
return {
    { ID = 510001, Name = 6001, Priority = 1, SkillType = 1, CastType = 1, FirstTarget = 1, TargetType = 1, TargetAI = 3, TargetAIParam = 1, Length = 3,
      FlyType = 0, DamageType = 1, InitialDamagePer = 1.0, AddDamagePer = 0, InitialDamage = 5, AddDamage = 0, Crit = 0,
      CarryBuff1 = -1, CarryBuff2 = -1, CarryBuff3 = -1, CarryBuff4 = -1, CarryBuff5 = -1,
      InitialCD = 0, CDTime = 1500, ActionTime = 1000, OnsetTime = 300, BloodDelayTime = 400 },
    { ID = 510002, Name = 6002, Priority = 1, SkillType = 1, CastType = 1, FirstTarget = 1, TargetType = 1, TargetAI = 3, TargetAIParam = 1, Length = 15,
      FlyType = 1, FlyStyle = 0, FlySpeed = 20, FlyEffect = 910000001, DamageType = 1, InitialDamagePer = 0.8, AddDamagePer = 0, InitialDamage = 5,
      AddDamage = 0, Crit = 0, CarryBuff1 = -1, CarryBuff2 = -1, CarryBuff3 = -1, CarryBuff4 = -1, CarryBuff5 = -1,
      InitialCD = 0, CDTime = 2000, ActionTime = 1000, OnsetTime = 400, BloodDelayTime = 500, IsDestoryimmediately = 1 },
    { ID = 500001, Name = 6003, Priority = 1, SkillType = 1, CastType = 1, FirstTarget = 1, TargetType = 1, TargetAI = 3, TargetAIParam = 1, Length = 3,
      FlyType = 0, DamageType = 1, InitialDamagePer = 1.5, AddDamagePer = 0, InitialDamage = 20, AddDamage = 0, Crit = 0,
      CarryBuff1 = -1, CarryBuff2 = -1, CarryBuff3 = -1, CarryBuff4 = -1, CarryBuff5 = -1,
      InitialCD = 0, CDTime = 1500, ActionTime = 1000, OnsetTime = 300, BloodDelayTime = 400 },
    { ID = 500002, Name = 6004, Priority = 5, BlackTime = 0, SkillType = 1, CastType = 1, FirstTarget = 1, TargetType = 1, TargetAI = 2, TargetAIParam = 0, Length = 10,
      FlyType = 0, DamageType = 1, InitialDamagePer = 2.0, AddDamagePer = 0, InitialDamage = 50, AddDamage = 0, Crit = 0,
      CarryBuff1 = 520001, CarryBuff2 = -1, CarryBuff3 = -1, CarryBuff4 = -1, CarryBuff5 = -1,
      InitialCD = 5000, CDTime = 15000, ActionTime = 1500, OnsetTime = 500, BloodDelayTime = 700 },
}
