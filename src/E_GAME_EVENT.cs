/*
 * Game event ids as int constants in numeric blocks: start-up and login from 10000, player
 * resources from 10101, fight events from 20005 to 20099, lord formations from 20101, a socket
 * error at 30001, launch and update from 90000, and two preload ranges from 990001 and 991000.
 * Each member is a const, so C# copies the value into every user at compile time, and code using
 * one must be rebuilt after its value changes.
 */
using UnityEngine;

public class E_GAME_EVENT
		{
				public const int START_INNER_ERROR = 10000;
				public const int START_INIT_COMPLETE = 10001;
				public const int START_LOGIN_ACCOUNT_NOT_FOUND = 10002;
				public const int START_LOGIN_PASSWORD_ERROR = 10003;
				public const int START_REGISTER_SUCCESS = 10004;
				public const int START_REGISTER_ACCOUNT_REPEAT = 10005;
				/// <summary>
				/// Declared before 10006 and 10007 but numbered after them, so the order of lines
				/// here says nothing about the values; read the number rather than counting on from
				/// the line above.
				/// </summary>
				public const int START_ENTER_GAME = 10008;
				public const int START_GAME_DATA_INIT_COMPLETE = 10006;
				public const int START_SERVER_LOGIN_SUCCESS = 10007;

				public const int MASTER_PHYSICAL_NOT_ENOUGH = 10101;
				public const int MASTER_GOLD_NOT_ENOUGH = 10102;
				public const int MASTER_DIAMAND_NOT_ENOUGH = 10103;
				public const int MASTER_UPGRADE = 10104;

				/// <summary>
				/// The fight block is not contiguous: 20010 to 20013 and 20037 are not assigned in
				/// this class, so a new fight id must be checked against every line rather than
				/// placed after the last one.
				/// </summary>
				public const int FIGHT_ACTOR_USE_HURT_SKILL = 20005;
				public const int FIGHT_ACTOR_HURT = 20006;
				public const int FIGHT_ACTOR_BE_CONTROLED = 20007;
				public const int FIGHT_START = 20008;
				public const int FIGHT_END = 20009;
				public const int FIGHT_HERO_SKILL_BLACK_START = 20014;
				public const int FIGHT_HERO_SKILL_BLACK_END = 20015;
				public const int FIGHT_ANIMAL_DEAD = 20016;
				public const int FIGHT_BLACK_CHANGE = 20017;
				public const int FIGHT_MONSTER_DEAD = 20018;
				public const int FIGHT_CONFIRM_END = 20019;
				public const int FIGHT_GOLD_CHANGE = 20020;
				public const int FIGHT_TREASURE_CHANGE = 20021;
				public const int FIGHR_ACTOR_MOVE_ARRIVE = 20022;
				public const int FIGHT_GUIDE_SKILL_BREAK_AFTER_EFFECT = 20023;
				public const int FIGHT_WAITING_INTERLUDE = 20024;
				public const int FIGHT_INTERLUDING = 20025;
				public const int FIGHT_ACTOR_DEAD = 20026;
				/// <summary>
				/// These eight ids, 20027 to 20034, cover attack or hurt, normal or crit, and
				/// before or after damage; the LORD_FORMATION ids 20104 to 20111 repeat the same
				/// eight in the same order, so adding 77 maps each one to its formation
				/// counterpart, e.g. 20027 to 20104 and 20034 to 20111.
				/// </summary>
				public const int FIGHT_ACTOR_ATTACK_BEFORE_DAMAGE = 20027;
				public const int FIGHT_ACTOR_ATTACK_AFTER_DAMAGE = 20028;
				public const int FIGHT_ACTOR_HURT_BEFORE_DAMAGE = 20029;
				public const int FIGHT_ACTOR_HURT_AFTER_DAMAGE = 20030;
				public const int FIGHT_ACTOR_ATTACK_CRIT_BEFORE_DAMAGE = 20031;
				public const int FIGHT_ACTOR_ATTACK_CRIT_AFTER_DAMAGE = 20032;
				public const int FIGHT_ACTOR_HURT_CRIT_BEFORE_DAMAGE = 20033;
				public const int FIGHT_ACTOR_HURT_CRIT_AFTER_DAMAGE = 20034;
				public const int FIGHT_LOAD_ANIMAL_SUPER_SKILL = 20035;
				public const int FIGHT_UNLOAD_ANIMAL_SUPER_SKILL = 20036;
				public const int FIGHT_USE_BEAST_SUPER_SKILL = 20038;
				public const int FIGHT_BEAST_SUPER_SKILL_STOP_2_MOVE = 20039;
				public const int FIGHT_ATTACKER_HERO_SHOW = 20040;
				public const int FIGHT_ATTACKER_HERO_HIDE = 20041;
				public const int FIGHT_OPERATE_PANEL_HIDE = 20042;
				public const int FIGHT_OPERATE_PANEL_SHOW = 20043;
				public const int FIGHT_ENTER_NEXT_FIGHT = 20044;
				public const int FIGHT_ACTOR_HPVALUE_CHANGE = 20045;
				public const int FIGHT_ACTOR_MPVALUE_CHANGE = 20046;
				public const int FIGHT_ACTOR_PROPERTYVALUE_CHAGNE = 20047;
				public const int FIGHT_ACTOR_BUFFENABLED = 20048;
				public const int FIGHT_ACTOR_SKILL_MISS = 20049;
				public const int FIGHT_AOE_EFFECT_ON_COUNT = 20050;
				/// <summary>
				/// The skill editor scene's edited actor or skill changed (ActorEditorMgr listens);
				/// the last id of the fight block.
				/// </summary>
				public const int E_CHANGE_METHOD = 20099;

				public const int LORD_FORMATION_DEAD = 20101;
				public const int LORD_INTERLUDE = 20102;
				public const int LORD_FORMATION_USE_HURT_SKILL = 20103;
				public const int LORD_FORMATION_ATTACK_BEFORE_DAMAGE = 20104;
				public const int LORD_FORMATION_ATTACK_AFTER_DAMAGE = 20105;
				public const int LORD_FORMATION_HURT_BEFORE_DAMAGE = 20106;
				public const int LORD_FORMATION_HURT_AFTER_DAMAGE = 20107;
				public const int LORD_FORMATION_ATTACK_CRIT_BEFORE_DAMAGE = 20108;
				public const int LORD_FORMATION_ATTACK_CRIT_AFTER_DAMAGE = 20109;
				public const int LORD_FORMATION_HURT_CRIT_BEFORE_DAMAGE = 20110;
				public const int LORD_FORMATION_HURT_CRIT_AFTER_DAMAGE = 20111;
				public const int LORD_FORMATION_PAUSE = 20112;
				/// <summary>
				/// This value follows LORD_FORMATION_PAUSE in the 20100 block.
				/// </summary>
				public const int LORD_ARROW_ARRIVED = 20113;

				public const int SOCKET_ERROR_RE_MAINSCENE = 30001;

				/// <summary>
				/// Has the same value as START_INIT_COMPLETE, 10001, so code that compares event
				/// ids cannot tell these two apart.
				/// </summary>
				public const int LANGUAGE_SETTING_CHANGE = 10001;

				/// <summary>
				/// Launch and update ids run 90000 to 90007 without gaps, in declaration order.
				/// </summary>
				public const int LAUNCH_EXTRACT_RESOURCE = 90000;
				public const int LAUNCH_EXTRACT_PROGRESS = 90001;
				public const int LAUNCH_EXTRACT_FINISH = 90002;
				public const int CHECK_UPDATE_VERSION = 90003;
				public const int UPDATE_GAME_RESOURCE = 90004;
				public const int UPDATE_GAME_RESOURCE_PROGRESS = 90005;
				public const int UPDATE_GAME_RESOURCE_FINISH = 90006;
				public const int LOAD_GAME_BASE_MODULE = 90007;

				/// <summary>
				/// This common preload range, 990001 to 990005, is separate from the 991000 block
				/// below; the BEGIN, COMPLETE and COMPLETE_ALL names appear in both ranges with
				/// different values.
				/// </summary>
				public const int COMMON_RESOURCE_PRELOAD_BEGIN = 990001;
				public const int COMMON_RESOURCE_PRELOAD_COMPLETE = 990002;
				public const int COMMON_RESOURCE_PRELOAD_COMPLETE_ALL = 990003;
				public const int COMMON_SKILL_RANGE_POSITION = 990004;
				public const int COMMON_SCREEN_CAPTURED = 990005;

				public const int RESOURCE_PRELOAD_BEGIN = 991000;
				public const int RESOURCE_PRELOAD_COMPLETE = 991001;
				public const int RESOURCE_PRELOAD_COMPLETE_ALL = 991002;
				public const int TEXTURE_PRELOAD_ALL = 991003;

		}
