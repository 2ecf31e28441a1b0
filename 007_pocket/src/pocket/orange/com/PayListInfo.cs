/*
 * JSON model of the pay list. Each PayListInfo groups one pay mode's goods in a dictionary, and
 * each PayGoodsInfo carries the amounts, currency and display data that MarketItem and
 * MarketMediator read.
 */
using System;
using System.Collections.Generic;

namespace pocket.orange.com
{
    public class AllPayListInfo
    {
        public long Code;
        public PayListInfo[] Data;

        public class PayListInfo
        {
            public string Name;
            public long Pmode;
            public string Time;
            public Dictionary<string, PayGoodsInfo> Goods;
        }

        public class PayGoodsInfo
        {
            public long Id;
            public long Sid;
            public long AppID;
            public long PMode;
            public float PAmount;
            public float Prid;
            public float Discount;//生效的折扣
            /// <summary>
            /// MarketItem shows a bonus only when this is above 1 and at most 2.
            /// </summary>
            public float Add_Discount;//生效的二次折扣
            public long PCoins;
            public long PChips;
            /// <summary>
            /// MarketItem shows this as the old amount when a bonus applies.
            /// </summary>
            public long PChips_Original;//原价
            public long PCard;
            public long ItemID;
            public long PType;
            public long PNum;
            public long PNum_Original;
            public string GetName;
            public System.Object Desc;
            public long STag;
            public string Currency;
            public long Expire;
            public string State;
            public long Device;
            public long SortID;
            public long ETime;
            public long Status;
            public long UseStatus;

            /// <summary>
            /// Used by MarketItem instead of PAmount and Currency when the country string contains
            /// "INR".
            /// </summary>
            public long PAmount_2;
            public string Currency_2;
        }
    }
}
