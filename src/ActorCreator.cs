/// <summary>
/// Builds battle actors (heroes, monsters, map monsters, clones, summons and video-play actors) for
/// a FightManager from records held by the GameDataManager singleton. Most factories follow one
/// path: look up the hero or monster table by an ID, then construct the actor with that record and
/// the manager. The HeroVo overload instead checks the data its value object already carries. When
/// the record is null the method returns null and logs only if GlobalValue.IsDebug is set, so
/// outside debug the failure is silent and every caller must null-check the result.
/// </summary>
public class ActorCreator {
	public ActorCreator(){}
	public static Hero CreateHero(int heroID, FightManager manager)	{
		Hero hero = null;
		HeroData heroData = GameDataManager.GetInstance().GetHeroDataByID(heroID);
		if (heroData != null) 
        {
			hero = new Hero(heroData, manager);
		} 
        else if (GlobalValue.IsDebug) 
        {
			GlobalValue.DebugWarning("CreateHero ID "+heroID+" is wrong!");
		}
		return hero;
	}
    /// <summary>
    /// No table lookup happens here. heroVo is read directly, so it must be non-null, and its
    /// HeroData is the value that gets checked. The whole Vo, not just its data, goes to the Hero
    /// constructor.
    /// </summary>
    public static Hero CreateHero(HeroVo heroVo, FightManager manager)
    {
        Hero hero = null;
        if (heroVo.HeroData == null)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("HeroData is Null!");
            }
            return null;
        }
        hero = new Hero(heroVo, manager);
        return hero;
    }
    public static Monster CreateMonster(int monsterID, FightManager manager)
    {
        Monster monster = null;
        MonsterData monsterData = GameDataManager.GetInstance().GetMonsterDataByID(monsterID);
        if (monsterData != null)
        {
            monster = new Monster(monsterData, manager);
        }
        else if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugWarning("CreateMonster ID " + monsterID + " is wrong!");
        }
        return monster;
    }
    /// <summary>
    /// The parameter is the map monster's value object, not an ID. Its MonsterID selects the
    /// monster record, and both the record and the object are passed to MapMonster.
    /// </summary>
    public static MapMonster CreateMapMonster(MapMonsterVo monsterID, FightManager manager)
    {
        MapMonster mapMonster = null;
        MonsterData monsterData = GameDataManager.GetInstance().GetMonsterDataByID(monsterID.MonsterID);
        if (monsterData != null)
        {
            mapMonster = new MapMonster(monsterData, monsterID, manager);
        }
        else if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugWarning("CreatingMapMonster ID " + monsterID + " is Wrong!");
        }
        return mapMonster;
    }
	/// <summary>
	/// The clone takes the supplied Property together with the hero record for actorID, so actorID
	/// must be a hero-table ID.
	/// </summary>
	public static CloneHero CreateCloneHero(Property property, int actorID, FightManager manager)	{
		CloneHero cloneHero = null;
        HeroData heroData = GameDataManager.GetInstance().GetHeroDataByID(actorID);
		if (heroData != null) {
			cloneHero = new CloneHero (property, heroData, manager);
		} else if(GlobalValue.IsDebug){
			GlobalValue.DebugWarning("CloneHero ID "+actorID+" is wrong!");
		}
		return cloneHero;
	}
    public static Summon CreateSummonHero(int summonID, FightManager manager)
    {
        Summon summon = null;
        HeroData heroData = GameDataManager.GetInstance().GetHeroDataByID(summonID);
        if (heroData != null)
        { 
            summon = new Summon(heroData, manager);
        }
        else if(GlobalValue.IsDebug)
        {
            GlobalValue.DebugWarning("Summon ID " + summonID + "is wrong!");
        }
        return summon;
    }
    /// <summary>
    /// Same steps as CreateSummonHero but reads the monster table. Both methods log the same
    /// message, so a warning does not show which table failed.
    /// </summary>
    public static Summon CreateSummonMonster(int summonID, FightManager manager)
    {
        Summon summon = null;
        MonsterData data = GameDataManager.GetInstance().GetMonsterDataByID(summonID);
        if (data != null)
        {
            summon = new Summon(data, manager);
        }
        else if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugWarning("Summon ID " + summonID + "is wrong!");
        }
        return summon;
    }
    public static VideoPlayActor CreateVideoPlayActor(int actorID, FightManager manager)
    {
        VideoPlayActor videoPlayActor = null;
        HeroData heroData = GameDataManager.GetInstance().GetHeroDataByID(actorID);
        if (heroData != null)
        {
            videoPlayActor = new VideoPlayActor(heroData, manager);
        }
        else if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugWarning("CreateVideoPlay ID " + actorID + "is wrong!");
        }
        return videoPlayActor;
    }
    /// <summary>
    /// This reads the monster table despite the local variable's name, so its IDs belong to a
    /// different table than those of CreateVideoPlayActor.
    /// </summary>
    public static VideoPlayActor CreateVideoPlayActorMonster(int actorID, FightManager manager)
    {
        VideoPlayActor videoPlayActor = null;
        MonsterData heroData = GameDataManager.GetInstance().GetMonsterDataByID(actorID);
        if (heroData != null)
        {
            videoPlayActor = new VideoPlayActor(heroData, manager);
        }
        else if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugWarning("CreateVideoPlay ID " + actorID + "is wrong!");
        }
        return videoPlayActor;
    }
}
