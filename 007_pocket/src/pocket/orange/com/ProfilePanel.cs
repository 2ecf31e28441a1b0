using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// Another player's profile in a room (prefab "ProfilePanelOther"): name, level and money, and
    /// the magic expressions that can be thrown at this player. The rooms open it by scaling it
    /// to one; it is closed while its scale is zero.
    /// </summary>
    public class ProfilePanel : View
    {
        public Transform _root;
        public UILabel nameLabel;
        public UILabel levelLabel;
        public UILabel moneyLabel;
        public UILabel magicCostLabel;
        public GameObject closeBtn;
        public UIGrid expressionGrid;
        /// <summary>Template cloned once per expression; stays hidden.</summary>
        public ExpressionItem expressionItem;

        public uint _uin;

        /// <summary>(chat config key, target uin) when an expression is clicked.</summary>
        public Signal<int, uint> ExpressionClickSignal = new Signal<int, uint>();
        /// <summary>Asks the mediator for the room's price of a magic expression.</summary>
        public Signal MagicCountSignal = new Signal();

        private readonly List<GameObject> _items = new List<GameObject>();

        protected override void Start()
        {
            base.Start();
            if (closeBtn != null)
            {
                UIEventListener.Get(closeBtn).onClick = go => Close();
            }
        }

        public void RefreshClassical(BJackClassicalPlayerInfo info, int tid)
        {
            Refresh((uint)info.uid, info.money);
        }

        public void RefreshCrazy(BJackCrazyPlayerInfo info, int tid)
        {
            Refresh((uint)info.uid, info.money);
        }

        public void RefreshNormal(PbBJRoomMsgPara.CBJPlayerInfo info, int roomId)
        {
            Refresh((uint)info.uid, info.money);
        }

        public void RefreshMoney(long money)
        {
            moneyLabel.text = PlayerDataUtil.MoneyToString(money);
        }

        private void Refresh(uint uin, long money)
        {
            _uin = uin;
            PlayerInfo player;
            if (GameInfo.Instance().palyerID2Info.TryGetValue(uin, out player) && player != null)
            {
                nameLabel.text = player.NickName;
                levelLabel.text = player.level.ToString();
            }
            else
            {
                nameLabel.text = uin.ToString();
                levelLabel.text = string.Empty;
            }
            RefreshMoney(money);
        }

        /// <summary>
        /// One item per expression of the chat table; for oneself they cannot be sent.
        /// </summary>
        public void InitExpression(int tableId)
        {
            foreach (GameObject go in _items)
            {
                Destroy(go);
            }
            _items.Clear();
            bool canSend = _uin != GameInfo.Instance().Uin;
            ArrayList cfgs = ConfigManager.GetInstance().GetConfigList<global::com.orange.ixvelin.bgame.TChatCfg>();
            if (cfgs != null)
            {
                foreach (object o in cfgs)
                {
                    global::com.orange.ixvelin.bgame.TChatCfg cfg = o as global::com.orange.ixvelin.bgame.TChatCfg;
                    if (cfg == null || cfg.TalkType != (int)global::com.orange.ixvelin.bgame.ETalkCfgType.ETALKCFG_TYPE_BIAOQING)
                    {
                        continue;
                    }
                    GameObject go = (GameObject)Instantiate(expressionItem.gameObject);
                    go.transform.parent = expressionGrid.transform;
                    go.transform.localScale = Vector3.one;
                    go.SetActive(true);
                    ExpressionItem item = go.GetComponent<ExpressionItem>();
                    if (canSend)
                    {
                        item.Init(cfg, _uin, g => Close(), OnExpressionClick, true);
                    }
                    else
                    {
                        item.Init(cfg, 0, null, null, false);
                    }
                    _items.Add(go);
                }
            }
            expressionItem.gameObject.SetActive(false);
            expressionGrid.Reposition();
        }

        public void InitMagicCount()
        {
            MagicCountSignal.Dispatch();
        }

        public void ShowMagicCost(long cost)
        {
            magicCostLabel.text = cost.ToString();
        }

        private void OnExpressionClick(int chatCfgId, uint destUin)
        {
            ExpressionClickSignal.Dispatch(chatCfgId, destUin);
        }

        public void Close()
        {
            transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Sends a clicked expression as the lobby profile does (Event_506, taken by the chat side
    /// bar), and prices magic expressions for the room that is loaded.
    /// </summary>
    public class ProfilePanel_Mediator : Mediator
    {
        [Inject]
        public ProfilePanel View { get; set; }

        public override void OnRegister()
        {
            View.ExpressionClickSignal.AddListener(OnExpressionClick);
            View.MagicCountSignal.AddListener(OnMagicCount);
        }

        public override void OnRemove()
        {
            View.ExpressionClickSignal.RemoveListener(OnExpressionClick);
            View.MagicCountSignal.RemoveListener(OnMagicCount);
        }

        private void OnExpressionClick(int chatCfgId, uint destUin)
        {
            Messenger<int, uint>.Broadcast("Event_506", chatCfgId, destUin);
        }

        /// <summary>
        /// The old room's expressions cost its room's ExpressionGoldCost; the classical and crazy
        /// rooms charge MagicExpressionMulti21 times the table's base score.
        /// </summary>
        private void OnMagicCount()
        {
            long cost = 0;
            switch (Application.loadedLevelName)
            {
                case "BlackJackScene":
                    BJackModel normal = DataReader.GetInstance().GetBJackModel();
                    if (normal != null && normal.RoomCfg != null)
                        cost = normal.RoomCfg.ExpressionGoldCost;
                    break;
                case "BlackJackClassicalScene":
                    BJackClassicalModel classical = DataReader.GetInstance().GetSignal<BJackClassicalModel>();
                    if (classical != null && classical.GameConfig != null)
                        cost = (long)classical.GameConfig.basic_score * BJackDefine.MagicExpressionMulti21;
                    break;
                case "BlackJackCrazyScene":
                    BJackCrazyModel crazy = DataReader.GetInstance().GetSignal<BJackCrazyModel>();
                    if (crazy != null && crazy.GameConfig != null)
                        cost = (long)crazy.GameConfig.basic_score * BJackDefine.MagicExpressionMulti21;
                    break;
            }
            View.ShowMagicCost(cost);
        }
    }

    /// <summary>
    /// The local player's own profile in a room (prefab "ProfilePanelOwn"): the same details, no
    /// expressions to send.
    /// </summary>
    public class ProfilePanelOwn : ProfilePanel
    {
    }
}
