/*
 * Collects the game's shared enums for card, item, mode, tutorial, network, asset, reward and
 * player-state values. Most carry explicit numbers, so changing a value changes what any stored or
 * exchanged number means. TutorState is the exception: it is a 64-bit set of single-bit flags kept
 * together in one ulong.
 */
using UnityEngine;

public enum POKER_STATE
{
    POKER_BACK = 0,                     // 扑克正面朝下
    POKER_FRONT = 1,                    // 扑克正面朝上
    
};

/// <summary>   
/// 物品品质
/// </summary>
public enum ItemQuality
{
    /// <summary>
    /// Values rise from None 0 to SSS 6 in declaration order, so a numeric comparison orders
    /// qualities the same way the list does.
    /// </summary>
    None = 0,         //无
    C = 1,            // 白色
    B = 2,            // 蓝色
    A = 3,            // 紫色
    S = 4,            // 金色
    SS = 5,           // 橙色
    SSS= 6            // 红色
}

public enum TF_GAME_MODE
{
    /// <summary>
    /// Modes start at 1, so 0 is not a valid mode value.
    /// </summary>
    TF_GAME_MODE_CLASSIC = 1,           // 经典模式
    TF_GAME_MODE_CASUAL = 2,            // 休闲模式
    TF_GAME_MODE_BLACKJACK = 3,          // 21点
    TF_GAME_MODE_HUNDRED = 4,            //百人
    TF_GMAE_MODE_STUFFY_BRAND = 5       //5怪
}

public enum TF_GAME_MODE_STATE
{
    /// <summary>
    /// Normal is 0, the default for an uninitialised field of this enum type.
    /// </summary>
    TF_GAME_MODE_NORMAL = 0,             // 正常模式
    TF_GAME_MODE_LOCK = 1,              // 未开启
    TF_GAME_MODE_CLOSED = 2,            // 维护关闭
}

/// <summary>
/// Backed by ulong so flags can use bits up to 63; each member is one bit, and several combine with
/// bitwise OR into one value, e.g. DefaultState 1 | StarUpTip 4 = 5.
/// </summary>
public enum TutorState : ulong
{
    DefaultState = 1,                   //默认值
    AI28ForceSwitch = 2,                // AI28强制提示
    StarUpTip = 4,                      // 升星提示
    WheelPanelRule = 8,                 // 大转盘转盘规则首次提示

    /// <summary>
    /// Tutorial steps occupy bits between 5 and 30; these shifts are safe as int literals because 1
    /// &lt;&lt; 30 still fits in a positive int.
    /// </summary>
    NewTutorStep1 = 1 << 5,             // 新手教程一
    NewTutorStep2 = 1 << 6,             // 新手教程二
    NewTutorStep3 = 1 << 7,             // 新手教程三
    NewTutorStep4 = 1 << 8,             // 新手教程四
    NewTutorStep5 = 1 << 9,             // 新手教程五
    NewTutorStep6 = 1 << 10,            // 新手教程六
    NewTutorStep7 = 1 << 11,            // 新手教程七
    NewTutorStep8 = 1 << 12,            // 新手教程八
    NewTutorStep9 = 1 << 13,            // 新手教程九
    NewTutorStep10 = 1 << 14,           // 新手教程十
    NewTutorStep11 = 1 << 15,           // 新手教程十一
    NewTutorStep12 = 1 << 16,           // 新手教程十二
    NewTutorStep13 = 1 << 17,           // 新手教程十三
    NewTutorStep14 = 1 << 18,           // 新手教程十四
    NewTutorStep15 = 1 << 19,           // 新手教程十五
    NewTutorStep17 = 1 << 21,           // 新手教程十七
    NewTutorStep18 = 1 << 22,           // 新手教程十八
    NewTutorStep19 = 1 << 27,           // 新手教程十九
    NewTutorStep20 = 1 << 28,           // 新手教程二十
    NewTutorStep21 = 1 << 29,           // 新手教程二十一
    NewTutorStep22 = 1 << 30,           // 新手教程二十二

    /// <summary>
    /// These need the UL suffix: on an int, 1 &lt;&lt; 40 would shift by 40 &amp; 31 = 8 and give
    /// 256, which would collide with NewTutorStep4.
    /// </summary>
    AI28WarnSwitch= 1UL << 40,          // 游戏内监控开关
    AI21WarnSwitch= 1UL << 41,          // 21点游戏内监控开关
    AI21ForceSwitch=1UL << 42,          // 21点强制监控开关
    AIStuffyBrandForceSwitch=1UL << 43, // 5怪强制监控
    AIStuffyBrandWarnSwitch=1UL <<44,   // 5怪监控开关指引


    /// <summary>
    /// Guide flags sit at bits 51 to 58, well clear of the monitor switches at bits 40 to 44.
    /// </summary>
    AI28Tutor1 = 1UL << 51,             //28点引导1
    AI28Tutor2 = 1UL << 52,             //28点引导2
    AI28Tutor3 = 1UL << 53,             //28点强制引导

    AI21Tutor1 = 1UL << 54,             //21点引导1
    AI21Tutor2 = 1UL << 55,             //21点引导2
    AIStuffyBrandTutor1 = 1UL << 57,    //5怪游戏内引导1
    AIStuffyBrandTutor2 = 1UL << 58,    //5怪游戏内引导2
}


public enum TutorialEvent
{
    /// <summary>
    /// Event codes run 20 to 32 with explicit values, so inserting a member leaves existing codes
    /// unchanged.
    /// </summary>
    Black_Match_GrabBanker = 20,                 // 匹配玩家开始抢庄
    Black_Match_FirstWantCard = 21,              // 匹配玩家开始要牌
    Black_Match_WantCardEnd = 22,                // 匹配玩家结束要牌
    Black_2Match_XiaZhu = 23,                    // 匹配玩家开始下注
    Black_2Match_XiaZhuEnd = 24,                 // 匹配玩家结束下注
    Black_Match_ShowGrabBanker = 25,             // 显示抢庄按钮
    Black_1Match_GrabBanker_Success = 26,        // 匹配玩家第一轮抢庄成功
    Black_1Match_GrabBankerEnd = 27,             // 匹配玩家结束抢庄
    Black_1Match_ShowFullPointEnd = 28,          // 匹配玩家凑够21点
    Black_Match_FirstWantCardPlaySound = 29,     // 匹配玩家播放第一轮要牌小棒
    Black_2Match_ShowXiaZhu = 30,                // 匹配玩家显示下注
    Black_2Match_SecondRound = 31,               // 匹配玩家第二轮下注
    Black_2Match_GameEnter = 32                  // 匹配玩家进入第二轮
}

public enum eNetEvent
{
	/// <summary>
	/// Codes start at 1, so a zeroed eNetEvent field matches no member.
	/// </summary>
	CONNECTED					= 1,
	CONNECT_FAILD				= 2,
	CONNECT_TIMEOUT				= 3,
	CONNECT_DIS					= 4,
	CONNECT_RECEIVE				= 5,
}

public enum eAssetType
{
    Config = 1, // 配置音效不用
    UIPrefab = 2, // UI预制体
    Atlas = 3, // UI图集
    Audio = 4,
    Common = 5,
    GameCig = 6, // 各个游戏的配置
    Effect = 7, // 特效
    BigTexture = 8, // 大图片
    ThemeAtlas = 9, // 主题的UI图集
    ThemeTexture = 10, // 主题的图片
}

public enum PRIZE_ID
{
    /// <summary>
    /// This id, 2004000005, is below int.MaxValue 2147483647, so it fits the enum's default int
    /// backing.
    /// </summary>
    SPEC_ITEM_ID_ACHIEVE_EXP = 2004000005, //成之转换经验符
}

public enum eIconType
{
    ITEM = 0,                          ///< 道具普通物品
    CUE = 1,                           ///< 球杆
    DESKTOP = 2                        ///< 桌面
}

//枚举一种图标的植
public enum eIconSize
{
    /// <summary>
    /// Implicit values: BIG 0, NORMAL 1, MINI 2.
    /// </summary>
    BIG,
    NORMAL,
    MINI
}

public enum eCardShape
{
     /// <summary>
     /// After None = 0 the suits number implicitly: Spade 1, Heart 2, Club 3, Diamond 4.
     /// </summary>
     None = 0,
     Spade,
     Heart,
     Club,
     Diamond
};

public enum GameResultType
{
    /// <summary>
    /// Implicit values are Victory 0, Failure 1 and Dogfall 2, so Victory is also the default of an
    /// unset field.
    /// </summary>
    Victory,            //胜利
    Failure,            //失败
    Dogfall             //平局
};

public enum RankTab
{
    world,
    friend
}
     
public enum ItemIconSubType
{
    ICON_SUBTYPE_UNKNOW             = 0, // 未指定
    ICON_SUBTYPE_NORMAL             = 1, // 普通小图标
    ICON_SUBTYPE_CUE                = 2, // 球杆小图标
    ICON_SUBTYPE_DESKTOP            = 3, // 桌面小图标
}

public enum ITEM_TYPE
{
    /// <summary>
    /// Types run 1 to 15 with no 0 member.
    /// </summary>
    CUE = 1,
    DESKTOP = 2,
    PROP = 3,
    NUMERICAL = 4,
    QUEST = 5,
    FRAGMENT = 6,
    AGING_PROP = 7,
    WEEK_CARD = 8,
    UPGRADE_STONE = 9,          // 升级石
    SKILLED_CARD = 10,          // 技能卡
    GIFT = 11,                  // 礼包
    DIAMOND = 12,               // 钻石
    GOLD = 13,                  // 金币
    MONTH_CARD = 14,            // 月度会员卡 
    Title = 15                    //称号
}

public enum FRAGMENT_SMALL_TYPE
{
    CUE = 1,
    DESKTOP = 2,
    SUPER = 3,
}

public enum MONTH_CARD_TYPE
{
    MONTH = 1,
    WEEK = 2,
}

public enum PROP_SMALL_TYPE
{
    FREE = 1,
    GAME = 2,
    HALL = 3,
    GIFT = 4,
    RACE = 5
}

// WARN:每日任务 周任务有用
public enum QUEST_SMALL_TYPE
{
    /// <summary>
    /// Values skip 3, 4 and 8, so a range check over 1 to 11 accepts numbers that name no member.
    /// </summary>
    DAILY = 1,
    WEEKLY = 2,
    ACTIVITY = 5,
    AGILE = 6,
    PRIMARY = 7,
    ACHIEVEMENT = 9,
    WEEKEND = 10,
    LOOP = 11
}

public enum ENUMPLAYERSTATUS
{
    FLAG_OFFLINE = 0,
    FLAG_FREE = 1,
    FLAG_IN_MAINSVR = 2,
}

public enum EnumGameIndex
{
    EGI_28_Force = 1,
    EGI_28_Warm_1 = 2,
    EGI_28_Warm_2 = 3,
    EGI_28_Warm_3 = 4,
    EGI_21_Warm_1 = 5,
    EGI_21_Warm_2 = 6,
    EGI_21_Force_1 = 7,
    EGI_21_Force_2 = 8,
    EGI_StuffyBrand_Force_1 = 9,
    EGI_StuffyBrand_Warm_1 = 10,
    EGI_StuffyBrand_Warm_2 = 11,
}

public enum EnumPlayerExtraIdentStat
{
    /// <summary>
    /// Identity values 4 and 8 are single bits, so both can be present together as 12.
    /// </summary>
    EnumPlayerExtraIdentStatNone = 0,
    EnumPlayerExtraIdentStatMobileQQGC = 4,
    EnumPlayerExtraIdentStatWeChatGC = 8,
}

public enum EnumPlayerType21
{
    /// <summary>
    /// This enum and EnumPlayerTypeStuffyBrand share codes 0 to 5 member for member.
    /// </summary>
    EnumPlayerType21_Normal = 0,
    EnumPlayerType21_NotGiveCard = 1,
    EnumPlayerType21_QiangZhuang = 2,
    EnumPlayerType21_XiaZhu = 3,
    EnumPlayerType21_NotNeedCard = 4,
    EnumPlayerType21_Weedout = 5,
}

public enum EnumPlayerTypeStuffyBrand
{
    EnumPlayerTypeStuffyBrand_Normal = 0,
    EnumPlayerTypeStuffyBrand_NotGiveCard = 1,
    EnumPlayerTypeStuffyBrand_QiangZhuang = 2,
    EnumPlayerTypeStuffyBrand_XiaZhu = 3,
    EnumPlayerTypeStuffyBrand_NotNeedCard = 4,
    EnumPlayerTypeStuffyBrand_Weedout = 5,
}

public enum FlySoundType
{
    BetSound = 0,
    SettleSound = 1,
}

public enum LUCK25_PLAYERSTATUS
{
    LUCK25_STATE_BET = 0,
    LUCK25_STATE_GIVEUP = 1,
    LUCK25_STATE_PASSBALL = 2,
    LUCK25_STATE_CLEAR = 3,
}

public enum LoginMode
{
    WX = 1,
    QQ = 2,
    Guest = 3,
    OFFLINE = 4,
    FB = 5,
}

public enum MiscKeyValueCfgID
{
    BrokenEveryDayNumNumber = 21,
}

public enum NumberConfigID
{
    BrokenLine = 1,
    BrokenGiveNumber = 2,
    BrokenIconShowNumber = 4,
    InviteWaitingTime = 5,
    LeagueEnterLevLimit = 6,
    AllInShowLv = 7,
}

public enum RewardConfigType
{
    /// <summary>
    /// QQvipOpen is declared before QQvipNew but has the larger value, 61 against 60; explicit
    /// values make declaration order irrelevant.
    /// </summary>
    LeaderBoardReward = 10,
    DailyGoldReward = 20,
    WeekSigninReward = 30,
    MonthSigninReward = 31,
    QQvipOpen = 61,
    QQvipNew = 60,
    TestReward = 80,
    TutorialReward = 90,
}
