/*
 * Contract for the pay goods list: store or read it whole, find goods by long ID, compute tax
 * price and pay-way names.
 */
namespace pocket.orange.com
{
    public interface IQuotaModel
    {

        void UpdateQuotaList(AllPayListInfo allInfo);
        AllPayListInfo GetQuotaList();
        AllPayListInfo.PayGoodsInfo GetGoodById(long id);

        float GetTaxPrice(AllPayListInfo.PayGoodsInfo info);

        string GetPayWayName(int id);
        AllPayListInfo.PayGoodsInfo GetFirstGood(long id);
        
    }
}
