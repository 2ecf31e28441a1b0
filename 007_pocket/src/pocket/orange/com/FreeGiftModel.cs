/*
 * Holds sign-in reward state for either the new-player track or the regular login track. It reads
 * this state from GameInfo's RegisterAward and LoginAward dictionaries, whose numbers arrive as
 * boxed longs and whose award lists are nested dictionaries. UpdateFreeGiftModel resets, then uses
 * the register data whenever it has a "days" key and otherwise the login data. SetTodayIsSign
 * records a claim locally. UpdateGameInfo writes type and days back to the dictionary the current
 * track came from, so a later refresh reads the same state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace pocket.orange.com
{
    public class FreeGiftModel : IFreeGiftModel
    {
        /// <summary>
        /// 是否是新用户
        /// </summary>
        public bool IsRegist { get; set; }

        /// <summary>
        /// 今天是否签到
        /// </summary>
        public bool IsSign { get; set; }

        /// <summary>
        /// 签到天数
        /// </summary>
        public int Days { get; set; }

        /// <summary>
        /// 累计财富值数
        /// </summary>
        public int AddMoney { get; set; }

        /// <summary>
        /// 数据 {"1":xx,"2":xx,"3":xx,"4":xx},如果是注册，就只有3条数据
        /// </summary>
        public Dictionary<string, object> AwardList { get; set; }

        /// <summary>
        /// 物品列表   {"1":1,"2":2},如果是注册礼包，就为null
        /// </summary>
        public Dictionary<string, object> PropList { get; set; }

        /// <summary>
        /// 重置数据
        /// </summary>
        public void Reset()
        {
            // IsSign defaults to true, so when no dictionary supplies "type" today counts as
            // claimed and the mediator makes no server call.
            IsRegist = false;
            IsSign = true;
            Days = 0;
            AddMoney = 0;
            AwardList = null;
            PropList = null;
        }

        /// <summary>
        /// 获取今天是否已经参加了签到活动
        /// </summary>
        /// <returns></returns>
        public bool GetTodayIsSign()
        {
            return IsSign;
        }

        /// <summary>
        /// 设置今天已经参加了签到活动,//只是临时测试 本地缓存处理
        /// </summary>
        /// <param name="boo"></param>
        public void SetTodayIsSign(bool boo)
        {
            // Ignores false and repeat calls, so Days grows by at most one until the model is
            // refreshed.
            if (boo == false || GetTodayIsSign() == true)
                return;

            IsSign = true;
            Days++;
        }

        /// <summary>
        /// 更新freegift数据
        /// </summary>
        public void UpdateFreeGiftModel()
        {
            var dicRegisterAward = GameInfo.Instance().RegisterAward;
            var dicLoginAward = GameInfo.Instance().LoginAward;

            Reset();

            if (dicRegisterAward != null && dicRegisterAward.ContainsKey("days"))
            {
                IsRegist = true;
                if (dicRegisterAward.ContainsKey("type"))
                    IsSign = ((long)dicRegisterAward["type"]) < 1;

                if (dicRegisterAward.ContainsKey("days"))
                    Days = (int)(long)dicRegisterAward["days"];

                if (dicRegisterAward.ContainsKey("addmoney"))
                    AddMoney = (int)(long)dicRegisterAward["addmoney"];

                if (dicRegisterAward.ContainsKey("awardList"))
                    AwardList = (Dictionary<string, object>)dicRegisterAward["awardList"];

                // Wraps counts past three: Days 4 becomes 1 and Days 5 becomes 2, while 3 stays 3.
                if (Days > 3)
                {
                    Days = Days % 3;

                }
                // Returning here means login data is ignored whenever register data is present.
                return;
            }


            if (dicLoginAward != null)
            {
                if (dicLoginAward.ContainsKey("type"))
                    IsSign = ((long)dicLoginAward["type"]) < 1;

                if (dicLoginAward.ContainsKey("days"))
                    Days = (int)(long)dicLoginAward["days"];

                // The login dictionary uses the key addMoney, unlike addmoney in the register
                // dictionary.
                if (dicLoginAward.ContainsKey("addMoney"))
                    AddMoney = (int)(long)dicLoginAward["addMoney"];

                if (dicLoginAward.ContainsKey("awardList"))
                    AwardList = (Dictionary<string, object>)dicLoginAward["awardList"];

                if (dicLoginAward.ContainsKey("propList"))
                    PropList = (Dictionary<string, object>)dicLoginAward["propList"];

                // Capped to the seven weekly slots the panel shows.
                if (Days > 7)
                {
                    Days = 7;
                }

            }
        }

        /// <summary>
        /// 更新本地缓存数据
        /// </summary>
        public void UpdateGameInfo()
        {

            var dicRegisterAward = GameInfo.Instance().RegisterAward;
            var dicLoginAward = GameInfo.Instance().LoginAward;

            // IsRegist is true only when RegisterAward was non-null at the last refresh; otherwise
            // LoginAward must be non-null here.
            if (IsRegist)
            {
                // Inverse of the read mapping: signed is stored as 0, unsigned as 1.
                dicRegisterAward["type"] = IsSign ? 0L : 1L;
                dicRegisterAward["days"] = (long)Days;
            }
            else
            {
                dicLoginAward["type"] = IsSign ? 0L : 1L;
                dicLoginAward["days"] = (long)Days;
            }
        }
    }

}
