-- The opening legion battle (Type 1 rows): Data1 2 is the attacker, otherwise the defender; Data2 a troop (L_PeldavexArmsData)
-- with Data3 soldiers (the defender's archers stand on its wall, 86004 are its traps), or, when Data3 is 1, a hero (L_PeldavexHeroData) of colour Data5.
return {
    { Type = 1, Data1 = 2, Data2 = 600001, Data3 = 100, Data4 = 0, Data5 = 0 },
    { Type = 1, Data1 = 2, Data2 = 600002, Data3 = 100, Data4 = 0, Data5 = 0 },
    { Type = 1, Data1 = 2, Data2 = 101001000, Data3 = 1, Data4 = 0, Data5 = 1 },
    { Type = 1, Data1 = 1, Data2 = 600003, Data3 = 120, Data4 = 0, Data5 = 0 },
    { Type = 1, Data1 = 1, Data2 = 600002, Data3 = 40, Data4 = 0, Data5 = 0 },
    { Type = 1, Data1 = 1, Data2 = 86004, Data3 = 8, Data4 = 0, Data5 = 0 },
}
