using System.Collections.Generic;

namespace pocket.orange.com
{
    /// <summary>
    /// The market's pay list (server reply of GetAllPayList): channels (Pmode) and the goods each
    /// sells.
    /// </summary>
    public class QuotaModel : IQuotaModel
    {
        private AllPayListInfo _allInfo;

        public void UpdateQuotaList(AllPayListInfo allInfo)
        {
            _allInfo = allInfo;
        }

        public AllPayListInfo GetQuotaList()
        {
            return _allInfo;
        }

        public AllPayListInfo.PayGoodsInfo GetGoodById(long id)
        {
            foreach (AllPayListInfo.PayGoodsInfo goods in AllGoods())
            {
                if (goods.Id == id)
                {
                    return goods;
                }
            }
            return null;
        }

        /// <summary>
        /// The tax on top of the list price: Prid is the amount the channel charges (BluePay is
        /// given it), PAmount the list price.
        /// </summary>
        public float GetTaxPrice(AllPayListInfo.PayGoodsInfo info)
        {
            if (info == null || info.Prid <= info.PAmount)
            {
                return 0;
            }
            return info.Prid - info.PAmount;
        }

        public string GetPayWayName(int id)
        {
            AllPayListInfo.PayListInfo pay = GetPay(id);
            return pay != null ? pay.Name : string.Empty;
        }

        /// <summary>
        /// The first goods the channel lists (card and wallet payments buy this one).
        /// </summary>
        public AllPayListInfo.PayGoodsInfo GetFirstGood(long id)
        {
            AllPayListInfo.PayListInfo pay = GetPay(id);
            if (pay == null || pay.Goods == null)
            {
                return null;
            }
            foreach (AllPayListInfo.PayGoodsInfo goods in pay.Goods.Values)
            {
                return goods;
            }
            return null;
        }

        private AllPayListInfo.PayListInfo GetPay(long pmode)
        {
            if (_allInfo == null || _allInfo.Data == null)
            {
                return null;
            }
            foreach (AllPayListInfo.PayListInfo pay in _allInfo.Data)
            {
                if (pay.Pmode == pmode)
                {
                    return pay;
                }
            }
            return null;
        }

        private IEnumerable<AllPayListInfo.PayGoodsInfo> AllGoods()
        {
            if (_allInfo == null || _allInfo.Data == null)
            {
                yield break;
            }
            foreach (AllPayListInfo.PayListInfo pay in _allInfo.Data)
            {
                if (pay.Goods == null)
                {
                    continue;
                }
                foreach (AllPayListInfo.PayGoodsInfo goods in pay.Goods.Values)
                {
                    yield return goods;
                }
            }
        }
    }
}
