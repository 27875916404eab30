-- Levels: level 1 (FightSceneManager.LevelID) has two waves (StepAmount) of monster group 1; level 2, the map monster's,
-- one wave of group 2.
return {
    { ID = 1, LevelNameID = 4001, LevelDescribeId = 4001, ChapterID = 1, LastLevelID = 0, NextLevelID = 2, MonsterGroupID = 1, DropGroupID = 0, SceneID = 900000001, StepAmount = 2 },
    { ID = 2, LevelNameID = 4002, LevelDescribeId = 4002, ChapterID = 1, LastLevelID = 1, NextLevelID = 0, MonsterGroupID = 2, DropGroupID = 0, SceneID = 900000001, StepAmount = 1 },
}
