/*
 * JSON reply to a pay order request; MarketMediator keeps Data as the pending order until a
 * payment result arrives.
 */
namespace pocket.orange.com
{
    public class PayOrderInfo
    {
        public long Code;
        public OrderInfo Data;

        public class OrderInfo
        {
            public long Lid;
            public long Sid;
            public long PMode;
            public string Sitemid;//兑换的item id
            public long Mid;//商店id
            public float Price;
            public string Currency;//货币种类
            public string Payconfid;
            public string Name;
            public string Ip;
            public long Time;
            /// <summary>
            /// Must be non-empty, with Code 1, before any payment starts.
            /// </summary>
            public string order_id;
        }
    }
}
