using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using Pocket;

namespace pocket.orange.com
{
    /// <summary>
    /// Opens the bankruptcy relief window: ("CMD_SHOW_VIEW", the table's base score, a callback
    /// told true when relief was received, false when the window closed without it).
    /// </summary>
    public class GoldBrokenViewSignal : Signal<string, int, Action<bool>>
    {
    }

    /// <summary>
    /// Bankruptcy relief as the server reports it: how often it can be received per period and
    /// how much it adds.
    /// </summary>
    public class GoldBrokenModle : IGoldBrokenModle
    {
        public int allnum { get; private set; }
        public int nownum { get; private set; }
        public int addMoney { get; private set; }
        public int remainTime { get; private set; }
        public long currentMoney { get; private set; }
        public int remainnum { get; private set; }
        public int periodTimes { get; private set; }
        public int hasRecallUser { get; private set; }
        public int recallUserReward { get; private set; }
        public Goods good { get; private set; }

        /// <summary>The relief state (Bankruptcy.getInfo); keys missing from data keep their value.</summary>
        public void SyncBrokenMessage(Dictionary<string, object> data)
        {
            allnum = Int(data, "allnum", allnum);
            nownum = Int(data, "nownum", nownum);
            addMoney = Int(data, "addMoney", addMoney);
            remainTime = Int(data, "remainTime", remainTime);
            remainnum = Int(data, "remainnum", remainnum);
            periodTimes = Int(data, "periodTimes", periodTimes);
            hasRecallUser = Int(data, "hasRecallUser", hasRecallUser);
            recallUserReward = Int(data, "recallUserReward", recallUserReward);
            object o;
            if (data != null && data.TryGetValue("currentMoney", out o) && o != null)
                currentMoney = Convert.ToInt64(o);
            if (data != null && data.TryGetValue("good", out o) && o != null)
                good = JsonConvert.DeserializeObject<Goods>(JsonConvert.SerializeObject(o));
        }

        /// <summary>One relief received (Bankruptcy.grant): the new balance and the counts.</summary>
        public void SyncBankruptcyGrant(Dictionary<string, object> data)
        {
            SyncBrokenMessage(data);
        }

        private static int Int(Dictionary<string, object> data, string key, int old)
        {
            object o;
            return data != null && data.TryGetValue(key, out o) && o != null ? Convert.ToInt32(o) : old;
        }
    }

    /// <summary>
    /// The relief window (prefab "GoldBrokenPanel" under this object): the relief amount, the
    /// times left, a button to receive it and one to close.
    /// </summary>
    public class GoldBrokenUI : View
    {
        public Signal GetSignal = new Signal();
        public Signal CloseSignal = new Signal();

        private GameObject _panel;
        private UILabel _moneyLabel;
        private UILabel _numLabel;

        public bool IsShowing
        {
            get { return _panel != null && _panel.activeSelf; }
        }

        public void Show(IGoldBrokenModle model)
        {
            if (_panel == null)
            {
                Asset asset = AssetManager.GetInstance().LoadAsset("GoldBrokenPanel", eAssetType.UIPrefab);
                if (asset == null || asset.Value == null)
                    return;
                _panel = asset.Instantiate() as GameObject;
                _panel.transform.parent = transform;
                _panel.transform.localScale = Vector3.one;
                _moneyLabel = _panel.transform.Find("Root/MoneyLabel").GetComponent<UILabel>();
                _numLabel = _panel.transform.Find("Root/NumLabel").GetComponent<UILabel>();
                UIEventListener.Get(_panel.transform.Find("Root/GetBtn").gameObject).onClick = go => GetSignal.Dispatch();
                UIEventListener.Get(_panel.transform.Find("Root/CloseBtn").gameObject).onClick = go => OnCloseUI();
            }
            _moneyLabel.text = model.addMoney.ToString();
            _numLabel.text = model.remainnum + "/" + model.allnum;
            _panel.SetActive(true);
        }

        /// <summary>Hides the window; the mediator tells a waiting caller "no relief".</summary>
        public void OnCloseUI()
        {
            if (_panel != null)
                _panel.SetActive(false);
            CloseSignal.Dispatch();
        }
    }

    public class GoldBrokenMediator : Mediator
    {
        [Inject]
        public GoldBrokenUI View { get; set; }
        [Inject]
        public GoldBrokenViewSignal GoldBrokenViewSignal { get; set; }
        [Inject]
        public IGoldBrokenModle Model { get; set; }
        [Inject]
        public IPlayerModel PlayerModel { get; set; }
        [Inject]
        public UpdateMainPlayerMoney_Signal updateMainPlayerMoney_Signal { get; set; }

        private Action<bool> _callback;

        public override void OnRegister()
        {
            GoldBrokenViewSignal.AddListener(OnViewSignal);
            View.GetSignal.AddListener(OnGet);
            View.CloseSignal.AddListener(OnClose);
        }

        public override void OnRemove()
        {
            GoldBrokenViewSignal.RemoveListener(OnViewSignal);
            View.GetSignal.RemoveListener(OnGet);
            View.CloseSignal.RemoveListener(OnClose);
        }

        private void OnViewSignal(string cmd, int basicScore, Action<bool> callback)
        {
            if (cmd != "CMD_SHOW_VIEW")
                return;
            _callback = callback;
            GameSvrLogic.Instance().GetBrokenMessage(data =>
            {
                Model.SyncBrokenMessage(data);
                View.Show(Model);
            });
        }

        /// <summary>
        /// No relief left closes the window (the caller is told false); otherwise the new balance
        /// is the player's money and the caller is told true.
        /// </summary>
        private void OnGet()
        {
            if (Model.remainnum <= 0)
            {
                View.OnCloseUI();
                return;
            }
            GameSvrLogic.Instance().BankruptcyGrant(data =>
            {
                Model.SyncBankruptcyGrant(data);
                PlayerModel.PlayerPocketInfo.llCoin64 = Model.currentMoney;
                GameInfo.Instance().money = Model.currentMoney;
                updateMainPlayerMoney_Signal.Dispatch(Model.currentMoney);
                Action<bool> cb = _callback;
                _callback = null;
                View.OnCloseUI();
                if (cb != null)
                    cb(true);
            });
        }

        private void OnClose()
        {
            Action<bool> cb = _callback;
            _callback = null;
            if (cb != null)
                cb(false);
        }
    }
}

namespace Pocket
{
    /// <summary>The goods the relief window offers to buy: a pay list entry.</summary>
    public class Goods : pocket.orange.com.AllPayListInfo.PayGoodsInfo
    {
    }
}
