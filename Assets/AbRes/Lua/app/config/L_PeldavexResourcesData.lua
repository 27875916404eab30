-- Resources by id (ResourcePoolManager): LoadType 1 loads Path through Resources; ResType 1 actor, 2 effect, 4 map.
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
    { ID = 900100001, Name = "world01_terrain", AbName = "", Path = "prefabs/world/world01_terrain.prefab", LoadType = 1, ResType = 4, IsKeep = 1, ClearNum = 3, LimitAmount = 50, PreloadAmount = 0 },
    { ID = 300001, Name = "zombie_01", AbName = "", Path = "prefabs/city/zombie_01.prefab", LoadType = 1, ResType = 1, IsKeep = 1, ClearNum = 3, LimitAmount = 10, PreloadAmount = 0 },
    { ID = 919503070, Name = "fx_zombie_dead", AbName = "", Path = "prefabs/city/fx_zombie_dead.prefab", LoadType = 1, ResType = 2, IsKeep = 1, ClearNum = 3, LimitAmount = 10, PreloadAmount = 0 },
    { ID = 920000001, Name = "bu_text", AbName = "", Path = "prefabs/city/bu_text.prefab", LoadType = 1, ResType = 4, IsKeep = 1, ClearNum = 3, LimitAmount = 20, PreloadAmount = 0 },
    { ID = 920001001, Name = "bu_barracks", AbName = "", Path = "prefabs/city/bu_barracks.prefab", LoadType = 1, ResType = 4, IsKeep = 1, ClearNum = 3, LimitAmount = 5, PreloadAmount = 0 },
}
