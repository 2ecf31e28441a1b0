/*
 * Shows the market as one prefab instance that Initialize creates once and keeps hidden.
 * ShowMarket only reveals it, and UpdateItems clears and refills the goods rows from IQuotaModel
 * each time it is called. Clicks never buy anything here: a row's click goes out on BuySignal, the
 * card panel opened by GotoInput goes out on BuyCashcardSignal with the mode that opened it, and
 * the close button hides the panel and raises CloseSignal. ShowMarket and UpdateItems do nothing
 * until Initialize has built the panel, while GotoInput and the button handlers use the found
 * parts directly and so need Initialize to have succeeded.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// The market: one MarketItem row per goods of the pay list (IQuotaModel), a wallet/card
    /// number input for the modes that need one, and a close button. Buying is left to
    /// MarketMediator through the signals.
    /// </summary>
    public class MarketUI : View
    {
        public Signal<AllPayListInfo.PayGoodsInfo> BuySignal = new Signal<AllPayListInfo.PayGoodsInfo>();
        public Signal CloseSignal = new Signal();
        public Signal<PayMode, string> BuyCashcardSignal = new Signal<PayMode, string>();

        [Inject]
        public IQuotaModel QuotaModel { get; set; }

        private GameObject marketPanel;
        private UIGrid grid;
        private MarketItem itemTemplate;
        private GameObject inputPanel;
        private UIInput cardInput;
        /// <summary>
        /// Set by GotoInput and read on submit, so the last GotoInput before a submit decides which
        /// mode is sent.
        /// </summary>
        private PayMode inputMode;
        /// <summary>
        /// The rows that UpdateItems made, kept so the next rebuild can destroy them; the hidden
        /// template is not among them.
        /// </summary>
        private List<MarketItem> items = new List<MarketItem>();

        /// <summary>
        /// Loads the "MarketUI" prefab under "UI Root" once; it stays hidden until ShowMarket.
        /// </summary>
        public void Initialize()
        {
            // A second call returns here, so the prefab is never instantiated twice.
            if (marketPanel != null)
            {
                return;
            }
            Asset asset = AssetManager.GetInstance().LoadAsset("MarketUI", eAssetType.UIPrefab);
            // A missing prefab leaves marketPanel null, and ShowMarket and UpdateItems then do
            // nothing.
            if (asset == null || asset.Value == null)
            {
                return;
            }
            marketPanel = GameObject.Instantiate(asset.Value) as GameObject;
            marketPanel.name = "MarketUI";
            Transform t = marketPanel.transform;
            t.parent = GameObject.Find("UI Root").transform;
            // Setting parent keeps the world transform, so the local position and scale are reset
            // to place the panel at the root's origin and at its scale.
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;

            grid = t.Find("ItemScroll/Grid").GetComponent<UIGrid>();
            itemTemplate = t.Find("ItemScroll/Item").GetComponent<MarketItem>();
            // The template stays in the hierarchy but hidden; UpdateItems clones it and activates
            // each clone.
            itemTemplate.gameObject.SetActive(false);
            inputPanel = t.Find("InputPanel").gameObject;
            cardInput = t.Find("InputPanel/Input").GetComponent<UIInput>();
            inputPanel.SetActive(false);
            UIEventListener.Get(t.Find("InputPanel/SubmitBtn").gameObject).onClick = OnSubmitCard;
            // Cancel only hides the panel; no signal is raised.
            UIEventListener.Get(t.Find("InputPanel/CancelBtn").gameObject).onClick = go => inputPanel.SetActive(false);
            UIEventListener.Get(t.Find("CloseBtn").gameObject).onClick = OnCloseClick;
            marketPanel.SetActive(false);
        }

        public void Destroy()
        {
            if (marketPanel != null)
            {
                GameObject.Destroy(marketPanel);
                marketPanel = null;
            }
        }

        public void ShowMarket()
        {
            if (marketPanel != null)
            {
                marketPanel.SetActive(true);
            }
        }

        /// <summary>
        /// Rebuilds the rows from the pay list, channel by channel in the server's order.
        /// </summary>
        public void UpdateItems()
        {
            if (marketPanel == null)
            {
                return;
            }
            // Old rows are destroyed before the list is read, so an empty or missing list leaves
            // the market empty.
            foreach (MarketItem item in items)
            {
                GameObject.Destroy(item.gameObject);
            }
            items.Clear();
            AllPayListInfo list = QuotaModel.GetQuotaList();
            if (list == null || list.Data == null)
            {
                return;
            }
            foreach (AllPayListInfo.PayListInfo pay in list.Data)
            {
                if (pay.Goods == null)
                {
                    continue;
                }
                foreach (AllPayListInfo.PayGoodsInfo goods in pay.Goods.Values)
                {
                    GameObject go = GameObject.Instantiate(itemTemplate.gameObject) as GameObject;
                    // Rows are named from the goods id; for example, Id 12 gives "Item12".
                    go.name = "Item" + goods.Id;
                    go.transform.parent = grid.transform;
                    go.transform.localScale = Vector3.one;
                    go.SetActive(true);
                    MarketItem item = go.GetComponent<MarketItem>();
                    // Each row's click forwards the goods it was given to BuySignal.
                    item.CallBack = info => BuySignal.Dispatch(info);
                    item.SetItemInfo(goods);
                    items.Add(item);
                }
            }
            // Laid out once, after all the rows are added.
            grid.Reposition();
        }

        /// <summary>
        /// Wallet modes: asks for the wallet number, which goes on with BuyCashcardSignal.
        /// </summary>
        public void GotoInput(PayMode mode)
        {
            inputMode = mode;
            // Cleared on each open so an earlier number is not sent again.
            cardInput.value = string.Empty;
            inputPanel.SetActive(true);
        }

        private void OnSubmitCard(GameObject go)
        {
            // An empty entry keeps the panel open and sends nothing.
            if (string.IsNullOrEmpty(cardInput.value))
            {
                return;
            }
            inputPanel.SetActive(false);
            BuyCashcardSignal.Dispatch(inputMode, cardInput.value);
        }

        private void OnCloseClick(GameObject go)
        {
            // Only hidden: the panel and rows stay until Destroy, so ShowMarket can show them
            // again.
            marketPanel.SetActive(false);
            CloseSignal.Dispatch();
        }
    }
}
