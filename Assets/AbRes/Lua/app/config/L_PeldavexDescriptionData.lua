-- Texts by Index, for the Name ids of the other tables.
return {
    { Index = 1001, Des = "Swordsman" },
    { Index = 1003, Des = "Archer" },
    { Index = 2001, Des = "Slash" },
    { Index = 2002, Des = "Whirlwind" },
    { Index = 3001, Des = "Battle Cry" },
    { Index = 3002, Des = "Stun" },
    { Index = 4001, Des = "The Old Road" },
}
