/*
 * Connects FriendListUI to the rest of the game through strange signals. OnRegister subscribes to
 * the view's button signals and to app signals for tab switches, list responses and show requests,
 * and OnRemove unsubscribes the same set. A tab change resets paging, stores the tab in
 * _currentIndex and dispatches the fetch signal for that tab. The response handlers turn the
 * model's dictionaries into CPlayerBaseState lists for the view. While the mediator is enabled,
 * the current tab is requested again every ten seconds. Claim-all requests go out over HTTP, and
 * invites go out through the share signal.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using Pocket;
using Newtonsoft.Json;
using System;

namespace pocket.orange.com
{
    public class FriendListUIMediator : Mediator
    {

        [Inject]
        public UpdateMainPlayerMoney_Signal updateMainPlayerMoney_Signal { get; set; }
        [Inject]
        public ForceTabSwitch_Signal forceTabSwitch_Signal { get; set; }
        [Inject]
        public GetFriendsList_Signal getFriendsList_Signal { get; set; }
        [Inject]
        public GetFriendsListResp_Signal getFriendsListResp_Signal { get; set; }
        [Inject]
        public ApplyAddFriendsList_Signal applyAddFriendsList_Signal { get; set; }
        [Inject]
        public UpdateAddFriendList_Signal updateAddFriendList_Signal { get; set; }
        [Inject]
        public ShowUISignal ShowUiSignal { get; set; }
        [Inject]
        public FriendListUI View { get; set; }


        [Inject]
        public IFriendModel FriendModel { get; set; }

        [Inject]
        public SnsInfoShareSignal SnsInfoShareSignal { get; set; }

        [Inject]
        public ShowUserProfileSignal ShowUserProfileSignal { get; set; }


		[Inject]
		public UpdateListUISignal UpdateTimeUISignal{get;set;}


        [Inject]
        public GameFriendOperSignal GameFriendOperSignal { get; set; }

		[Inject]
		public UpdateFriendGiftIconSignal UpdateFriendGiftIconSignal {
			get;
			set;
		}

        /// <summary>
        /// While this is true, PageButtonClicked ignores page changes.
        /// </summary>
        bool loadingPlayerData = false;

        /// <summary>
        /// Rows per page: one page step moves ItemStartIndex by this many.
        /// </summary>
        private int _maxShowCount = 4;

        /// <summary>
        /// The current tab, which RequestQueryList reads as 0 for friends and 1 for received friend
        /// requests. It is -1 until the first tab change, so nothing is requested before then.
        /// </summary>
        private int _currentIndex = -1;


        public override void OnRegister()
        {
            base.OnRegister();
            // Each AddListener here has a matching RemoveListener in OnRemove. A listener left
            // behind would keep calling into a removed mediator.
            View.ReiveiveAll_Signal.AddListener(OnReiceveAll);
            View.TabChangedSignal.AddListener(TabChanged);
            View.ButtonOpSignal.AddListener(UserInfoButtonClicked);
            View.PageButtonClickedSignal.AddListener(PageButtonClicked);
            View.HeadClickSignal.AddListener(HeadClicked);
            View.SendCoinSignal.AddListener(SendCoinButtonClicked);
            View.GameFriendOperButtonClickSignal.AddListener(GameFriendOperButtonClicked);
            View.SetFriendModel(FriendModel);

            //监听通知开始
            forceTabSwitch_Signal.AddListener(TabChanged);
            // forceTabSwitch_Signal above also drives TabChanged, so a switch requested elsewhere,
            // such as after claiming all gifts, goes through the same reset and fetch as a tab
            // click.
            getFriendsListResp_Signal.AddListener(RereashFriendList);
            updateAddFriendList_Signal.AddListener(RereashAddFriendsList);
            ShowUiSignal.AddListener(ShowListView);

			UpdateTimeUISignal.AddListener (UpdateTimeUI);

            //监听通知结束
        }
        public override void OnRemove()
        {
            base.OnRemove();
            View.ReiveiveAll_Signal.RemoveListener(OnReiceveAll);
            View.TabChangedSignal.RemoveListener(TabChanged);
            View.ButtonOpSignal.RemoveListener(UserInfoButtonClicked);
            View.PageButtonClickedSignal.RemoveListener(PageButtonClicked);
            View.HeadClickSignal.RemoveListener(HeadClicked);
            View.SendCoinSignal.RemoveListener(SendCoinButtonClicked);
            View.GameFriendOperButtonClickSignal.RemoveListener(GameFriendOperButtonClicked);

            //移除监听开始
            forceTabSwitch_Signal.RemoveListener(TabChanged);
            getFriendsListResp_Signal.RemoveListener(RereashFriendList);
            updateAddFriendList_Signal.RemoveListener(RereashAddFriendsList);
            ShowUiSignal.RemoveListener(ShowListView);
            UpdateTimeUISignal.RemoveListener (UpdateTimeUI);
   
        }

        /// <summary>
        /// 一键领取！
        /// </summary>
        void OnReiceveAll()
        {
            // Builds the request body: game_param carries inroom = "1", method names the server
            // call, and sesskey carries the session. The reply goes to Res_ReceiveAll.
            Dictionary<string, object> par = new Dictionary<string, object>();
            par.Add("inroom", "1");
            Dictionary<string, object> jsonDic = new Dictionary<string, object>();
            jsonDic.Add("game_param", par);
            jsonDic.Add("method", "Friends.receiveAllChips");
            jsonDic.Add("sesskey", GameInfo.Instance().SessKey);
            string url = GameInfo.Instance().ReqInterfaceUrl;
            HttpHelper.RequestSend(url, jsonDic, Res_ReceiveAll);
        }

        void Res_ReceiveAll(string result, Dictionary<string, object> jsonObjects)
        {
            // Nothing happens when the reply is null or has no code. Code 1 counts as success: a
            // toast is shown, and data.money, when data is present, is dispatched as the player's
            // new money. Any other code shows the failure toast. In both cases tab 0 is forced,
            // which fetches the friend list again.
            if (jsonObjects != null && jsonObjects.ContainsKey("code"))
            {
                int ret = Convert.ToInt32(jsonObjects["code"]);
                if (ret == 1)
                {
                    MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00167_AllGetSuc"));
                    if (jsonObjects.ContainsKey("data"))
                    {
                        Dictionary<string, object> temp = jsonObjects["data"] as Dictionary<string, object>;
                        long money = Convert.ToInt64(temp["money"]);
                        this.updateMainPlayerMoney_Signal.Dispatch(money);
                    }
                }
                else
                {
                    MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00168_AllGetDefeat"));
                }
                //调到可领取好友金币列表页面
                forceTabSwitch_Signal.Dispatch(0);
            }
        }

        void HeadClicked(uint uin)
        {
            this.ShowUserProfileSignal.Dispatchs(uin);
        }

        void PageButtonClicked(bool pageUp)
        {
            if (loadingPlayerData)
            {
                return;
            }
            // Example with four rows per page: from ItemStartIndex 2, page up gives -2, which is
            // clamped to 0. From 0, page up stays at 0, so no request is sent. Page down from 8
            // with ItemMaxCount 10 gives 12, which is clamped to 10.
            int newStartIndex = View.ItemStartIndex;

            if (pageUp)
            {
                newStartIndex -= _maxShowCount;
                if (newStartIndex < 0)
                {
                    newStartIndex = 0;
                }

            }
            else
            {
                newStartIndex += _maxShowCount;
                if (newStartIndex > View.ItemMaxCount)
                {
                    newStartIndex = View.ItemMaxCount;
                }
            }

            // Only a real change of start index triggers a new fetch for the current tab.
            if (newStartIndex != View.ItemStartIndex)
            {
                View.ItemStartIndex = newStartIndex;
                RequestQueryList();
            }
        }

        void UserInfoButtonClicked(ulong uin, int buttonIndex)
        {
            // A uin of 0 opens an invite share built from the localized title and summary, marked
            // with the invite media tag.
            if (uin == 0)
            {
                //邀请好友
                ConfigManager cm=ConfigManager.GetInstance();
                SnsInfo snsInfo = new SnsInfo();
                snsInfo.Title = cm.GetLanguage(LauguageMgr.GetInstance().ShowText("00169_InviteFriend"));
                snsInfo.Summary = cm.GetLanguage(LauguageMgr.GetInstance().ShowText("00170_Summary"));
                snsInfo.tag = SnsInfo.MediaTag.MSG_INVITE;
                this.SnsInfoShareSignal.Dispatch(snsInfo);
                return;
            }

            uint playerUin = GameInfo.Instance().Uin;
        }

        void SendCoinButtonClicked(ulong uin)
        {
            // No gift is sent to the player's own uin.
            if (uin!=GameInfo.Instance().Uin)
            {
                GameSvrLogic.Instance().SendFriendGift(GameInfo.Instance().Uin, uin, true, 0);
            }
        }

        void TabChanged(int tabIndex)
        {
            // Paging restarts at the first row on every tab switch, including a switch to the tab
            // already shown.
            View.ItemStartIndex = 0;
            _currentIndex = tabIndex;

            View.SetButtonActive();
            RequestQueryList();
        }

        void RereashFriendList()
        {
            // The list stays empty when the model has no game friends. The view still receives it,
            // so tab 0 is cleared.
            var itemDatas = new List<CPlayerBaseState>();
            if (FriendModel.GameFriendList2 != null && FriendModel.GameFriendList2.Count > 0)
            {
                foreach (var info in FriendModel.GameFriendList2)
                {
                    var pb = new CPlayerBaseState();
                    pb.ullUin = (ulong)info.Value.fid;
                    pb.iState = info.Value.isOnline;
                    pb.nickName = info.Value.name;
                    pb.iExp = info.Value.exp;
                    pb.level = info.Value.level;
                    pb.money = info.Value.money;
                    pb.canSendMoney = info.Value.canSendMoney;
                    pb.receiveHelp = info.Value.receiveHelp;
                    pb.canReceivemoney = info.Value.canReceivemoney;
                    pb.cannotDelete = info.Value.cannotDelete;
                    pb.iGender = info.Value.msex;
                    // The head URL string is handed to the view as UTF-8 bytes, and only isOnline
                    // == 1 counts as online.
                    pb.szHeadUrl = System.Text.Encoding.UTF8.GetBytes(info.Value.micon);
					pb.isOnline = (info.Value.isOnline==1)?true:false;

					pb.roomID = info.Value.roomid;
					pb.gameID = info.Value.gameid;
					pb.gameName = info.Value.gameName;
					pb.serverLv = info.Value.lv;
					pb.serverID = info.Value.serverID;
                    itemDatas.Add(pb);
                }
                // Order is online before offline, then canReceivemoney > 0 first, then receiveHelp
                // == 1 first, and entries with canSendMoney == -4 last. A later key decides only
                // when all earlier keys tie. Example: an online friend with nothing to receive
                // sorts above an offline friend who has money to receive. List.Sort is unstable,
                // so full ties may end up in any order.
                itemDatas.Sort((a, b) =>
                    {
                        if (a.isOnline && !b.isOnline)
                            return -1;
                        if (b.isOnline && !a.isOnline)
                            return 1;
                        if (a.canReceivemoney > 0 && b.canReceivemoney <= 0)
                            return -1;
                        if (b.canReceivemoney > 0 && a.canReceivemoney <= 0)
                            return 1;
                        if (a.receiveHelp == 1 && b.receiveHelp != 1)
                            return -1;
                        if (b.receiveHelp == 1 && a.receiveHelp != 1)
                            return 1;
                        if (a.canSendMoney == -4 && b.canSendMoney != -4)
                            return 1;
                        if (b.canSendMoney == -4 && a.canSendMoney != -4)
                            return -1;
                        return 0;
                    });
            }
            View.AddPlayerStates(0, itemDatas);
        }

        void RereashAddFriendsList()
        {
            var itemDatas = new List<CPlayerBaseState>();
            if (FriendModel.RecvApplyList2 != null && FriendModel.RecvApplyList2.Count > 0)
            {
                foreach (var info in FriendModel.RecvApplyList2)
                {
                    // Received requests fill tab 1 and carry only the uin, name, head and online
                    // state.
                    var pb = new CPlayerBaseState();
                    pb.ullUin = (ulong)info.Value.fid;
                    pb.nickName = info.Value.name;
                    pb.szHeadUrl = System.Text.Encoding.UTF8.GetBytes(info.Value.micon);
					pb.isOnline = (info.Value.isOnline==1)?true:false;

					Log.D(ELogTag.UnityLog,"newItem.nickName "+pb.nickName);

                    itemDatas.Add(pb);
                }
            }

            View.HandleContentTips();
            View.AddPlayerStates(1, itemDatas);
        }

        void RequestQueryList()
        {
            uint playerUin = GameInfo.Instance().Uin;
            // Tabs other than 0 and 1, including the initial -1, send no request. Nothing is
            // returned here; the lists are refreshed when the response signals subscribed in
            // OnRegister fire.
            switch (_currentIndex)
            {
                case 0: // / <好友列表
                    getFriendsList_Signal.Dispatch();
                    break;

                case 1: // / <申请添加好友列表
                    applyAddFriendsList_Signal.Dispatch();
                    break;

                default:
                    break;
            }
        }



		void UpdateTimeUI(ListType listType, int i)
		{
			// Both arguments are ignored, and any list update only refreshes the send-coin icons.
			View.UpdateSendCoinIcon();
		}



        void ShowListView(System.Type type)
        {
            // ShowUISignal is broadcast with a view type, and only a request for this view's type
            // is handled.
            if (type != View.GetType())
            {
                return;
            }
            // Opening the list clears HaveFriendMsg and turns the gift icon flag off before the
            // view is shown.
            GameInfo.Instance().HaveFriendMsg = 0;
            UpdateFriendGiftIconSignal.Dispatch(false);
            View.SetVisible(true);
        }

        /// <summary>
        /// A request's accept or reject, or reject all: once the server has done it, the answered
        /// requests leave the model and the list, and GameFriendOperSignal tells the result.
        /// </summary>
        void GameFriendOperButtonClicked(uint uin, GameFriendOperType type)
        {
            GameSvrLogic.Instance().GameFriendOper(uin, type, delegate(int code)
            {
                // A code other than 1 leaves the model and the list unchanged.
                if (code != 1)
                {
                    return;
                }
                if (type == GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL || type == GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL)
                {
                    // With the shown FriendModel, an empty dictionary empties RecvApplyList2,
                    // because AddRecvApplyList2 clears before it copies. A single accept or reject
                    // removes just that uin.
                    FriendModel.AddRecvApplyList2(new Dictionary<int, ApplyAddFriendInfo>());
                }
                else
                {
                    FriendModel.RemoveRecvApplyList(uin);
                }
                // The view is rebuilt from the model before listeners hear the result.
                RereashAddFriendsList();
                GameFriendOperSignal.Dispatch(uin, type, GameFriendOperMode.GAMEFIREND_OPER_MODE_ACTIVE);
            });
        }

        void OnEnable()
        {
            // Unity calls RequestQueryList by name 10 seconds after the mediator is enabled and
            // every 10 seconds after that. OnDisable cancels these calls, so polling runs only
            // while the mediator is enabled. The method is named here as a string, so renaming it
            // breaks the polling without any compile error.
            InvokeRepeating("RequestQueryList", 10, 10);
        }

        void OnDisable()
        {
            CancelInvoke("RequestQueryList");
        }
    }
}
