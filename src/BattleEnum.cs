public enum ClientBattleType
{
	UNKNOWN = 0,	//未知
	HERO,			//英雄
	LEGION,			//军团
	DARKMONSTER,	//暗怪
}

public enum ClientHandlerStatus
{
	INIT = 0x00,  //初始化
	DOING = 0x01, //正在处理
	END = 0x02,   //结束处理
}

public enum ClientNetStatus
{
	DIS_CONN = 0x00,
	CONNED = 0x01,
}

public enum NetStatusEnum
{
	/// <summary>
	/// The connection kinds come before NOTDEFINE, which is 3.
	/// </summary>
	DIS_CONN = 0,
	CONNED_WIFI = 1,
	CONNED_4G = 2,
	NOTDEFINE = 3,
}

/// <summary>
/// Value 7 is skipped, so the values are not contiguous.
/// </summary>
public enum  LegionBattleType
{
	WORLD_MAP_MONSTER = 0,     //野地怪物（cellmonster）--OpenFeedBattleRoomResponse
	WORLD_MAP_ARMY_DEF = 1,    //地图自己的占领队伍--FindArmyDefesenResponse
	WORLD_MAP_CITY_DEF = 2,    //城堡的占领队伍--FindCastleDefenseResponse
	MAIN_CITY_UNLOCK = 3,      //城守关卡挑战--FindCityCheckPointResponse
	MAIN_CITY_PVE_ZONE = 4,    //城守挂机区域挑战--FightAreaResponse
	MAIN_CITY_PVP = 5,         //城守pvp挑战--OpenFeedBattleRoomResponse
	WORLD_MAP_THRONEPLAYER = 6,//王座挑战
	WORLD_MAP_DARKMONSTER = 8, //暗怪
}

public enum PropertyGrowType
{
	Unkown = 0,
	Proterm = 1,//前期
	Midterm = 2,//中期
	Lastterm = 3,//后期
}

/// <summary>
/// 临时版
/// </summary>
public enum LifeState
{
	/// <summary>
	/// Starts at 1, so a default LifeState of 0 matches no member.
	/// </summary>
	Live  = 1,
	PlayDead = 2,
	Dead = 3,
}

public enum Monster_ActionState
{
	Idle = 0,
	Move,
	Attack,
	Die,
}

/// <summary>
/// 玩家攻击目标类型
/// </summary>
public enum MapCate
{
	None = 0,
	Monster,
	Castle,
	Resource,
	Camp,
	/// <summary>
	/// Total equals the count of members before it, 5.
	/// </summary>
	Total,
}

public enum FormationState
{
	UnKnown = 0,
	Win,
	Fight,
	Move,
	OnWall,
	Dead,
	Fall,
	/// <summary>Off the wall again, standing where it is.</summary>
	Stay,
}

/// <summary>
/// Unit types of the troop table (FormationData.ArmsType, numbered as FormationBase.FormationServices)
/// that change how an army is built.
/// </summary>
public enum ArmorUnitType
{
	Trap = 274,
}

/// <summary>
/// How a replayed formation moves (VideoLordManager).
/// </summary>
public enum TransformType
{
	Run,
	WalkBack,
}

public enum FrameState
{
	Nothing,
	Slow,
	Finish,
}
