-- Server ids (FZ_ID) to the ids of these tables (CD_ID): heroes and skills.
return {
    { FZ_ID = 1001, CD_ID = 101001000 },
    { FZ_ID = 1003, CD_ID = 101003000 },
    { FZ_ID = 11001, CD_ID = 101001100 },
    { FZ_ID = 11002, CD_ID = 101001101 },
    { FZ_ID = 11003, CD_ID = 101001102 },
    { FZ_ID = 13001, CD_ID = 101003100 },
    { FZ_ID = 13002, CD_ID = 101003101 },
    { FZ_ID = 13003, CD_ID = 101003102 },
}
