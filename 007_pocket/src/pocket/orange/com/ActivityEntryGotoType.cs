/*
 * Numeric targets an activity entry can lead to, from none at 0 up to an HTML5 entry at 127.
 */
namespace pocket.orange.com
{
    public enum ActivityEntryGotoType
    {
        ACTIVITY_NONE = 0,
        
        ACTIVITY_DIAMOND = 1,
        ACTIVITY_GOLD = 2,
        ACTIVITY_8BALL_PVP = 3,
        ACTIVITY_8BALL_MATCH = 4,
        ACTIVITY_HAPPY_MATCH = 5,
        ACTIVITY_MARKET_CUE = 6,
        ACTIVITY_TASK = 7,
        ACTIVITY_LOTTERY_GOLD = 8,
        ACTIVITY_LOTTERY_DIAMEND = 9,
        ACTIVITY_SNOOKER_PVP = 10,
        ACTIVITY_W_RANK_WEATHY = 11,
        ACTIVITY_W_RANK_POINT = 12,
        ACTIVITY_W_RANK_RECORD = 13,
        ACTIVITY_F_RANK_WEATHY = 14,
        ACTIVITY_F_RANK_POINT = 15,
        ACTIVITY_F_RANK_RECORD = 16,
        ACTIVITY_F_SEND_GOLD = 17,
        ACTIVITY_INVITE_FRIEND = 18,
        ACTIVITY_TOTAL_CHARGE = 19,
        ACTIVITY_TASK_ACTIVITY = 20,
        ACTIVITY_TOTAL_LOGIN = 21,
        ACTIVITY_MARKET_MAT = 22,
		ACTIVITY_MARKET_DESK = 23,
		ACTIVITY_MARKET_ITEM = 24,
		ACTIVITY_CROSS_PROMOTION = 25,
		ACTIVITY_LEAGUE_GUESS = 26,

		/// <summary>
		/// Numbering jumps from 26 to 31, so integers 27 to 30 cast to this enum have no name.
		/// </summary>
		ACTIVITY_TREASUREBOX = 31,
		ACTIVITY_BETTING = 32,
		ACTIVITY_LEAGUE = 33,
		ACTIVITY_WHEEL = 34,
		ACTIVITY_SLOTS = 35,
		ACTIVITY_LUCK25 = 36,

        /// <summary>
        /// Set far apart from the contiguous 1 to 36 range, so range checks over the others exclude
        /// it.
        /// </summary>
        ACTIVITY_HTML5_ENTER = 127,

    }
}
