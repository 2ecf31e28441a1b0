/*
 * Shows one friend row from a CPlayerBaseState and turns clicks on it into callbacks that its
 * owner sets. Awake wires the head, the row, and the send, accept and reject buttons. Each handler
 * does nothing until UpdateUserState has stored a non-null state and the matching callback is set.
 * UpdateUserState picks which widgets show from the tab it is given. The mediator gives the row
 * the injected friend model only when the row has none.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using Pocket;

namespace pocket.orange.com
{
    /// <summary>
    /// One row of the friend list ("UserInfoDetail" prefab): head, name, level, coins and state.
    /// On the friend tab (0) it offers sending the day's chips and shows the chips waiting and a
    /// help request; on the request tab (1) it offers accepting or rejecting.
    /// </summary>
    public class UserInfoDetailUI : View
    {
        public UISprite FrameSP;
        public UITexture HeadTexture;
        public UILabel NameLabel;
        public UILabel LevelLabel;
        public UILabel MoneyLabel;
        public GameObject OnlineSign;
        public UILabel ReceiveLabel;
        public GameObject HelpSign;
        public UIButton SendCoinBtn;
        public UIButton AcceptBtn;
        public UIButton RejectBtn;

        public IFriendModel FriendModel;
        /// <summary>
        /// Receives the player's full ullUin and the tab stored by the last UpdateUserState call.
        /// </summary>
        public Action<ulong, int> BtnCallback;
        /// <summary>
        /// Receives ullUin cast to uint, so only its low 32 bits arrive.
        /// </summary>
        public Action<uint> HeadCallBack;
        public Action<ulong> SendCoinCallBack;
        public Action<uint, GameFriendOperType> GameFriendOperCallBack;
        public int Index;
        public CPlayerBaseState PlayerBaseState;

        /// <summary>
        /// Set by UpdateUserState and passed on by the row click.
        /// </summary>
        private int _tab;

        protected override void Awake()
        {
            base.Awake();
            UIEventListener.Get(HeadTexture.gameObject).onClick = go =>
            {
                if (PlayerBaseState != null && HeadCallBack != null)
                    HeadCallBack((uint)PlayerBaseState.ullUin);
            };
            UIEventListener.Get(gameObject).onClick = go =>
            {
                if (PlayerBaseState != null && BtnCallback != null)
                    BtnCallback(PlayerBaseState.ullUin, _tab);
            };
            UIEventListener.Get(SendCoinBtn.gameObject).onClick = go => ClickSendCoinButton();
            UIEventListener.Get(AcceptBtn.gameObject).onClick = go => Oper(GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY);
            UIEventListener.Get(RejectBtn.gameObject).onClick = go => Oper(GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY);
        }

        public void UpdateUserState(CPlayerBaseState state, int tab)
        {
            PlayerBaseState = state;
            _tab = tab;
            // A null state hides the row but is still stored, so any later click finds
            // PlayerBaseState null and does nothing.
            gameObject.SetActive(state != null);
            if (state == null)
                return;

            NameLabel.text = state.nickName;
            LevelLabel.text = "Lv." + state.level;
            MoneyLabel.text = PlayerDataUtil.MoneyFormats(state.money);
            OnlineSign.SetActive(state.isOnline);
            if (DefaultResourcesHelper.Instance != null)
                HeadTexture.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(state.iGender);

            // Any tab other than 0 is treated as the request tab, so tab 2 would also show accept
            // and reject.
            bool friendTab = tab == 0;
            SendCoinBtn.gameObject.SetActive(friendTab);
            // Set on both tabs; only the value 1 enables the button, so 0 or 2 leaves it disabled.
            SendCoinBtn.isEnabled = state.canSendMoney == 1;
            // The label shows only on the friend tab with a positive amount, though its text below
            // is always refreshed.
            ReceiveLabel.gameObject.SetActive(friendTab && state.canReceivemoney > 0);
            ReceiveLabel.text = PlayerDataUtil.MoneyFormats(state.canReceivemoney);
            HelpSign.SetActive(friendTab && state.receiveHelp == 1);
            AcceptBtn.gameObject.SetActive(!friendTab);
            RejectBtn.gameObject.SetActive(!friendTab);
        }

        /// <summary>Sends the day's chips to this friend once; the button then stays off.</summary>
        public void ClickSendCoinButton()
        {
            if (PlayerBaseState == null || PlayerBaseState.canSendMoney != 1)
                return;
            // Cleared before the callback runs, so a repeated click stops at the guard above; only
            // a later UpdateUserState with canSendMoney 1 enables the button again.
            PlayerBaseState.canSendMoney = 0;
            SendCoinBtn.isEnabled = false;
            if (SendCoinCallBack != null)
                SendCoinCallBack(PlayerBaseState.ullUin);
        }

        /// <summary>The request was answered (accepted, rejected, or all of them): its buttons go.</summary>
        public void UpdateGameFriendOperButtonState(GameFriendOperType type)
        {
            // The type is not read, so every operation type hides both buttons.
            AcceptBtn.gameObject.SetActive(false);
            RejectBtn.gameObject.SetActive(false);
        }

        void Oper(GameFriendOperType type)
        {
            // Like the head click, this passes ullUin cut to uint.
            if (PlayerBaseState != null && GameFriendOperCallBack != null)
                GameFriendOperCallBack((uint)PlayerBaseState.ullUin, type);
        }
    }

    /// <summary>
    /// Gives a row that was made without one the shared friend model.
    /// </summary>
    public class UserInfoDetail_Mediator : Mediator
    {
        [Inject]
        public UserInfoDetailUI View { get; set; }
        [Inject]
        public IFriendModel FriendModel { get; set; }

        public override void OnRegister()
        {
            // A model already set on the row is kept.
            if (View.FriendModel == null)
                View.FriendModel = FriendModel;
        }
    }
}
