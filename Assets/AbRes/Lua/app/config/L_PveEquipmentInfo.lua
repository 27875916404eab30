-- Hero equipment by id and layer: each property pair is { property id, amount } (1 = max HP, 3 = ATK).
return {
    { EquitpmentID = 300001, PVELayer = 1, BaseProperty = { 3, 50 } },
    { EquitpmentID = 300002, PVELayer = 1, BaseProperty = { 1, 500 }, ExtraGreen = { 3, 10 } },
}
