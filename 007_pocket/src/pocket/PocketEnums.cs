/*
 * Groups the Pocket namespace's operation, gender, friend, login-switch, lock, stat-fetch,
 * tutorial-flag and talk enums. All of them use explicit values, so each name keeps a fixed
 * number.
 */
namespace Pocket
{
    public enum ClientCommonOperType
    {
        CLIENTCOMMON_OPER_GET = 1,
        CLIENTCOMMON_OPER_SET = 2,
    }

    public enum EnumGender
    {
        ENUM_BOY = 1,
        ENUM_GIRL = 2,
    }

    public enum FollowOperType
    {
        FOLLOW_OPER_TYPE_ADD = 1,
        FOLLOW_OPER_TYPE_CANCLE = 2,
    }

    public enum FreshManFlag
    {
        /// <summary>
        /// Flag numbers are scattered between 14 and 58, so they cannot serve as a dense array
        /// index.
        /// </summary>
        TO_INTRODUCTION_TUTOR = 14,
        FB_INTRODUCTION_TUTOR = 21,
        TO_FORCE_TUTOR = 42,
        FB_FORCE_TUTOR = 43,
        TF_FRESH_ONE = 51,
        TF_FRESH_TWO = 52,
        TF_FRESH_THREE = 53,
        TO_FRESH_ONE = 54,
        TO_FRESH_TWO = 55,
        TO_FRESH_THREE = 56,
        FB_FRESH_ONE = 57,
        FB_FRESH_TWO = 58,
    }

    public enum GameFriendOperMode
    {
        GAMEFIREND_OPER_MODE_ACTIVE = 0,
        GAMEFIREND_OPER_MODE_PASSIVE = 1,
    }

    public enum GameFriendOperType
    {
        GAMEFIREND_OPER_TYPE_SEND_APPLY = 1,
        GAMEFIREND_OPER_TYPE_GRANT_APPLY = 2,
        GAMEFIREND_OPER_TYPE_REJECT_APPLY = 3,
        GAMEFIREND_OPER_TYPE_DELETE_FRIEND = 4,
        GAMEFIREND_OPER_TYPE_GRANT_ALL = 5,
        GAMEFIREND_OPER_TYPE_REJECT_ALL = 6,
    }

    /// <summary>
    /// Each switch is one bit; a value of 40 holds 8 | 32, DisableGameCenter and DisableExtTutorial
    /// together.
    /// </summary>
    public enum LoginFunctionSwitchMask
    {
        LFSM_DisableShareAndInvite = 1,
        LFSM_DisableMonthlyCardDisplay = 2,
        LFSM_DisableActivityFlag = 4,
        LFSM_DisableGameCenter = 8,
        LFSM_DisableRelaRankChgNotify = 16,
        LFSM_DisableExtTutorial = 32,
    }

    public enum PlayerLockMask
    {
        PLM_GoldLock = 1,
    }

    public enum PlayerStatFetchType
    {
        PLAYER_STAT_FETCH_TYPE_FRIEND = 1,
        PLAYER_STAT_FETCH_TYPE_CARE = 2,
        PLAYER_STAT_FETCH_TYPE_FOLLOWER = 3,
        PLAYER_STAT_FETCH_TYPE_SILVER_COIN = 4,
    }

    public enum TO_TALK_TYPE
    {
        /// <summary>
        /// These codes, 1 to 3, match BJackCrazyTalkType member for member.
        /// </summary>
        TO_TALK_EXPRESS = 1,
        TO_TALK_QUICK_TALK = 2,
        TO_TALK_MAGIC_EXPRESS = 3,
    }
}
