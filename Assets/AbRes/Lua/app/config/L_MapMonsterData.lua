-- A map monster and the level its fight uses.
return {
    { ID = 1, MonsterID = 20002000, levelData = 2 },
}
