/*
 * Fills one shop row from a PayGoodsInfo with a gold label, a local price and an optional bonus
 * badge showing the old amount, then passes Buy clicks on to CallBack. SetItemInfo must run before
 * clicks do anything, because it stores the item and attaches the click handler that OnDestroy
 * later detaches.
 */
using System;
using UnityEngine;
using pocket.orange.com;

public class MarketItem : MonoBehaviour
{
    public UISprite Icon;

    public UILabel PriceLb;

    public UILabel OldPriceLb;

    public UILabel PriceEqualLb;

    public UILabel OldPriceEqualLb;

    public UILabel PriceLocalLb;

    public UIDragScrollView DragScrollView;

    public UIButton BuyBtn;

	public UILabel DisCountLabel;

    public Action<AllPayListInfo.PayGoodsInfo> CallBack;

    private AllPayListInfo.PayGoodsInfo _itemInfo;

    public void SetItemInfo(AllPayListInfo.PayGoodsInfo itemInfo)
    {
        this._itemInfo = itemInfo;
        // A country string containing "INR" switches the local price to the second amount and
        // currency pair.
        if (GameInfo.Instance().Country.Contains("INR"))
        {
            this.PriceLb.text = _itemInfo.GetName + "G";
            this.PriceLocalLb.text = string.Format("{0}{1}", _itemInfo.PAmount_2, _itemInfo.Currency_2);
        }
        else
        {
            this.PriceLb.text = _itemInfo.GetName + "G";
            this.PriceLocalLb.text = string.Format("{0}{1}", _itemInfo.PAmount, _itemInfo.Currency);
        }

		OnDisCountIng ();

        EventDelegate.Add(this.BuyBtn.onClick, OnBuyItemClick);
    }

    void OnBuyItemClick()
    {
        if (this.CallBack != null && _itemInfo != null)
        {
            this.CallBack.Invoke(_itemInfo);
        }
    }

    void OnDisCountIng()
    {
        // Only a multiplier above 1 and at most 2 shows a bonus. 1.25 gives (0.25 / 0.01) = 25,
        // shown as "+25%", while 1.004 rounds to 0 and leaves the row unchanged.
        if(_itemInfo.Add_Discount > 1 && _itemInfo.Add_Discount <= 2)
        {
            var disCount = Convert.ToInt32((_itemInfo.Add_Discount - 1) / 0.01f);
            if (disCount > 0)
            {
                DisCountLabel.gameObject.SetActive(true);
                DisCountLabel.text = string.Format("+{0}%", disCount);

                OldPriceLb.text = PlayerDataUtil.PriceFormats(_itemInfo.PChips_Original) + LauguageMgr.GetInstance().ShowText("00360_ShopTips");
                // The bonus layout drops the "G" suffix set earlier and raises the label 18 units
                // above its current position.
                PriceLb.text = _itemInfo.GetName;
                OldPriceLb.gameObject.SetActive(true);
                PriceLb.transform.localPosition = new Vector3(PriceLb.transform.localPosition.x, PriceLb.transform.localPosition.y + 18, 0);
            }
        }
    }

    void OnDestroy()
    {
        EventDelegate.Remove(this.BuyBtn.onClick, OnBuyItemClick);
    }
}
