-- Monster layouts by the number of melee (Ad) and ranged (Ap) monsters; the entries are G_Position ids.
return {
    { ID = 1, MonsterCount = 2, Ad = { 1 }, Ap = { 3 } },
    { ID = 2, MonsterCount = 1, Ad = { 1 } },
    { ID = 3, MonsterCount = 1, Ap = { 3 } },
}
