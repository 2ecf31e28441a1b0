using System.Collections.Generic;

namespace pocket.orange.com
{
    /// <summary>
    /// Daily sign-in and free gift state.
    /// </summary>
    public interface IFreeGiftModel
    {
        bool IsRegist { get; set; }
        /// <summary>
        /// IsSign is separate from GetTodayIsSign and SetTodayIsSign, which read and write the
        /// player's stored flag per their comments.
        /// </summary>
        bool IsSign { get; set; }
        /// <summary>
        /// 签到天数
        /// </summary>
        int Days { get; set; }
        /// <summary>
        /// 领取金币
        /// </summary>
        int AddMoney { get; set; }
        /// <summary>
        /// 每日领取金币
        /// </summary>
        Dictionary<string, object> AwardList { get; set; }
        /// <summary>
        /// 每日赠送道具
        /// </summary>
        Dictionary<string, object> PropList { get; set; }
        void Reset();
        /// <summary>
        /// 获取玩家存储数据，今天是否签到过
        /// </summary>
        /// <returns></returns>
        bool GetTodayIsSign();
        /// <summary>
        /// 设置玩家存储数据，今天是否签到过
        /// </summary>
        /// <param name="boo"></param>
        void SetTodayIsSign(bool boo);
        void UpdateFreeGiftModel();
        void UpdateGameInfo();
    }
}
