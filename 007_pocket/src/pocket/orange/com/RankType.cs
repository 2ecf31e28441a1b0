/*
 * Rank kinds grouped by numeric range: single digits, 1000s, 2000s, 3001, 5001 and 6001.
 */
namespace pocket.orange.com
{
    public enum RankType
    {
        //原来的
        FRankWealth = 1,
        FRankWeekEarn = 2,
        FRankWeekRecord = 3,
        FRankTotalRecord = 4,
        FRankWeekPoint = 5,
        FRankWeekSliver = 6,
        FRankTotalPoint = 7,


        WRankWealth = 1001,
        WRankTotalRecord = 1002,
        WRankTotalPoint = 1003,
        WRankWeekEarn = 2001,
        WRankWeekRecord = 2002,
        /// <summary>
        /// The 2000s skip 2003, so WRankWeekPoint is 2004, not 2003.
        /// </summary>
        WRankWeekPoint = 2004,

		/// <summary>
		/// Declared after the 2000s values yet numbered 1004, joining the 1001 to 1003 group, since
		/// declaration order does not set explicit values.
		/// </summary>
		WRankTotalCharimsa = 1004,

        WRankTreasureBox = 3001,

		WWheelRecord        = 5001,

        HundredWealth = 6001,

    }
}
