-- Star growth: the row of a hero at star s is hero id + s (Property.GetHeroStarPropertyGrow).
return {
    { ID = 101001001, HpGrow = 1.0, AtkGrow = 1.0, DefGrow = 1.0, ParryGrow = 1.0, HitGrow = 1.0, CritGrow = 1.0 },
    { ID = 101001002, HpGrow = 1.1, AtkGrow = 1.1, DefGrow = 1.1, ParryGrow = 1.1, HitGrow = 1.1, CritGrow = 1.1 },
    { ID = 101001003, HpGrow = 1.2, AtkGrow = 1.2, DefGrow = 1.2, ParryGrow = 1.2, HitGrow = 1.2, CritGrow = 1.2 },
    { ID = 101003001, HpGrow = 1.0, AtkGrow = 1.0, DefGrow = 1.0, ParryGrow = 1.0, HitGrow = 1.0, CritGrow = 1.0 },
    { ID = 101003002, HpGrow = 1.1, AtkGrow = 1.1, DefGrow = 1.1, ParryGrow = 1.1, HitGrow = 1.1, CritGrow = 1.1 },
    { ID = 101003003, HpGrow = 1.2, AtkGrow = 1.2, DefGrow = 1.2, ParryGrow = 1.2, HitGrow = 1.2, CritGrow = 1.2 },
}
