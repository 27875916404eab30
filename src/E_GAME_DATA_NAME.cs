/*
 * Lists the identifiers of the game's data tables as string constants, one per table, mostly in
 * alphabetical order of constant name. The values are opaque, and nothing here maps a value back
 * to its table, so code should reach a table through its constant rather than through a copied
 * literal. Being const, each value is compiled into every caller, so a changed value takes effect
 * only where the calling code is rebuilt.
 */
using UnityEngine;

public class E_GAME_DATA_NAME
{
    /// <summary>
    /// Has no summary; the constant name is its only label, as with several other entries here.
    /// </summary>
    public const string ACT_DATA = "477e1ac331cda652bb66f1e21b0e7d33";

    /// <summary>
    /// 竞技场首杀表
    /// </summary>
    public const string ARENA_FIRST_DATA = "13178fe4985338efe54540b2b2d82eff";

    /// <summary>
    /// 王者战场胜负数据表
    /// </summary>
    public const string ARENA_INIT_DATA = "b12b6ccf6d44b0379248cd5a14b530e1";

    /// <summary>
    /// 王者战场排行榜表
    /// </summary>
    public const string ARENA_REWARD_DATA = "f34bb787ebff9a4ad251ab1e20bd17f6";

    /// <summary> 属性等级配置表 </summary>
    public const string ATTRIBUTE_CONFIG_DATA = "dbc45d41f9d5dd5c7427b0b5761929d7";

    /// <summary> 属性变换表 </summary>
    public const string ATTRIBUTE_TRANSFORM_DATA = "9774b4e2650aa149c196150307f8f1f9";

    /// <summary> Buff表 </summary>
    public const string BUFF_DATA = "7c299f02969e21ae9a9a5318dbf5550c";

    /// <summary>
    /// 章节数据表
    /// </summary>
    public const string CHAPTER_DATA = "f24b86d45fee3a6596ecea7ad4488c34";
    /// <summary>
    /// 累计签到数据表
    /// </summary>
    public const string CHECK_IN_DATA = "6ac13fa28ad26df404158f6d6953db9e";
    /// <summary>
    /// 合成表表
    /// </summary>
    public const string COMPOSE_DATA = "9a38d4713df26af6d26c4af3ba73d432";

    /// <summary>
    /// 每日宝箱数据
    /// </summary>
    public const string DAILY_BOX_DATA = "7c777903c520d3a94c04ca22cfb776e8";
    /// <summary>
    /// 每日签到数据表
    /// </summary>
    public const string DAILY_DATA = "2ae0a22a772d3f2ca8f95c70e99e7c3e";
    //RPG - 对话数据表
    public const string DIALOGUE_DATA = "7dc09c65a984a5ebf713fcda7155792a";

    /// <summary>
    /// Like ACT_DATA, this and DUPLICATION_DATA carry no description.
    /// </summary>
    public const string DROP_DATA = "117f351c011754cb3f2c82628deb525a";
    public const string DUPLICATION_DATA = "86b3892adaedb53e9975058351adbf01";
    /// <summary>
    /// 装备表
    /// </summary>
    public const string EQUIPMENT_ATTRIBUTE_DATA = "14c1f18d7f1fa184d78a0c91c8c5edf0";



    /// <summary>
    /// 远征基础数据表
    /// </summary>
    public const string EXPEDITION_DATA = "9edf1a0f668f5eca6031d42da50913f5";
    /// <summary>
    /// 探险基础数据表
    /// </summary>
    public const string EXPLORE_DATA = "cadcb37895da0f31910ff009bcf37deb";
    /// <summary>
    /// 探险矿石随机表
    /// </summary>
    public const string EXPLORE_MINERAL_DATA = "4fa7a437d07dd353bbd3a6806f4bb847";
    /// <summary>
    /// 探险结果数据表
    /// </summary>
    public const string EXPLORE_RESULT_DATA = "a37188ed1a4cc180b42e66837f98b654";

    /// <summary>
    /// Separate from GAME_CONFIG_TIMES_DATA below: the shared prefix does not link the two values.
    /// </summary>
    public const string GAME_CONFIG_DATA = "c1174d3229ec448ee83a15752d98bfce";

    public const string GAME_CONFIG_TIMES_DATA = "40fabce989002af985acf8d5dd31e59";
   
    public const string GOLD_DATA = "fa178e80ed8ad0013ebc3772a7714f2d";
    /// <summary>
    /// 公会buff表
    /// </summary>
    public const string GUILD_BUFF_DATA = "677be1e48b8252ef9b5e411674097e37";
    public const string HEAD_ICON_DATA = "9bc376f5c2b7060fad8a4e423075887";

    public const string HERO_DATA = "77dd6766309a815f5ab47daa4b1e3835";

    /// <summary> 英雄进化数据表 </summary>
    public const string HERO_EVOLUTION_DATA = "be1b11253291bca67d79f2f451c788b8";
    /// <summary> 突破表 </summary>
    public const string HERO_PROMOTE_DATA = "52a8a0627bbdef34c0d55af8f1dea346";
    /// <summary> 英雄升级消耗表 </summary>
    public const string HERO_UPGRADE_DATA = "b6ab9c1696282ff3ae5172e546e46cb0";
    public const string ITEM_DATA = "a908c80840f0539dcea5fbc53b11f318";

    /// <summary>
    /// 抽奖表
    /// </summary>
    public const string LOTTERY_DATA = "2ad37c84daed24ccc37b50fb6094f619";
    public const string MAGIC_DATA = "dd77e7bfecbfbffcf09d6d6129a2f722";
    /// <summary>
    /// 大师升级表
    /// </summary>
    public const string MASTER_UPGRADE_DATA = "5c11a40e364c2479ef36399c606c6ad6";
    public const string MESSAGE_DATA = "73c4cf85e55551cf4bf9dda45c190c2f";

    /// <summary>
    /// Monster attributes and monster base data are two separate tables with separate identifiers.
    /// </summary>
    public const string MONSTER_ATTRIBUTE_DATA = "af9b3c03adc3fa4812615260ca90b859";
    public const string MONSTER_DATA = "3aeaf0a05984ff0c6fce1d5e7bd87a83";
    /// <summary>
    /// 改名仓库表
    /// </summary>
    public const string NAME_WARE_HOUSE_DATA = "5c5bf2438c4298c87b524fadbc1edca2";
    /// <summary>
    /// 小游戏参数表
    /// </summary>
    public const string PARAM_CONFIG_DATA = "dc55d6ac88f626b1dc97e4a62bcea155";
    /// <summary>
    /// Pet base data, its evolution table and its promotion table each have their own identifier.
    /// </summary>
    public const string PET_DATA = "b206d5329675dfba90111f65ef61b1e8";
    /// <summary> 宠物进化数据表 </summary>
    public const string PET_EVOLUTION_DATA = "34b1273542dc1074d0acb06bf3247b8";
    /// <summary> 宠物突破表 </summary>
    public const string PET_PROMOTE_DATA = "a5f39d268fb677b633292e6d57253e89";
    public const string RESOURCE_DATA = "ab8886518a445a2b7f9ce1da376c0af";
    public const string SHOP_DATA = "f66284e5075bdfdd4dc12cc9fd860f1a";
    /// <summary>
    /// Separate from SKILL_PRICE_DATA below despite the shared prefix.
    /// </summary>
    public const string SKILL_DATA = "964c5340682f601b38ca32a78447b9c3";
    /// <summary>
    /// 技能派送金额表
    /// </summary>
    public const string SKILL_PRICE_DATA = "700791ca240b1abbdaa9e261986299e3";
    /// <summary>
    /// 超级扭蛋表
    /// </summary>
    public const string SUPER_LOTTERY_DATA = "f8dc4c85fe8bb790c2958c598f83a7c3";

    /// <summary> 任務次数资料 </summary>
    public const string TASK_COUNT_DATA = "b9a7cd0e12a3752db5f894c31856797a";

    /// <summary> 任务进度及穿送表 </summary>
    public const string TASK_DATA = "8cd799cffa70aeddb1996496aef34a62";

    /// <summary> VIP数据表 </summary>
    public const string VIPDATA = "a7656213a6762ec11e04b572ae85e26e";
}
