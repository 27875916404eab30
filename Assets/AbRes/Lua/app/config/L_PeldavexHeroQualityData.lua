-- Quality growth: the row of a hero at quality q is hero id + 10 * q (Property.GetHeroQualityPropertyGrow).
return {
    { ID = 101001010, HpGrow = 1.0, AtkGrow = 1.0, DefGrow = 1.0, ParryGrow = 1.0, HitGrow = 1.0, CritGrow = 1.0 },
    { ID = 101001020, HpGrow = 1.2, AtkGrow = 1.2, DefGrow = 1.2, ParryGrow = 1.2, HitGrow = 1.2, CritGrow = 1.2 },
    { ID = 101001030, HpGrow = 1.5, AtkGrow = 1.5, DefGrow = 1.5, ParryGrow = 1.5, HitGrow = 1.5, CritGrow = 1.5 },
    { ID = 101003010, HpGrow = 1.0, AtkGrow = 1.0, DefGrow = 1.0, ParryGrow = 1.0, HitGrow = 1.0, CritGrow = 1.0 },
    { ID = 101003020, HpGrow = 1.2, AtkGrow = 1.2, DefGrow = 1.2, ParryGrow = 1.2, HitGrow = 1.2, CritGrow = 1.2 },
    { ID = 101003030, HpGrow = 1.5, AtkGrow = 1.5, DefGrow = 1.5, ParryGrow = 1.5, HitGrow = 1.5, CritGrow = 1.5 },
}
