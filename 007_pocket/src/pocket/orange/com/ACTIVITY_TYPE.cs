/*
 * Numeric identifiers for activity kinds, with each member given an explicit integer, one of them
 * to a member per the trailing notes.
 */
namespace pocket.orange.com
{
    
    public enum ACTIVITY_TYPE
    {
        ACTIVITY_TYPE_LOGIN_SEND                = 1,     // 单日送豪礼
        ACTIVITY_TYPE_FIRST_CHARGE              = 2,     // 首次充值福利
        ACTIVITY_TYPE_LOTTERY                   = 3,     // 免费抽奖
        ACTIVITY_TYPE_SINGLE_CHALLENGE          = 4,     // 单挑奇迹
        ACTIVITY_TYPE_TOTAL_CHARGE              = 5,     // 连续充值大礼
        ACTIVITY_TYPE_ANNOUNCEMENT              = 6,     // 公告
        ACTIVITY_TYPE_TOTAL_LOGIN               = 7,     // 连续登陆有礼
        ACTIVITY_TYPE_UPGRADE_VERSION           = 8,     // 版本更新
        /// <summary>
        /// Values 9, 14 and 15 have no member, so casting one of those integers gives an unnamed
        /// value; explicit numbers also keep values fixed if members are reordered.
        /// </summary>
        ACTIVITY_TYPE_TREASURE                  = 10,    // 宝箱限购
        ACTIVITY_TYPE_SLOTS                     = 11,    // 老虎机
        ACTIVITY_TYPE_WHEEL                     = 12,    // 大转轮
        ACTIVITY_TYPE_TASK                      = 13,    // 任务活动
        ACTIVITY_TYPE_WEEKEND                   = 16,    // 周末转盘
		ACTIVITY_COLLECT_EXCHANGE				= 17,	 // 道具活动
		ACTIVITY_ONLINE_REWARD_BOX				= 18,	 // 在线宝箱活动 	
    }
}
