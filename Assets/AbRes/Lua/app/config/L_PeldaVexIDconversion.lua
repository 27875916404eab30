-- Server ids (FZ_ID) to the ids of these tables (CD_ID): heroes and skills.
return {
    { FZ_ID = 1001, CD_ID = 101001000 },
    { FZ_ID = 1003, CD_ID = 101003000 },
    { FZ_ID = 11001, CD_ID = 101001100 },
    { FZ_ID = 11002, CD_ID = 101001101 },
}
