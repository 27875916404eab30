-- Monster places (x, z), lightest Weight first: the last row has the highest weight.
return {
    { ID = 1, Weight = 1, Position = { 3, 0 } },
    { ID = 2, Weight = 1, Position = { 3, 2 } },
    { ID = 3, Weight = 2, Position = { 6, 0 } },
    { ID = 4, Weight = 2, Position = { 6, 2 } },
}
