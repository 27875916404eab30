-- Resources by id (ResourcePoolManager): LoadType 1 loads Path through Resources; ResType 1 actor, 2 effect, 4 map, 5 interface (the legion battle's
-- field, wall and formations, 61000 to 61003).
return {
    { ID = 101001000, Name = "hero_101001000", AbName = "", Path = "prefabs/fight/hero_101001000.prefab", LoadType = 1, ResType = 1, IsKeep = 0, ClearNum = 3, LimitAmount = 10, PreloadAmount = 1 },
    { ID = 101003000, Name = "hero_101003000", AbName = "", Path = "prefabs/fight/hero_101003000.prefab", LoadType = 1, ResType = 1, IsKeep = 0, ClearNum = 3, LimitAmount = 10, PreloadAmount = 1 },
    { ID = 200001000, Name = "monster_200001000", AbName = "", Path = "prefabs/fight/monster_200001000.prefab", LoadType = 1, ResType = 1, IsKeep = 0, ClearNum = 3, LimitAmount = 10, PreloadAmount = 1 },
    { ID = 200002000, Name = "monster_200002000", AbName = "", Path = "prefabs/fight/monster_200002000.prefab", LoadType = 1, ResType = 1, IsKeep = 0, ClearNum = 3, LimitAmount = 10, PreloadAmount = 1 },
    { ID = 600001, Name = "arms_600001", AbName = "", Path = "prefabs/fight/arms_600001.prefab", LoadType = 1, ResType = 1, IsKeep = 0, ClearNum = 3, LimitAmount = 40, PreloadAmount = 10 },
    { ID = 600002, Name = "arms_600002", AbName = "", Path = "prefabs/fight/arms_600002.prefab", LoadType = 1, ResType = 1, IsKeep = 0, ClearNum = 3, LimitAmount = 40, PreloadAmount = 10 },
    { ID = 600003, Name = "arms_600003", AbName = "", Path = "prefabs/fight/arms_600003.prefab", LoadType = 1, ResType = 1, IsKeep = 0, ClearNum = 3, LimitAmount = 40, PreloadAmount = 8 },
    { ID = 910000001, Name = "effect_arrow", AbName = "", Path = "prefabs/fight/effect_arrow.prefab", LoadType = 1, ResType = 2, IsKeep = 0, ClearNum = 3, LimitAmount = 20, PreloadAmount = 2 },
    { ID = 900000001, Name = "map_900000001", AbName = "", Path = "prefabs/fight/map_900000001.prefab", LoadType = 1, ResType = 4, IsKeep = 0, ClearNum = 3, LimitAmount = 1, PreloadAmount = 0 },
    { ID = 61000, Name = "wall_61000", AbName = "", Path = "prefabs/lord/wall_61000.prefab", LoadType = 1, ResType = 4, IsKeep = 0, ClearNum = 3, LimitAmount = 1, PreloadAmount = 0 },
    { ID = 61001, Name = "formation_61001", AbName = "", Path = "prefabs/lord/formation_61001.prefab", LoadType = 1, ResType = 4, IsKeep = 0, ClearNum = 3, LimitAmount = 32, PreloadAmount = 0 },
    { ID = 61002, Name = "formation_61002", AbName = "", Path = "prefabs/lord/formation_61002.prefab", LoadType = 1, ResType = 4, IsKeep = 0, ClearNum = 3, LimitAmount = 4, PreloadAmount = 0 },
    { ID = 61003, Name = "formation_61003", AbName = "", Path = "prefabs/lord/formation_61003.prefab", LoadType = 1, ResType = 4, IsKeep = 0, ClearNum = 3, LimitAmount = 4, PreloadAmount = 0 },
    { ID = 86004, Name = "trap_86004", AbName = "", Path = "prefabs/lord/trap_86004.prefab", LoadType = 1, ResType = 1, IsKeep = 0, ClearNum = 3, LimitAmount = 4, PreloadAmount = 0 },
    { ID = 933006000, Name = "scene_933006000", AbName = "", Path = "prefabs/lord/scene_933006000.prefab", LoadType = 1, ResType = 4, IsKeep = 0, ClearNum = 3, LimitAmount = 1, PreloadAmount = 0 },
    { ID = 919503010, Name = "effect_919503010", AbName = "", Path = "prefabs/lord/effect_919503010.prefab", LoadType = 1, ResType = 2, IsKeep = 0, ClearNum = 3, LimitAmount = 2, PreloadAmount = 0 },
    { ID = 919503020, Name = "effect_919503020", AbName = "", Path = "prefabs/lord/effect_919503020.prefab", LoadType = 1, ResType = 2, IsKeep = 0, ClearNum = 3, LimitAmount = 32, PreloadAmount = 0 },
    { ID = 919503030, Name = "effect_919503030", AbName = "", Path = "prefabs/lord/effect_919503030.prefab", LoadType = 1, ResType = 2, IsKeep = 0, ClearNum = 3, LimitAmount = 2, PreloadAmount = 0 },
    { ID = 65002, Name = "ui_hp_65002", AbName = "", Path = "prefabs/fight/ui_hp_65002.prefab", LoadType = 1, ResType = 5, IsKeep = 0, ClearNum = 3, LimitAmount = 40, PreloadAmount = 0 },
}
