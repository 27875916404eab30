-- The city wall's HP by wall level.
return {
    { Lv = 1, hP = 5000 },
    { Lv = 2, hP = 8000 },
}
