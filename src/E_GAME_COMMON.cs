/*
 * Holds constants shared across the game: camera and sorting layer numbers, fight-scene
 * coordinates, directions, limits, resource paths, sprite names, and colour tags written as
 * bracketed six-digit hex strings. Many arrays are lookup tables indexed by a quality, grade or
 * type number, and each has its own length: HERO_FRAMES and ANIMAL_FRAMES have 12 entries with
 * indexes 9 to 11 repeating, GRADE_COLORS 15, HERO_GRADE_COLORS 13. An index past an array's end
 * throws IndexOutOfRangeException. const members are copied into calling code at compile time,
 * while the static fields are read at run time and are not readonly, so any code can reassign them
 * or replace array entries. E_COLOR_DARK uses 45/255, about 0.176, on each colour channel with
 * full alpha.
 */
using UnityEngine;

public class E_GAME_COMMON
{
    /// <summary>
    /// Compare stored flags against this constant rather than against a literal 1.
    /// </summary>
    public const int E_GAME_DATA_TRUE = 1;                  //数据库中TRUE的表示值

    public const int UPDATE_COUNT = 10;

    /// <summary>
    /// Static rather than const because C# const cannot hold a Vector3; it is not readonly either.
    /// </summary>
    public static Vector3 FIGHT_CENTER = new Vector3(0.0f, -0.2f, -0.2f);

    public static string FRAGMENT_FRAME_MASK = "Img/ItemIcon/Hero_UnGetFrameMask";

    /// <summary> 摄像机层级：默认 </summary>
    public const int CAMERA_LAYER_DEFAULT = 0;                      
    /// <summary> 摄像机层级：UI </summary>
    public const int CAMERA_LAYER_UI = 5;                           
    /// <summary> 摄像机层级：剧情对话 </summary>
    public const int CAMERA_LAYER_CLOSEUP = 13;                     
    /// <summary> 摄像机层级：战斗场景 </summary>
    public const int CAMERA_LAYER_FIGHT = 15;                       
    /// <summary> 摄像机层级：战斗场景UI </summary>
    public const int CAMERA_LAYER_FIGHT_UI = 18;                       
    /// <summary> 摄像机层级：需要隐藏的 </summary>
    public const int CAMERA_LAYER_HIDE = 19;                        
    /// <summary> 摄像机层级：任务 </summary>
    public const int CAMERA_LAYER_TASK = 20;                        

    /// <summary>
    /// The indices do not follow the order of the names: DEFAULT 0, BACK 1, FRONT 2, GROUND 3,
    /// FRONT_EFFECT 4, FAR 5, BACK_GROUND 6. Refer to the constants rather than assuming an order.
    /// </summary>
    public const int SORTING_LAYER_FAR = 5;                         //排序层
    public const int SORTING_LAYER_BACK_GROUND = 6;                 //排序层
    public const int SORTING_LAYER_BACK = 1;                        //排序层
    public const int SORTING_LAYER_GROUND = 3;                      //排序层
    public const int SORTING_LAYER_DEFAULT = 0;                     //矢量排序层
    public const int SORTING_LAYER_FRONT = 2;                       //天空排序层
    public const int SORTING_LAYER_FRONT_EFFECT = 4;                       //Effect排序层

    /// <summary>
    /// Together with FIGHT_MIN_Z, this bounds depth in the fight scene to -1 through 0.6, a span of
    /// 1.6.
    /// </summary>
    public const float FIGHT_MAX_Z = 0.6f;                          //战斗场景Z最高值
    public const float FIGHT_MIN_Z = -1f;                           //战斗场景Z最低值

    public const float FIGHT_SLASH_MOVE_X = 3f;                     //风刃移动X
    /// <summary>
    /// Same value as FIGHT_MAX_Z.
    /// </summary>
    public const float FIGHT_SLASH_MOVE_Z = 0.6f;                   //风刃移动Z

    //场景
    public const string GAME_SCENCE_NAME_START = "Start";           // 初始界面场景
    public const string GAME_SCENCE_NAME_MENU = "Menu";             // 主界面场景

    /// <summary> 资源名称：战局界面UI </summary>
    public const string RESOURCE_PATH_FIGHT_UI = "FightUI/";

    /// <summary> 角色/怪物方向 </summary>
    public const int DIRECTION_RIGHT = 2;                           //主方
    /// <summary>
    /// Directions run 1 to 4 with no 0, so a zero value matches none of them; LEFT is 1 and RIGHT
    /// is 2 even though RIGHT is declared first.
    /// </summary>
    public const int DIRECTION_LEFT = 1;                            //客方
    public const int DIRECTION_UP = 3;                              //上
    public const int DIRECTION_DOWN = 4;                            //下

    public const string E_SOUL_STONE = "HeroDetail_EvolutionDecorate"; //灵魂珠图标 通用道具
    /// <summary>
    /// Same sprite name as E_SOUL_STONE.
    /// </summary>
    public const string E_FRAGMENT = "HeroDetail_EvolutionDecorate";//碎片图标 通用道具

    public const string E_LOCKED_FRAME = "handbook_icon_bg";      //未解锁的头像框
    public const string E_LOCKED_ICON = "handbook_icon_lock";      //未解锁的icon

    public const int SELECTED_HERO_MAX_COUNT = 5;   //已选择英雄最大数量
    /// <summary>
    /// AssetBundle资源名-Gametable
    /// </summary>
    public const string RESOURCE_GROUP_NAME_GAMETABLE = "gametable";

    /// <summary>
    /// AssetBundle资源名-Game
    /// </summary>
    public const string RESOURCE_GROUP_NAME_GAME = "game";

    /// <summary> 探险弹窗图片 </summary>
    public const string EXPLORE_DIALOG_PICTURE_GOLD = "Img/DialogPicture/TreasurePopWindow_02_07";
    /// <summary>
    /// These three are full paths under Img/DialogPicture, unlike the bare sprite names used by
    /// most other constants.
    /// </summary>
    public const string EXPLORE_DIALOG_PICTURE_DRUG = "Img/DialogPicture/TreasurePopWindow01";
    public const string EXPLORE_DIALOG_PICTURE_DIAMOND = "Img/DialogPicture/TreasurePopWindow03";

    /// <summary> 竞技图标 </summary>
    public const string PK_WIN = "Sport_Win";
    public const string PK_LOSE = "Sport_Lose";
    public const string PK_TOP = "Sport_Up";
    public const string PK_DOWN = "Sport_Down";

    /// <summary>
    /// Together with MIN_STAR, stars range from 1 to 5 inclusive.
    /// </summary>
    public const int MAX_STAR = 5;                                  //最大星级
    public const int MIN_STAR = 1;                                  //最小星级

    /// <summary>
    /// A numeric id, not a sprite name.
    /// </summary>
    public const int E_GUILD_DEFAULT_ICON = 50001;                  //公会默认图标
    public const int GUILD_LIMIT_MIN_LEVEL = 1;                     //公会最低等级限制

    /// <summary>
    /// Fight levels are zero-based: level one is 0 and level three is 2.
    /// </summary>
    public const int FIGHT_LEVEL_ONE = 0;
    public const int FIGHT_LEVEL_TWO = 1;
    public const int FIGHT_LEVEL_THREE = 2;

    /// <summary> 图标名称 </summary>
    public const string ICON_NAME_GOLD = "Home_Gold";
    public const string ICON_NAME_DIAMOND = "Home_Diamond";
    public const string ICON_NAME_DRUG = "Treasure_Experience_Icon";
    public const string ICON_NAME_ARENA = "Shop_Coin01";
    public const string ICON_NAME_EXPEDITION = "Shop_Coin02";
    /// <summary>
    /// Same sprite name as ICON_NAME_DRUG.
    /// </summary>
    public const string ICON_NAME_GUILD = "Treasure_Experience_Icon";

    /// <summary> UI出现动画名称 </summary>
    public const string UI_ANIMATION_NAME_APPEAR = "Appear";

    /// <summary>
    /// Indexed by quality 0 to 6; indexes 3 to 6 all give the purple frame, and 7 or more throws.
    /// </summary>
    public static string[] FRAGMENT_FRAMES = new string[]{
        "BackPack_PickFrame_White",      //0.白色
        "BackPack_PickFrame_Green",      //1.绿色
        "BackPack_PickFrame_Blue",       //2.蓝色
        "BackPack_PickFrame_Purple",     //3.紫色
        "BackPack_PickFrame_Purple",     //4.5星紫色
        "BackPack_PickFrame_Purple",     //5.6星紫色
        "BackPack_PickFrame_Purple",     //6.7星紫色
        };

    /// <summary>
    /// Same shape and repeats as FRAGMENT_FRAMES, using BackPack_Frame names instead of
    /// BackPack_PickFrame names.
    /// </summary>
    public static string[] PROP_FRAMES = new string[]{
        "BackPack_Frame_White",      //0.白色   背包边框图
        "BackPack_Frame_Green",      //1.绿色
        "BackPack_Frame_Blue",       //2.蓝色
        "BackPack_Frame_Purple",     //3.紫色
        "BackPack_Frame_Purple",     //4.5星紫色
        "BackPack_Frame_Purple",     //5.6星紫色
        "BackPack_Frame_Purple",     //6.7星紫色
        };

    /// <summary>
    /// Matches PROP_FRAMES except at index 0, which uses the _02 white frame.
    /// </summary>
    public static string[] PROP_FRAMES_SOUL_BOX = new string[]{
        "BackPack_Frame_White_02",      //0.白色  魂魄箱边框图
        "BackPack_Frame_Green",      //1.绿色
        "BackPack_Frame_Blue",       //2.蓝色
        "BackPack_Frame_Purple",     //3.紫色
        "BackPack_Frame_Purple",     //4.5星紫色
        "BackPack_Frame_Purple",     //5.6星紫色
        "BackPack_Frame_Purple",     //6.7星紫色
        };
    /// <summary>
    /// 英雄图标框
    /// </summary>
    public static string[] HERO_FRAMES = new string[]{
        "Hero_frameWhite",          //0白
        "Hero_frameGreen",          //1绿
        "Hero_frameGreen_add1",      //2亮绿
        "Hero_frameBlue",           //3蓝1級
        "Hero_frameBlue_add1",          //4亮蓝
        "Hero_frameBlue_add2",          //5亮蓝
        "Hero_framePurple",         //6紫
        "Hero_framePurple_add1",         //7亮紫
        "Hero_framePurple_add2",         //8亮紫
        "Hero_framePurple_add3",         //9亮紫5
        "Hero_framePurple_add3",         //10亮紫6
        "Hero_framePurple_add3",         //11亮紫7
        };
    /// <summary>
    /// 动物图标框
    /// </summary>
    public static string[] ANIMAL_FRAMES = new string[]{
        "Animal_frameWhite",          //0白
        "Animal_frameGreen",          //1绿
        "Animal_frameGreen_add1",      //2亮绿
        "Animal_frameBlue",           //3蓝1級
        "Animal_frameBlue_add1",          //4亮蓝
        "Animal_frameBlue_add2",          //5亮蓝
        "Animal_framePurple",         //6紫
        "Animal_framePurple_add1",         //7亮紫
        "Animal_framePurple_add2",         //8亮紫
        "Animal_framePurple_add3",         //9亮紫5
        "Animal_framePurple_add3",         //10亮紫6
        "Animal_framePurple_add3",         //11亮紫7
        };
    /// <summary>
    ///  小动物图标边框
    /// </summary>
    public static string[] ANIMAL_FRAMES_SMALL = new string[]{
        "FightChoseHero_Animal_FrameWhite",          //0白
        "FightChoseHero_Animal_FrameGreen",          //1绿
        "FightChoseHero_Animal_FrameGreen",      //2亮绿
        "FightChoseHero_Animal_FrameBlue",           //3蓝1級
        "FightChoseHero_Animal_FrameBlue",          //4亮蓝
        "FightChoseHero_Animal_FrameBlue",          //5亮蓝
        "FightChoseHero_Animal_FramePurple",         //6紫
        "FightChoseHero_Animal_FramePurple",         //7亮紫
        "FightChoseHero_Animal_FramePurple",         //8亮紫
        "FightChoseHero_Animal_FramePurple",         //9亮紫5
        "FightChoseHero_Animal_FramePurple",         //10亮紫6
        "FightChoseHero_Animal_FramePurple",         //11亮紫7
        };

    /// <summary>
    /// 英雄类型：攻击，防御，功能
    /// </summary>
    public static string[] HERO_TYPES = new string[] { "Hero_FightIcon", "Hero_DefendIcon", "Hero_AssistIcon" };

    /// <summary>
    /// 图鉴界面英雄类型：攻击，防御，功能
    /// </summary>
    public static string[] HERO_CIRCLE_TYPES = new string[] { "HeroDetail_FightIcon", "HeroDetail_DefendIcon", "HeroDetail_AssistIcon" };

    /// <summary>
    /// 行选择按钮名称
    /// </summary>
    public static string[] E_EQUIP_COMPOSE_LINE = new string[] { "BackPack_CombineLine01", "BackPack_CombineLine02", "BackPack_CombineLine03", "BackPack_CombineLine04" };

    /// <summary>
    /// 蓝色颜色值
    /// </summary>
    public static string E_COLORS_BLUE = "[0079e2]";

    /// <summary>
    /// 英雄列表界面选择英雄等级对应背景
    /// </summary>
    public static string[] HERO_PROMOTE_BG = new string[] { "HeroDetail_HeroNameWhite", "HeroDetail_HeroNameGreen", "HeroDetail_HeroNameBlue", "HeroDetail_HeroNamePurple", "HeroProperty_008" };

    /// <summary>
    /// 物品品质对应颜色1级白色2级绿色3级蓝色4紫色5橙色6红色
    /// </summary>
    public static string[] GRADE_COLORS = new string[] { "[ffffff]", "[47b820]", "[B6FE7E]", "[0079e2]", "[0079e2]", "[0079e2]", "[aa00e2]", "[aa00e2]", "[aa00e2]", "[aa00e2]", "[ffd800]", "[f85d00]", "[dc1b28]", "[642100]", "[000000]" };

    /// <summary> 字体颜色 </summary>
    public static string[] FONT_COLORS = new string[] { "[FFA7A6]","[FFF3C9]","[47b820]","[FFC252]","[47b820]","[ffffff]","[FFE860]","[FDF3D8]","[0071AB]","[000000]","[663B11]","[9F1313]" };

    /// <summary>
    /// 英雄升级界面品质对应颜色 0:白色,1:绿色,2:蓝色,3:紫色,4:紫色 
    /// </summary>
    public static string[] HERO_GRADE_COLORS = new string[] { "[ffffff]", "[b5ff66]", "[b5ff66]", "[66c7ff]", "[66c7ff]", "[66c7ff]", "[ea86ff]", "[ea86ff]", "[ea86ff]", "[ea86ff]", "[ffd800]", "[f85d00]", "[dc1b28]" };

    /// <summary> 深色主题:黑色（背景色） </summary>
    public static Color E_COLOR_DARK = new Color(45f / 255f, 45f / 255f, 45f / 255f, 1);      
    /// <summary>
    /// 物品tips图标
    /// </summary>
    public static string[] COST_TYPE = new string[] { "Home_Gold", "Home_Diamond" };
    /// <summary>
    /// 物品tipsicon
    /// </summary>
    public static string[] PRIZE_TYPE = new string[]{
        string.Empty,    
        string.Empty,    
    };
    /// <summary>
    /// 英雄星级对应的icon 0防御 1 攻击，2 辅助
    /// </summary>
    public static string[] ROW_TYPE_ICON = new string[] {
        "Hero_DefendIcon",          // 0 防御
        "Hero_FightIcon",           // 1 攻击
        "Hero_AssistIcon",          // 2 辅助
        };

    /// <summary>
    /// 公会需求icon
    /// </summary>
    public static string NEED_ICON_PATH = "Img/NeedIcon/";
    /// <summary>
    /// 邮件icon
    /// </summary>
    public static string[] MAIL_ICON = {
        "expedition_Coins",         // 1 金币
        "Home_Diamond",       // 2 钻石
        string.Empty,          // 3 压枪头骨
        string.Empty,          // 4 尖刀头骨
        "exp",                  // 5 经验
        "physical",             // 6 体力
        "hero",                 // 7 英雄
        "expedition_money",     // 8 远征币
        "arena_money",          // 9 竞技场
    };

    /// <summary> 邮件默认icon </summary>
    public static string MAIL_DEFAULT_ICON = "mail_default_icon";

    public static Vector2 E_X_9999 = new Vector2(9999f, 0f);

    /// <summary>
    /// Five entries with the same sprite name, so indexes 0 to 4 all give one result and 5 throws.
    /// </summary>
    public static string[] CHAT_OPEN_CLOSE_SPRITE_NAME = {
        "home_LeftTalkOpen_bt",
        "home_LeftTalkOpen_bt",
        "home_LeftTalkOpen_bt",
        "home_LeftTalkOpen_bt",
        "home_LeftTalkOpen_bt",
    };

    /// <summary>
    /// 动物技能动作名称
    /// </summary>
    public static string[] ANIMAL_SKILL_ACTION_NAME = { "Skill0", "Skill1" };
    /// <summary>
    /// 英雄技能动作名称
    /// </summary>
    public static string[] HERO_SKILL_ACTION_NAME = { "Skill0", "Skill1", "Skill2", "Skill3" };

    /// <summary> 登录背景音乐 </summary>
    public static string LOGIN_BGM = "Audio/Scene/login";
}
