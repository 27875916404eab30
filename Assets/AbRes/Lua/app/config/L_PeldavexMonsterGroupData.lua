-- The monsters of a group, wave by wave (StageType 1 is the first wave).
return {
    { ID = 1, MonsterGroupID = 1, StageType = 1, MonsterID = 20001000, Position = { 3, 0 } },
    { ID = 2, MonsterGroupID = 1, StageType = 1, MonsterID = 20002000, Position = { 6, 0 } },
    { ID = 3, MonsterGroupID = 1, StageType = 2, MonsterID = 20001000, Position = { 3, 0 } },
    { ID = 4, MonsterGroupID = 2, StageType = 1, MonsterID = 20002000, Position = { 6, 0 } },
}
