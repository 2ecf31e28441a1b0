/*
 * Mediates the market view. It loads the pay list into QuotaModel, turns buy requests from the
 * view, BuyItemSignal and BuyBrokenItemSignal into server orders, and hands each order to the
 * native payment path chosen by the order's pay mode. Each order comes from CallPayOrder and is
 * kept in _lastOrderInfo. Native result callbacks then record that order and clear it, and
 * Checkout and iOS results are also reported back to the server. Checkout payments start only
 * after the Checkout plugin reports a successful init.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using Newtonsoft.Json;
using com.orange.ixvelin.bgame;

namespace pocket.orange.com
{
    public class MarketMediator : Mediator
    {
        [Inject]
        public MarketUI View { get; set; }

        [Inject]
        public IQuotaModel QuotaModel { get; set; }

        [Inject]
        public ShowMarketSignal ShowMarketSignal { get; set; }

        [Inject]
        public BuyItemSignal BuyItemSignal { get; set; }

        [Inject]
        public BuyBrokenItemSignal BuyBrokenItemSignal { get; set; }

        [Inject]
        public UpdateMainPlayerMoney_Signal updataMainPlayerMoney_Signal { get; set; }

        /// <summary>
        /// Passed to Loading as its duration for the Checkout, ZaloPay, iOS and cash card flows;
        /// Payssion and JiuYou start without it.
        /// </summary>
        const int BUY_LOCK_SECONED = 20;

        private OnBuyGoldCallback _callback;
        /// <summary>
        /// Set only by a successful "init" callback from Checkout. Until then, OnBuyItem still
        /// creates Checkout orders but never starts the payment.
        /// </summary>
        private bool _checkoutInited = false;

        public override void OnRegister()
        {
            View.Initialize();
            View.BuySignal.AddListener(OnBuyItem);
            View.CloseSignal.AddListener(OnClose);
            View.BuyCashcardSignal.AddListener(OnBuyItemCrashcard);

            ShowMarketSignal.AddListener(ShowMarket);
            this.BuyItemSignal.AddListener(OnOutSideBuyItem);
            this.BuyBrokenItemSignal.AddListener(OnBrokenBuyItem);

            // Hands PhoneManager the Checkout and iOS result handlers along with this transform.
            PhoneManager.InitPay(transform, CheckoutPurchaseCallback, IOSPurchaseCallback);

            GameSvrLogic.Instance().GetAllPayList((object jsonStr) =>
            {
                // The list is deserialized in the first delegate, and its return value is passed
                // to the second, which fills QuotaModel before the view rebuilds its items.
                Loom.ProcessByThireadCallMainThriead(() =>
                {
                    var tmp = JsonConvert.DeserializeObject<AllPayListInfo>(jsonStr as string);
                    return tmp;
                }, (callbackData) =>
                {
                    this.QuotaModel.UpdateQuotaList(callbackData as AllPayListInfo);
                    View.UpdateItems();
                });
            }, true);
        }

        public override void OnRemove()
        {
            // Removes every listener added in OnRegister before the view is destroyed.
            ShowMarketSignal.RemoveListener(ShowMarket);
            this.BuyItemSignal.RemoveListener(OnOutSideBuyItem);
            this.BuyBrokenItemSignal.RemoveListener(OnBrokenBuyItem);

            View.BuySignal.RemoveListener(OnBuyItem);
            View.CloseSignal.RemoveListener(OnClose);
            View.BuyCashcardSignal.RemoveListener(OnBuyItemCrashcard);

            View.Destroy();
        }

        private void OnBuyItem(AllPayListInfo.PayGoodsInfo info)
        {
            // ThaiWallet and Momo only switch the view to its input screen for that mode; no order
            // is created here.
            if (info.PMode == (long)PayMode.ThaiWallet || info.PMode == (long)PayMode.Momo)
            {
                View.GotoInput((PayMode)info.PMode);
                return;
            }

            //IOS支付异常提示
            if (info.PMode == (long)PayMode.IOS && !IosManager.CheckCanPay())
            {
                MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00694_IosIAPClose"));
                return;
            }

            string tmp = string.Empty;
            // The tax line is added only for a positive tax, and it is appended to the format
            // string itself, so the second format fills in only the goods name.
            if (this.QuotaModel.GetTaxPrice(info) > 0)
            {
                tmp = "\n" + string.Format(LauguageMgr.GetInstance().ShowText("00396_MarketTax"), this.QuotaModel.GetTaxPrice(info));
            }

            MessageManager.GetInstance().Dialog(string.Format(LauguageMgr.GetInstance().ShowText("00172_ConfirmBuy"), info.PAmount, info.Currency)
                + string.Format(LauguageMgr.GetInstance().ShowText("00171_ConfirmBuy") + tmp, info.GetName),
            delegate()
            {
                // The server order is requested only after the player confirms; declining does
                // nothing.
                GameSvrLogic.Instance().CallPayOrder(info.PMode, info.Id, (object jsonObj) =>
                {
                    // Serializing the untyped reply and reading it back turns it into a typed
                    // PayOrderInfo.
                    var jsonData = JsonConvert.DeserializeObject<PayOrderInfo>(JsonConvert.SerializeObject(jsonObj));
                    // A reply counts only with Code 1, a Data block and a non-empty order_id; any
                    // other reply ends the flow silently.
                    if (jsonData != null && jsonData.Code == 1 && jsonData.Data != null && !string.IsNullOrEmpty(jsonData.Data.order_id))
                    {
                        var orderInfo = jsonData.Data;
                        // Stored before the native call so the result callback can record this
                        // order; a newer order replaces it.
                        _lastOrderInfo = orderInfo;
                        // The branch follows the mode in the server's reply, not the one on the
                        // goods. A Checkout reply received before init creates the order but
                        // starts no payment and shows no loading.
                        if (orderInfo.PMode == (long)PayMode.Checkout && _checkoutInited)
                        {
                            MessageManager.GetInstance().Loading(BUY_LOCK_SECONED);
                            PhoneManager.PayCheckout(orderInfo.Sitemid, orderInfo.Mid.ToString(), info.PAmount.ToString(), orderInfo.Currency, orderInfo.Payconfid, orderInfo.Name, orderInfo.order_id);
                        }
                        if (orderInfo.PMode == (long)PayMode.ZaloPay)
                        {
                            MessageManager.GetInstance().Loading(BUY_LOCK_SECONED);
                            // ZaloPay orders go to PayBluePay and report back through
                            // BluePayCallback.
                            PhoneManager.PayBluePay(orderInfo.Sitemid, orderInfo.Mid.ToString(), info.Prid.ToString(), orderInfo.Currency, orderInfo.Payconfid, orderInfo.Name, orderInfo.order_id, transform, BluePayCallback);
                        }
                        if (orderInfo.PMode == (long)PayMode.IOS)
                        {
                            MessageManager.GetInstance().Loading(BUY_LOCK_SECONED);
                            // iOS passes only the goods id; IOSPurchaseCallback reads the order id
                            // back from _lastOrderInfo.
                            PhoneManager.PayIOS(info.Id.ToString());
                        }
                        if (orderInfo.PMode == (long)PayMode.Payssion)
                        {
                            // Payssion starts without Loading, though PayssionCallback still calls
                            // UnLoading.
                            PhoneManager.PayPayssion(true, "paysafecard|sofort|neosurf", orderInfo.order_id, orderInfo.Currency, info.PAmount.ToString(), orderInfo.Name, GameInfo.Instance().Uin.ToString(), GameInfo.Instance().NickName, transform, PayssionCallback);
                        }
						if(orderInfo.PMode == (long)PayMode.JiuYou)
						{
							Log.D (ELogTag.Market, "Pay ID:"+orderInfo.Payconfid);
							// JiuYou gets no loading and no result callback here.
							JiuYouPaySDK.Pay(orderInfo.Payconfid,orderInfo.order_id);
						}
                    }
                }, string.Empty, string.Empty, string.Empty);
            },
            delegate()
            {},
            DialogMessage.CloseBtnCB.None, true);
        }

        private void OnBuyItemCrashcard(PayMode pMode, string cardNo)
        {
            // Any mode other than TrueMoney uses the "12call" channel.
            string channel = "12call";
            if (pMode == PayMode.TrueMoney)
            {
                channel = "truemoney";
            }
            // The order is placed for the first goods listed under that mode; without one, the
            // card flow stops after a warning.
            AllPayListInfo.PayGoodsInfo goods = this.QuotaModel.GetFirstGood((int)pMode);
            if (goods == null)
            {
                Log.W(ELogTag.UnityLog, "没有获取到点卡商品");
                return;
            }
            MessageManager.GetInstance().Dialog(string.Format(LauguageMgr.GetInstance().ShowText("00693_SummitUseCashcard"), cardNo),
            delegate()
            {
                GameSvrLogic.Instance().CallPayOrder((int)pMode, goods.Id, (object jsonObj) =>
                {
                    var jsonData = JsonConvert.DeserializeObject<PayOrderInfo>(JsonConvert.SerializeObject(jsonObj));
                    if (jsonData != null && jsonData.Code == 1 && jsonData.Data != null && !string.IsNullOrEmpty(jsonData.Data.order_id))
                    {
                        var orderInfo = jsonData.Data;
                        _lastOrderInfo = orderInfo;
                        MessageManager.GetInstance().Loading(BUY_LOCK_SECONED);
                        PhoneManager.PayCashcard(GameInfo.Instance().Uin.ToString(), orderInfo.order_id, LauguageMgr.GetInstance().ShowText("00360_ShopTips"), channel, cardNo, string.Empty, transform, BluePayCallback);
                    }
                }, cardNo, string.Empty, channel);
            },
            delegate()
            {},
            DialogMessage.CloseBtnCB.None, true);
        }

        /// <summary>
        /// Buys by goods id for callers outside the view, going through the same confirmation as a
        /// tap on an item.
        /// </summary>
        private void OnOutSideBuyItem(long id)
        {
            AllPayListInfo.PayGoodsInfo info = this.QuotaModel.GetGoodById(id);
            if (info != null)
            {
                OnBuyItem(info);
            }
            else
            {
                Log.E(ELogTag.UnityLog, "AllPayListInfo.PayGoodsInfo not contain goods id: " + id);
            }
        }

        private void OnBrokenBuyItem(AllPayListInfo.PayGoodsInfo goods)
        {
            if (goods != null)
            {
                OnBuyItem(goods);
            }
            else
            {
                Log.E(ELogTag.UnityLog, "AllPayListInfo.PayGoodsInfo is null");
            }
        }

        /// <summary>
        /// Only one pending order is kept. Each successful result records it and sets it to null,
        /// so a repeated success callback records nothing.
        /// </summary>
        private PayOrderInfo.OrderInfo _lastOrderInfo;

        #region Blue Pay

        private void BluePayCallback(string content)
        {
            // Loading is cleared first so the screen unlocks on every result, success or not.
            MessageManager.GetInstance().UnLoading();
            // "200" records the pending order, "603" ends quietly, and any other content is shown
            // as a raw toast.
            if (content == "200")
            {
                if (_lastOrderInfo != null)
                {
                    RecordPurchase(_lastOrderInfo.Price, _lastOrderInfo.Name, _lastOrderInfo.Payconfid + "", _lastOrderInfo.Currency);
                    _lastOrderInfo = null;
                }
            }
            else
            {
                //交易取消就不提示
                if (content == "603")
                {}
                else
                {
                    PhoneManager.ShowToast(content);
                }
            }
        }

        private void PayssionCallback(string content)
        {
            MessageManager.GetInstance().UnLoading();
            if (content == "0")
            {
                if(_lastOrderInfo != null) {
                    RecordPurchase(_lastOrderInfo.Price, _lastOrderInfo.Name, _lastOrderInfo.Payconfid + "", _lastOrderInfo.Currency);
                    _lastOrderInfo = null;
                }

                // After a "0" result, the balance is fetched again for the own Uin and pushed
                // through the money signal. This is skipped when the fetch fails or returns a
                // negative amount.
                GameSvrLogic.Instance().GetOtherPlayerInfo((int)GameInfo.Instance().Uin, (bool sucess, string name, int sex, long money) =>
                {
                    if (sucess && 0 <= money)
                    {
                        updataMainPlayerMoney_Signal.Dispatch(money);
                    }
                });
            }
            else
            {
                //取消就不提示
                if(content == "1") {

                } else {
                    PhoneManager.ShowToast(content);
                }
            }
        }

        #endregion


        #region Checkout

        /// <summary>
        /// Shape of the JSON the Checkout handler receives; type selects the branch, and pList is
        /// read only for "querry" results.
        /// </summary>
        public class CheckoutCallbackInfo
        {
            public string type;
            public bool ok;
            public string originalJson;
            public string signature;
            public string sku;
            public string msg;
            public string subType;
            public string content;
            public System.Collections.Generic.List<PlistInfo> pList;
            public class PlistInfo
            {
                public string originalJson;
                public string signature;
                public string sku;
            }
            
        }

        private void CheckoutPurchaseCallback(string content)
        {
            Log.D(ELogTag.UnityLog, content);
            // Loading is cleared before parsing, so it is also cleared for init, query and error
            // messages.
            MessageManager.GetInstance().UnLoading();
            CheckoutCallbackInfo callbackInfo = JsonConvert.DeserializeObject<CheckoutCallbackInfo>(content);
            if (callbackInfo != null)
            {
                if (callbackInfo.type == "purchase")
                {
                    if (callbackInfo.ok)
                    {
                        // Server verification starts before the record step, and the msg toast
                        // below is shown whether or not ok is true.
                        CallClientPayment(callbackInfo.originalJson, callbackInfo.signature, callbackInfo.sku);
                        //记录支付Log
                        if (_lastOrderInfo != null) {
                            RecordPurchase(_lastOrderInfo.Price, _lastOrderInfo.Name, _lastOrderInfo.Payconfid + "", _lastOrderInfo.Currency);
                            _lastOrderInfo = null;
                        }
                    }
                    if (!string.IsNullOrEmpty(callbackInfo.msg))
                    {
                        MessageManager.GetInstance().Toast(callbackInfo.msg);
                    }
                }
                else if (callbackInfo.type == "consume")
                {
                    if (callbackInfo.ok && !string.IsNullOrEmpty(callbackInfo.sku))
                    {
                    }
                }
                else if (callbackInfo.type == "querry")
                {
                    if (callbackInfo.ok && callbackInfo.pList != null)
                    {
                        // Each purchase returned by the query is sent to the server and then
                        // consumed, the same as a fresh purchase.
                        for (int i = 0; i < callbackInfo.pList.Count; i ++)
                        {
                            CallClientPayment(callbackInfo.pList[i].originalJson, callbackInfo.pList[i].signature, callbackInfo.pList[i].sku);
                        }
                    }
                }
                else if (callbackInfo.type == "init")
                {
                    if (callbackInfo.ok)
                    {
                        // Unlocks the Checkout branch in OnBuyItem, then loads the product list.
                        _checkoutInited = true;
                        //查询商品
                        PhoneManager.LoadProductList();
                    }
                }
                else if (callbackInfo.type == "error")
                {
                    if (!string.IsNullOrEmpty(callbackInfo.subType) && !string.IsNullOrEmpty(callbackInfo.content))
                    {
                        Log.E(ELogTag.UnityLog , string.Format("Checkout Error====ype:{0} content:{1}" , callbackInfo.subType , callbackInfo.content) );
                    }
                }
            }
        }
        #endregion

        #region IOS

        public class IOSCallbackInfo
        {
            public string success;
            public string receipt;
            public string pdealno;
            public string productId;
        }

        private void IOSPurchaseCallback(string content)
        {
            Log.D(ELogTag.UnityLog, content);
            MessageManager.GetInstance().UnLoading();
            IOSCallbackInfo callbackInfo = JsonConvert.DeserializeObject<IOSCallbackInfo>(content);
            // The success flag is compared as the string "true", and a result with no pending
            // order is ignored.
            if (callbackInfo != null && callbackInfo.success == "true" && _lastOrderInfo != null)
            {
                // The order id is copied out because _lastOrderInfo is cleared before the server
                // call that needs it.
                string orderID = _lastOrderInfo.order_id;
                RecordPurchase(_lastOrderInfo.Price, _lastOrderInfo.Name, _lastOrderInfo.Payconfid + "", _lastOrderInfo.Currency);
                _lastOrderInfo = null;
                CallClientPaymentIOS(orderID, callbackInfo.pdealno, callbackInfo.receipt);
            }
        }
        #endregion

        private void CallClientPayment(string signedData, string signature, string sku)
        {
            GameSvrLogic.Instance().CallClientPayment((long)PayMode.Checkout, signedData, signature, 
                string.Empty, string.Empty, string.Empty,(object jsonObj) =>
            {
                // Json.NET reads integer values into object as long, and Convert.ToInt64 also
                // accepts a numeric string, so code is read in either form.
                var dic = JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(JsonConvert.SerializeObject(jsonObj));
                if (dic != null && dic.ContainsKey("code"))
                {
                    long code = Convert.ToInt64(dic["code"]);
                    if (code == 1)
                    {
                        Log.D(ELogTag.HttpReq, "CallClientPayment success");
                    }
                    else
                    {
                        Log.D(ELogTag.HttpReq, "CallClientPayment faild");
                    }
                }
                // The purchase is consumed after every server reply, whatever the code; a reply
                // without a code key only skips the logging.
                PhoneManager.ConsumeCheckoutPurchase(sku);
            });
        }

        private void CallClientPaymentIOS(string orderID, string pdealno, string receipt)
        {
            // Unlike the Checkout path, the iOS report has no consume step, and it passes the
            // order id, deal number and receipt instead of signed data.
            GameSvrLogic.Instance().CallClientPayment((long)PayMode.IOS, 
                string.Empty, string.Empty, orderID, pdealno, receipt, (object jsonObj) =>
            {
                var dic = JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(JsonConvert.SerializeObject(jsonObj));
                if (dic != null && dic.ContainsKey("code"))
                {
                    long code = Convert.ToInt64(dic["code"]);
                    if (code == 1)
                    {
                        Log.D(ELogTag.HttpReq, "CallClientPayment success");
                    }
                    else
                    {
                        Log.D(ELogTag.HttpReq, "CallClientPayment faild");
                    }
                }
            });
        }

        private void OnBackHome()
        {

        }

        private void ShowMarket(OnBuyGoldCallback callback)
        {
            // Kept for OnClose; each close calls it with true.
            _callback = callback;
            View.ShowMarket();
        }

        public void OnClose()
        {
            if (_callback != null)
            {
                _callback.Invoke(true);
            }
        }


        private void ShowView(int tabIndex)
        {

        }

        private void RecordPurchase(float revenue, string contentType, string contentID, string currency)
        {
        }
    }
}
