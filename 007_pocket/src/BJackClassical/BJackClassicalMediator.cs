/*
 * Builds the classic blackjack table UI when the mediator registers, wires its buttons and message
 * events, and turns the state held in BJClassicalModel into view updates for seats, cards,
 * countdowns, the bet panel and chip animations. ResetAllView is the full resync path: it stops
 * pending timers, clears the views, then re-runs the Update methods against TableData. The other
 * public methods are incremental updates that callers invoke per game event. Per-player methods
 * map the server seat_id to a local HeadViews index through GetPlayerPosIndx. The middle index
 * HeadViews.Length / 2 is handled with the ChipsInfoOwnView stacks, which have separate left and
 * right piles for split hands. Chip effects are created through ChipsManager and moved with FlyTo,
 * and the settlement methods hang the caller's callback on the last chip they fly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using DG.Tweening;
using pocket.orange.com;
using BJackClassical;
using UnityEngine;
using strange.extensions.signal.impl;
namespace BJackClassical
{
    /// <summary>
    /// Lifetime runs from OnRegister, which builds the views and subscribes, to OnRemove, which
    /// removes the same three Messenger listeners and the QuestSignal listener. Any subscription
    /// added in OnRegister needs a matching removal there, with the same event name and the same
    /// method.
    /// </summary>
    public class BJackClassicalMediator : strange.extensions.mediation.impl.Mediator
    {
        //============================================
        //工具 & 组件 & 变量
        //============================================
        public BJackClassicalMainView MainView;
        /// <summary>
        /// Created in CreateUI with the game config, and shown or hidden by UpdateXiaZhuView
        /// according to the table state and the local player's status.
        /// </summary>
        public BJackClassicalXiaZhuView XiaZhuView;
        /// <summary>
        /// Replaced in CreateUI by one head view per MainView.playerPosition slot, so its length
        /// fixes the number of local seats. Index Length / 2 is the seat that gets the own-view
        /// chip stacks.
        /// </summary>
        public BJackClassicalHeadView[] HeadViews;
        /// <summary>
        /// Set by LoadTreasurePanelUI to an instance parented under the global 2D UI root rather
        /// than under _root, which is why OnRemove destroys it explicitly.
        /// </summary>
        public TreasurePanel TreasurePanel;                     //自定义宝箱面板
        public BlackJackChatSideBarUI ChatSideBarView;          //聊天挂件
        public BJackClassicalChipsManager ChipsManager;         //下注筹码工具
        /// <summary>
        /// Found by name at the start of CreateUI. CreateView and FlyEnvelop parent their objects
        /// under it, so it must be set before the first CreateView call.
        /// </summary>
        public GameObject _root;
        public GameObject _playerProfileOther;
        public GameObject _playerProfileOwn;
        /// <summary>
        /// Starts at zero scale. OnCheckPlayerInfo treats zero scale as closed and opens the panel
        /// only in that state.
        /// </summary>
        public ProfilePanel ProfilePanelOther;
        public ProfilePanelOwn ProfilePanelOwn;
        public BJackResultView ResultView;
        public BJackClassicalRuleView RuleView;
        public AddFriendApplyView _friendApplyView;

        /// <summary>
        /// Multiplied by dir, which is 1 or -1, so right-side stacks mirror to the other side. For
        /// example, isRight true gives x = 50 instead of -50.
        /// </summary>
        private const int CHIPS_ALL_OFFSET_X = -50;        //每人下注筹码的相对每人筹码显示区域的横向偏移量
        /// <summary>
        /// Chip depth is this base plus the chip's position in its stack, so each later chip draws
        /// above the earlier ones.
        /// </summary>
        private const int CHIPS_ALL_BASE_DEPTH = 10;       //每人下注筹码的depth基础值
        /// <summary>
        /// Passed to the int overload of Random.Range, whose upper bound is exclusive. Offsets are
        /// therefore whole numbers from -20 to 19 on each axis.
        /// </summary>
        private const int CHIPS__RAND = 20;                //筹码结算时随机位置的区间

        /// <summary>
        /// Both delays are subtracted from the total deal time in DealPokerFirstRound and are also
        /// the waits in DispachFirstRound, so changing them shifts both the schedule and the
        /// per-card interval.
        /// </summary>
        private const float FirstDelayTime = 0.5f;          //首轮发牌时，发首牌后等待时间
        private const float SecondDelayTime = 0.5f;         //倒数第二轮发牌，发牌后庄家等待时间

        /// <summary>
        /// Gap between successive players' cards in the first deal. DealPokerFirstRound computes it
        /// and DispatchPokerOneByOne reads it.
        /// </summary>
        private float DispatchTimeInterval;
        //============================================
        //信号声明
        //============================================
        public Signal<int> SignalRequestSitDown = new Signal<int>();
        [Inject]
        public BJackClassicalModel BJClassicalModel { get; set; }
        [Inject]
        public ShowInviteFriendSignal ShowInviteFriendSignal { get; set; }
        [Inject]
        public ShowMarketSignal ShowMarketSignal { get; set; }
        [Inject]
        public TaskSignal QuestSignal { get; set; }
        [Inject]
        public IFriendModel FriendModel { get; set; }
        [Inject]
        public ApplyAddFriendsList_Signal applyAddFriendsList_Signal { get; set; }
        [Inject]
        public UpdateAddFriendList_Signal updateAddFriendList_Signal { get; set; }
        [Inject]
        public GoldBrokenViewSignal GoldBrokenViewSignal { get; set; }
        //============================================
        //生命周期 
        //============================================
        public override void OnRegister()
        {
            Log.D(ELogTag.BlackJackClassical, "初始化BJackClassicalMediator");
            CreateUI();
            //按钮事件
            UIEventListener.Get(MainView.inviteFriendBtn).onClick = (obj) =>
            {
                GameSound.Instance.Play("OpenPanel1");
                // Passes the table's minimum ante, truncated to int, plus a fixed 0 as the second
                // argument.
                ShowInviteFriendSignal.Dispatch((int)BJClassicalModel.GameConfig.min_ante, 0);
            };
            UIEventListener.Get(MainView.openMarketBtn).onClick = (obj) =>
            {
                GameSound.Instance.Play("OpenPanel1");
                ShowMarketSignal.Dispatch(null);
            };
            UIEventListener.Get(MainView.openTreasureBtn).onClick = (obj) =>
            {
                GameSound.Instance.Play("OpenPanel1");
                TreasurePanel.Open();
            };
            UIEventListener.Get(MainView.openExpressionBtn).onClick = (obj) =>
            {
                GameSound.Instance.Play("OpenPanel1");
                // The expression and chat buttons broadcast the same event and differ only in the
                // int (2 or 1). OnRemove broadcasts 0 on it.
                Messenger<int>.Broadcast("Event_501", 2);
            };
            UIEventListener.Get(MainView.openChatBoxBtn).onClick = (obj) =>
            {
                GameSound.Instance.Play("OpenPanel1");
                Messenger<int>.Broadcast("Event_501", 1);
            };
            for (int i = 0; i < HeadViews.Length; i++)
            {
                // A for-loop variable is shared by every closure created in the loop. Without this
                // copy, each click would dispatch HeadViews.Length instead of its own seat.
                int seatIndex = i;
                UIEventListener.Get(HeadViews[i].SitDownGo).onClick = (obj) =>
                {
                    SignalRequestSitDown.Dispatch(seatIndex);
                };
            }

            // These string-keyed subscriptions have to be removed in OnRemove with identical names
            // and delegates, or the handlers stay registered after the mediator is gone.
            Messenger<uint>.AddListener("Event_4030", OnCheckPlayerInfo);
            Messenger<uint, uint>.AddListener("Event_4040", FlyEnvelop);
            Messenger<uint, uint>.AddListener("Event_4041", EnveLopOpera);

            QuestSignal.AddListener(UpdateMissionCompleteSign);

        }
        public override void OnRemove()
        {
            Log.D(ELogTag.BlackJackClassical, "销毁BJackClassicalMediator");
            // Cancels delayed deals, sounds, popups and the name-based Invoke calls (money
            // refresh, result screens) so none of them fire after teardown.
            StopAllCoroutines();
            CancelInvoke();
            UnityEngine.Object.Destroy(TreasurePanel.gameObject);
            // Empties the list of envelopes kept for the local player and drops the reference to
            // it.
            EnvelopsClear();
            Messenger<int>.Broadcast("Event_501", 0);
            Messenger<uint>.RemoveListener("Event_4030", OnCheckPlayerInfo);
            Messenger<uint, uint>.RemoveListener("Event_4040", FlyEnvelop);
            Messenger<uint, uint>.RemoveListener("Event_4041", EnveLopOpera);
            QuestSignal.RemoveListener(UpdateMissionCompleteSign);
        }
        //============================================
        //高阶用法 & 初始化
        //============================================
        private void CreateUI()
        {
            _root = GameObject.Find("UI Root");
            MainView = CreateView<BJackClassicalMainView>("BJackClassicalMainView");
            MainView.BankerView.Register();

            XiaZhuView = CreateView<BJackClassicalXiaZhuView>("BJackClassicalXiaZhuView");
            // Needs BJClassicalModel.GameConfig to be filled before the mediator registers.
            XiaZhuView.Init(BJClassicalModel.GameConfig);

            ResultView = CreateView<BJackResultView>("BlackJackResultView");
            // Assigning transform.parent keeps the world position it had under _root, so its local
            // position under centerRoot changes to match.
            ResultView.transform.parent = MainView.centerRoot.transform;
            ResultView.Initialize();

            RuleView = CreateView<BJackClassicalRuleView>("BJackClassicalRuleView");
            RuleView.Init();

            _friendApplyView = CreateView<AddFriendApplyView>("FriendApplyList");
            _friendApplyView.Init(FriendModel, applyAddFriendsList_Signal, updateAddFriendList_Signal);
            HeadViews = new BJackClassicalHeadView[MainView.playerPosition.Length];
            for (int i = 0; i < HeadViews.Length; i++)
            {
                HeadViews[i] = CreateView<BJackClassicalHeadView>("BJackClassicalHeadView");
                // The view is parented first and its localPosition zeroed afterwards, so it sits
                // exactly on its slot.
                HeadViews[i].transform.parent = MainView.playerPosition[i];
                HeadViews[i].transform.localPosition = Vector3.zero;
                // The local index, not the server seat_id. Other code converts seat_id to this
                // index through GetPlayerPosIndx.
                HeadViews[i].seatIndex = i;
                HeadViews[i].Init();
                HeadViews[i].OnRegister();
                HeadViews[i].RestPokerView();
                HeadViews[i].InitChipsInfoView();
            }
            ProfilePanelOther = CreateView<ProfilePanel>("ProfilePanelOther");
            ProfilePanelOwn = CreateView<ProfilePanelOwn>("ProfilePanelOwn");
            // Zero scale hides both profile panels and marks them as closed for OnCheckPlayerInfo.
            ProfilePanelOther.transform.localScale = Vector3.zero;
            ProfilePanelOwn.transform.localScale = Vector3.zero;

            ChipsManager = CreateView<BJackClassicalChipsManager>("BJackClassicalChipsManager");
            // A static field, so every chip shares this parent for its flights.
            BJackClassicalChip.FlyChipsParent = BJackClassicalChipsManager.FlyChipsParent.transform;

            // The sidebar has no prefab. An empty object is created under _root and the component
            // is added and initialised with the root.
            GameObject chatSideBarObj = new GameObject();
            chatSideBarObj.name = "ChatSideBarUI";
            chatSideBarObj.transform.parent = _root.transform;
            ChatSideBarView = chatSideBarObj.AddComponent<BlackJackChatSideBarUI>();
            ChatSideBarView.Initialize(_root);

            LoadTreasurePanelUI();

            HideHomeUI();
        }

		/// <summary>
		/// Loads the treasure panel prefab and parents it under the global 2D UI root. If the asset
		/// or its Value is null, TreasurePanel keeps whatever it held before, which the treasure
		/// button and OnRemove then use.
		/// </summary>
		public void LoadTreasurePanelUI() {
			Asset _asset = AssetManager.GetInstance().LoadAsset("TreasurePanelUI", eAssetType.UIPrefab,null);
			if (_asset != null) {
				if(_asset.Value != null){
					var _go = (_asset.Instantiate() as GameObject);
					_go.transform.parent = GameObject.Find ("GlobalObject/UI Root(2D)").transform;
					_go.transform.localScale = Vector3.one;
					this.TreasurePanel = _go.GetComponent<TreasurePanel>();
				}
			}
		}

        /// <summary>
        /// Loads a UI prefab by name, instantiates it under _root at zero local position and unit
        /// scale, and returns its component T. A missing asset gives default(T), which is null for
        /// components. A prefab without T also yields null from GetComponent.
        /// </summary>
        private T CreateView<T>(string PrefabName)
        {
            Asset _asset = AssetManager.GetInstance().LoadAsset(PrefabName, eAssetType.UIPrefab);
            if (_asset == null || _asset.Value == null)
            {
                return default(T);
            }
            GameObject _obj = _asset.Instantiate() as GameObject;
            _obj.transform.parent = _root.transform;
            _obj.transform.localPosition = Vector3.zero;
            _obj.transform.localScale = Vector3.one;
            return _obj.GetComponent<T>();
        }
        /// <summary>
        /// 隐藏游戏大厅界面元素
        /// </summary>
        private void HideHomeUI()
        {
            GameObject _globalObj = GameObject.Find("GlobalObject");
            Transform marketUI = _globalObj.transform.FindChild("MarketUI");
            if (marketUI != null)
            {
                var _marketView = marketUI.GetComponent<MarketMediator>();
                _marketView.OnClose();
            }

            Transform facebookUI = _globalObj.transform.FindChild("FacebookInviteUI");
            if (facebookUI != null)
            {
                var _facebookUI = facebookUI.GetComponent<FacebookInviteUI>();
                _facebookUI.SetVisible(false);
            }

            Transform goldBrokenUI = _globalObj.transform.FindChild("GoldBrokenUI");
            if (goldBrokenUI != null)
            {
                var _goldBrokenUI = goldBrokenUI.GetComponent<GoldBrokenUI>();
                _goldBrokenUI.OnCloseUI();
            }

            GameObject _root = GameObject.Find("UI Root(2D)");

            Transform wheelPanel = _root.transform.FindChild("WheelPanel");
            if (wheelPanel != null)
            {
                var _wheelPanel = wheelPanel.GetComponent<WheelPanel>();
                _wheelPanel.Close();
            }
        }
        /// <summary>
        /// 重置界面
        /// </summary>
        public void ResetAllView()
        {
            StopAllCoroutines();
            CancelInvoke();

            MainView.ResetView();
            XiaZhuView.HideView();
            ChipsManager.Clear();

            for (int i = 0; i < HeadViews.Length; i++)
            {
                HeadViews[i].ClosePlayerHead();
            }

            MainView.SetRoomInfo(BJClassicalModel.GameConfig.basic_score,
                 BJClassicalModel.GameConfig.game_id, BJClassicalModel.TableData.tid);
            UpdatePlayerView();
            UpdatePlayerCountDown();
            UpdatePoker();
            UpdatePlayerPokerHighLight();
            UpdatePlayerChip();
            UpdateBankerInsuranceChip();
            // The handler ignores both arguments, so empty values are enough to refresh the
            // treasure badge.
            UpdateMissionCompleteSign(string.Empty, null);
            UpdateXiaZhuView();
            ShowDefaultChips();
        }
        /// <summary>
        /// 刷新玩家界面上所有元素
        /// </summary>
        private void UpdatePlayerView()
        {
            ShowPlayerEmptySeat();
            foreach (BJackClassicalPlayerInfo info in BJClassicalModel.TableData.player_list)
            {
                PlayerEnter(info);
            }

            UpdateChips13Info();
        }
        /// <summary>
        /// 刷新玩家界面
        /// </summary>
        /// <param name="info"></param>
        public void PlayerEnter(BJackClassicalPlayerInfo info)
        {

            // Converts the server seat_id to the local head-view index used for every HeadViews
            // access.
            int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            HeadViews[index].SyncPlayerInfo(info);
            HeadViews[index].ShowPlayerHead(BJClassicalModel, info);
            ShowPlayerEmptySeat();
            UpdateInviteFriendBtn();

        }
        /// <summary>
        /// 玩家离开
        /// </summary>
        /// <param name="info"></param>
        public void PlayerLeave(BJackClassicalPlayerInfo info)
        {
            // A null info is ignored.
            if (info == null)
            {
                return;
            }
            int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            HeadViews[index].ClosePlayerHead();
            ShowPlayerEmptySeat();
            UpdateInviteFriendBtn();
            // When the leaving player is the local user, the bet panel is hidden as well.
            if (info.uid == GameInfo.Instance().Uin)
            {
                XiaZhuView.HideView();
            }
        }
        /// <summary>
        /// 在没有位置的情况下，显示空位置
        /// </summary>
        private void ShowPlayerEmptySeat()
        {
            if (BJClassicalModel.GetPlayerInfo(GameInfo.Instance().Uin) == null)
            {
                for (int i = 0; i < HeadViews.Length; i++)
                {
                    if (BJClassicalModel.GetPlayerBySeat(i) == null)
                    {
                        HeadViews[i].ClosePlayerHead();
                        HeadViews[i].SitDownGo.SetActive(true);
                    }
                }
            }
        }
        /// <summary>
        /// Schedules the refresh by method name, 3 seconds out. Renaming DelayUpdatePlayerMoney
        /// breaks this without a compile error. Each call queues another run, and CancelInvoke in
        /// ResetAllView or OnRemove drops pending ones.
        /// </summary>
        public void UpdatePlayerMoney()
        {
            Invoke("DelayUpdatePlayerMoney", 3);
        }
        /// <summary>
        /// 延迟刷新玩家金钱
        /// </summary>
        private void DelayUpdatePlayerMoney()
        {
            // Reads money from the model when the timer fires, not when UpdatePlayerMoney was
            // called.
            foreach (BJackClassicalPlayerInfo info in BJClassicalModel.TableData.player_list)
            {
                int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
                HeadViews[index].RefreshPlayerMoney(info.money);
            }
        }
        /// <summary>
        /// 刷新扑克牌
        /// </summary>
        public void UpdatePoker()
        {
            foreach (BJackClassicalPlayerInfo info in BJClassicalModel.TableData.player_list)
            {
                int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
                HeadViews[index].RefreshPokers(info);
            }
            // The banker's cards come from the table's banker_card_char_array, not from
            // player_list.
            MainView.BankerView.RefreshPokers(BJClassicalModel.TableData.banker_card_char_array);
        }
        /// <summary>
        /// 刷新玩家倒计时
        /// </summary>
        public void UpdatePlayerCountDown()
        {
            float countDownTime = 0;
            float passTime = 0;
            if (BJClassicalModel.TableData.status == BJackClassicalGameState.BJ_GAME_XIAZHU)
            {
                countDownTime = BJClassicalModel.GameConfig.bet_count_down_time;
                passTime = BJackClassicalUtil.GetPassTime((ulong)BJClassicalModel.TableData.start_count_down_time);
            }
            else if (BJClassicalModel.TableData.status == BJackClassicalGameState.BJ_GAME_USER_OPR)
            {
                countDownTime = BJClassicalModel.GameConfig.user_opr_count_down_time;
                passTime = BJackClassicalUtil.GetPassTime((ulong)BJClassicalModel.TableData.start_count_down_time);
            }
            foreach (BJackClassicalPlayerInfo info in BJClassicalModel.TableData.player_list)
            {
                float time = 0;
                if (BJClassicalModel.TableData.status == BJackClassicalGameState.BJ_GAME_XIAZHU)
                {
                    if (info.status == BJackClassicalPlayerState.BJ_PLAYER_IN_GAME_NORMAL && info.bet_money == 0)
                    {
                        time = countDownTime;
                    }

				}else if(BJClassicalModel.TableData.status == BJackClassicalGameState.BJ_GAME_USER_OPR){
					if(info.status == BJackClassicalPlayerState.BJ_PLAYER_IN_GAME_IN_OPERATION){

						time = countDownTime;
					}

				}

				int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
				HeadViews[index].RefreshCoutDownFrame(time, passTime);
			}
		}

		/// <summary>
		/// Hidden for spectators and for players not in the game. During betting the first step is
		/// shown. During operation the second step is shown only when the local player is the one
		/// in operation, and otherwise the panel is hidden.
		/// </summary>
		public void UpdateXiaZhuView(){
			BJackClassicalPlayerInfo _info = BJClassicalModel.GetPlayerInfo(GameInfo.Instance().Uin);
			if (_info == null || _info.status == BJackClassicalPlayerState.BJ_PLAYER_NO_GAME) {
				XiaZhuView.HideView ();
			} else {
				if (BJClassicalModel.TableData.status == BJackClassicalGameState.BJ_GAME_XIAZHU) {
					XiaZhuView.ShowStep1 ();
				} else if (BJClassicalModel.TableData.status == BJackClassicalGameState.BJ_GAME_USER_OPR && _info.status == BJackClassicalPlayerState.BJ_PLAYER_IN_GAME_IN_OPERATION) {
					XiaZhuView.ShowStep2 (_info);
				} else {
					XiaZhuView.HideView ();
				}
			}
		}

        public void UpdateInviteFriendBtn()
        {
            bool flag = true;
            //主界面“邀请好友”按钮显示情况:
            //除自己外，至少还有两个空位时，按钮出现
            if (HeadViews.Length - BJClassicalModel.TableData.player_list.Count < 2)
            {
                flag = false;
            }
            //观众不出现
            if (BJClassicalModel.GetPlayerInfo(GameInfo.Instance().Uin) == null)
            {
                flag = false;
            }
            MainView.inviteFriendBtn.SetActive(flag);
        }

		/// <summary>
		/// Speaks card totals for the local player only, and only when they hold cards. A split
		/// hand speaks the first hand at once and the second 1.5 s later.
		/// </summary>
		public void ComparePoker(){
            // 结算比牌语音提示
			BJackClassicalPlayerInfo _info = BJClassicalModel.GetPlayerInfo (GameInfo.Instance ().Uin);
            if (_info == null || _info.card_count <= 0)
            {
                return;
            }
			if (_info.is_splited) {
				int _point = BJackClassicalUtil.GetTotalPoint (_info.card_char_array_s1);
				StartCoroutine (PlayPointSound (0, _point));
				_point = BJackClassicalUtil.GetTotalPoint (_info.card_char_array_s2);
				StartCoroutine (PlayPointSound (1.5f, _point));
			} else {
				int _point = BJackClassicalUtil.GetTotalPoint (_info.card_char_array);
				StartCoroutine (PlayPointSound (0, _point));
			}
		}

		/// <summary>
		/// The point is logged before the delay. Totals from 4 to 21 play a clip whose name is
		/// built from the number (17 gives "21_Game_point17_male"). Totals over 21 play one shared
		/// clip, and totals below 4 play nothing.
		/// </summary>
		IEnumerator PlayPointSound(float delay, int point)
		{
			Log.D (ELogTag.BlackJackClassical,"结算比牌  point:{0}",point);
			yield return new WaitForSeconds (delay);
		
			if (point >= 4 && point <= 21) {
				GameSound.Instance.Play ("21_Game_point" + point.ToString () + "_male", 1f, false,
					SoundType.Type_Sound, true);
		} else if(point > 21){
				GameSound.Instance.Play ("21_Game_pointblast_male");
		}
	}

        /// <summary>
        /// 显示玩家头像筹码数变化
        /// </summary>
        /// <param name="id"></param>
        /// <param name="addMoney"></param>
        public void ShowPlayerCoinChange(int id, long addMoney, float delay = 0, bool effectEnable = false)
        {
            BJackClassicalPlayerInfo _info = BJClassicalModel.GetPlayerInfo((uint)id);
            if (_info == null)
            {
                return;
            }
            int index = BJClassicalModel.GetPlayerPosIndx(_info.seat_id);
            HeadViews[index].ShowCoinChange((int)addMoney, delay, effectEnable);
        }
        /// <summary>
        /// 结算13
        /// </summary>
        /// <param name="betEndData"></param>
        /// <param name="removeChipsCallback"></param>        
        public void SettleThirteen(BJackClassicalBetEnd betEndData, Action removeChipsCallback)
        {
            foreach (BJackClassicalGameEndPlayerInfo item in betEndData.players_thirteen_res)
            {
                BJackClassicalPlayerInfo info = BJClassicalModel.GetPlayerInfo((uint)item.uid);
                if (info == null) { continue; }
                if (item.turn_money > 0)
                {
                    PlayerGetChipsBack(info, true, false, false, 2f, removeChipsCallback);
                    BankerChipToPlayer(info, 2.5f);
                }
                else
                {
                    PlayerGetChipsBack(info, true, false, false, 2f, removeChipsCallback, MainView.BankerView.ChipsTarget);
                }
                ShowPlayerCoinChange(item.uid, item.turn_money);
            }
        }

        /// <summary>
        /// 结算保险
        /// </summary>
        /// <param name="betEndData"></param>
        /// <param name="removeChipsCallback"></param>
        public void SettleInsurance(BJackClassicalBankerCard betEndData, Action removeChipsCallback)
        {
            foreach (BJackClassicalGameEndPlayerInfo item in betEndData.players_insurance_res)
            {
                BJackClassicalPlayerInfo info = BJClassicalModel.GetPlayerInfo((uint)item.uid);
                if (info == null) { continue; }
                if (item.turn_money > 0)
                {
                    BankerChipToPlayer(info, 0.5f);
                    RemoveInsuranceChips(removeChipsCallback, info);
                }
                ShowPlayerCoinChange(item.uid, item.turn_money);
            }
            RemoveInsuranceChips(removeChipsCallback);
        }
        /// <summary>
        /// 结算游戏
        /// </summary>
        /// <param name="gameEndData"></param>
        /// <param name="removeChipsCallback"></param>
        public void SettleGame(BJackClassicalGameEnd gameEndData, Action removeChipsCallback)
        {
            // One shared 5 s delay, so every returning and paying chip, plus the money change,
            // starts after the result screen scheduled at 1 s.
            float time = 5f;
            foreach (BJackClassicalGameEndPlayerInfo item in gameEndData.players_res)
            {
                BJackClassicalPlayerInfo info = BJClassicalModel.GetPlayerInfo((uint)item.uid);
                if (info == null) { continue; }
                int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
                // A win returns all of the player's stacks and thirteen chips to their head, and
                // the banker pays 0.5 s later.
                if (item.bet_turn_money > 0)
                {
                    PlayerGetChipsBack(info, true, true, true, time, removeChipsCallback);
                    BankerChipToPlayer(info, time + 0.5f);
                    if (item.uid == GameInfo.Instance().Uin)
                    {
                        Invoke("ShowWin", 1f);
                    }
                }
                else if (item.bet_turn_money == 0)
                {
                    // Push branch. A non-split hand simply returns its chips. A split hand at
                    // another seat also gets the banker pay. At the middle seat, the first hand is
                    // compared with the banker's cards to decide which stack returns to the player
                    // and whether a second call sends stacks to the banker with a payout.
                    if (info.is_splited)
                    {
                        //庄家右手边的玩家特殊处理
                        if (index == (HeadViews.Length / 2))
                        {
                            int ret = BJackClassicalUtil.CompareTwoCardList(info.card_char_array_s1, BJClassicalModel.TableData.banker_card_char_array);
                            // 与banker 相比 ，ret 为-1 则表示 info.card_char_array_s1 < bankerPokerList
                            if (ret == 1)
                            {
                                PlayerGetChipsBack(info, true, true, false, time, removeChipsCallback);
                                PlayerGetChipsBack(info, true, true, true, time, removeChipsCallback, MainView.BankerView.ChipsTarget);
                                BankerChipToPlayer(info, time + 0.5f);
                            }
                            else if (ret == 0)
                            {
                                PlayerGetChipsBack(info, true, true, true, time, removeChipsCallback);
                            }
                            else
                            {
                                PlayerGetChipsBack(info, true, false, true, time, removeChipsCallback);
                                PlayerGetChipsBack(info, true, true, true, time, removeChipsCallback, MainView.BankerView.ChipsTarget);
                                BankerChipToPlayer(info, time + 0.5f);
                            }
                        }
                        else
                        {
                            PlayerGetChipsBack(info, true, true, true, time, removeChipsCallback);
                            BankerChipToPlayer(info, time + 0.5f);
                        }
                    }
                    else
                    {
                        PlayerGetChipsBack(info, true, true, true, time, removeChipsCallback);
                    }
                    if (item.uid == GameInfo.Instance().Uin)
                    {
                        Invoke("ShowDogfall", 1f);
                    }
                }
                else
                {
                    // A loss sends every stack and the thirteen chips to the banker's target, with
                    // no payout.
                    PlayerGetChipsBack(info, true, true, true, time, removeChipsCallback, MainView.BankerView.ChipsTarget);
                    if (item.uid == GameInfo.Instance().Uin)
                    {
                        Invoke("ShowFailure", 1f);
                    }
                }
                // Shown with the same 5 s delay and with the effect enabled, unlike the side-bet
                // settlements.
                ShowPlayerCoinChange(item.uid, item.bet_turn_money, time, true);
            }
        }
        /// <summary>
        /// 显示输赢结果界面
        /// </summary>
        private void ShowWin()
        {
            ResultView.ShowResult(GameResultType.Victory);
            GameSound.Instance.Play("21_Win");
            BJackClassicalPlayerInfo _info = BJClassicalModel.GetPlayerInfo(GameInfo.Instance().Uin);
            ShareManager.Instance.RecordGameEnd(4f, true, BJackClassicalUtil.GetBlackJack(_info));
        }
        private void ShowFailure()
        {
            ResultView.ShowResult(GameResultType.Failure);
            GameSound.Instance.Play("21_Failure");
            BJackClassicalPlayerInfo _info = BJClassicalModel.GetPlayerInfo(GameInfo.Instance().Uin);
            ShareManager.Instance.RecordGameEnd(4f, false, BJackClassicalUtil.GetBlackJack(_info));
        }
        private void ShowDogfall()
        {
            ResultView.ShowResult(GameResultType.Dogfall);
            GameSound.Instance.Play("21_Dogfall");
            BJackClassicalPlayerInfo _info = BJClassicalModel.GetPlayerInfo(GameInfo.Instance().Uin);
            ShareManager.Instance.RecordGameEnd(4f, false, BJackClassicalUtil.GetBlackJack(_info));
        }
        /// <summary>
        /// 在游戏结算之前，给赢家手中的扑克添加高亮mask
        /// </summary>
        /// <param name="delay"></param>
        public void SetWinPokerHighLight(float delay)
        {
            StartCoroutine(SetPokerHighLight(delay));
        }

        /// <summary>
        /// The table state is checked before the wait, not after, so a state change during the
        /// delay does not stop it. Masks are only ever switched on here. Each split hand is masked
        /// on its own when it compares as -1 against the banker. An unsplit hand is compared with
        /// an extra false argument, and only -1 masks it.
        /// </summary>
        private IEnumerator SetPokerHighLight(float delay)
        {
            if (BJClassicalModel.TableData.status != BJackClassicalGameState.BJ_GAME_BANKER_OPR && BJClassicalModel.TableData.status != BJackClassicalGameState.BJ_GAME_SETTLE)
            {
                yield break;
            }
            yield return new WaitForSeconds(delay);
            foreach (BJackClassicalPlayerInfo item in BJClassicalModel.TableData.player_list)
            {
                int index = BJClassicalModel.GetPlayerPosIndx(item.seat_id);
                BJackClassicalHeadView headView = HeadViews[index];
                if (item.is_splited)
                {
                    int ret = BJackClassicalUtil.CompareTwoCardList(item.card_char_array_s1, BJClassicalModel.TableData.banker_card_char_array);
                    if (ret == -1)
                    {
                        headView.pokerView.SetPokerMaskEnable(true);
                    }

                    ret = BJackClassicalUtil.CompareTwoCardList(item.card_char_array_s2, BJClassicalModel.TableData.banker_card_char_array);
                    if (ret == -1)
                    {
                        headView.pokerView2.SetPokerMaskEnable(true);
                    }
                }
                else if (item.card_char_array.Count > 0)
                {
                    int ret = BJackClassicalUtil.CompareTwoCardList(item.card_char_array, BJClassicalModel.TableData.banker_card_char_array, false);
                    if (ret == 1)
                    {
                        continue;
                    }
                    else if (ret == -1)
                    {
                        headView.pokerView.SetPokerMaskEnable(true);
                    }
                }
            }
        }

        //============================================
        //筹码处理
        //============================================		
        /// <summary>
        /// 庄家台面上的13筹码位置点，从玩家的角度来看是从左到右
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private Vector3 GetThirteenChipPosition(int seat, int index)
        {
            // Wraps the index so chips cycle over three fixed spots, and local seat 2 raises each
            // spot by 4 on y. For example, seat 2 with index 4 gives 4 % 3 = 1, so (0, 6.30, 0). A
            // negative index leaves a negative remainder and falls to the default spot.
            index %= 3;
            float offset = seat == 2 ? 4f : 0;
            switch (index)
            {
                case 0: return new Vector3(-7.19f, 12.75f + offset, 0f);
                case 1: return new Vector3(0f, 2.30f + offset, 0f);
                default: return new Vector3(7.57f, 11.14f + offset, 0f);
            }
        }
        /// <summary>
        /// 台面上筹码对应于庄家筹码聚集处的随机位置
        /// </summary>
        /// <returns></returns>
        private Vector3 GetRandomChipPosition()
        {
            // A scatter offset for a fly's end point. Callers add it in local space or through
            // TransformVector, so it follows the anchor's scale.
            return new Vector3(UnityEngine.Random.Range(-CHIPS__RAND, CHIPS__RAND), UnityEngine.Random.Range(-CHIPS__RAND, CHIPS__RAND), 0);
        }
        /// <summary>
        /// 玩家身前的筹码对应于筹码数为0时的位置
        /// </summary>
        /// <param name="i"></param>
        /// <param name="offset"></param>
        private Vector3 GetAllChipPosition(int i, int offset)
        {
            // Stacks chips 4 units apart on y at a fixed x. For example, i = 2 with offset -50
            // gives (-50, 8, 0).
            return new Vector3(offset, i * 4, 0);
        }

        /// <summary>
        /// 玩家筹码的筹码图片
        /// </summary>
		/// <param name="index"></param>
		/// <param name="chip"></param>
		private void SetAllChipType (int index, BJackClassicalChip chip)
		{
			// Cycles four sprite names by index modulo 4, so the fifth chip reuses the first look.
			// ChipWidget has to be a UISprite, since the as cast yields null otherwise.
			index %= 4;
			var sprite = chip.ChipWidget as UISprite;
			switch (index)
			{
			case 0:
				sprite.spriteName = "B_bi_hong";
				break;
			case 1:
				sprite.spriteName = "B_bi_hui";
				break;
			case 2:
				sprite.spriteName = "B_bi_Lan";
				break;
			default:
				sprite.spriteName = "B_bi_zi";
				break;
			}
		}

		/// <summary>
		/// 刷新所有玩家筹码
		/// </summary>
		public void UpdatePlayerChip ()
        {
            foreach (BJackClassicalPlayerInfo info in BJClassicalModel.TableData.player_list)
            {
                int index =BJClassicalModel.GetPlayerPosIndx(info.seat_id);
                BJackClassicalHeadView headView = HeadViews[index];

                //自己单独处理,身前两组筹码
                if (index == HeadViews.Length / 2)
                {
                    if (info.is_splited)
                    {
                        CreateChipsToAllChipObj(info.bet_money_s1, headView.ChipsInfoOwnView.ChipsAllLeftGo);
                        CreateChipsToAllChipObj(info.bet_money_s2, headView.ChipsInfoOwnView.ChipsAllRightGo, true);
                    }
                    else
                    {
                        CreateChipsToAllChipObj(info.bet_money, headView.ChipsInfoOwnView.ChipsAllLeftGo);
                    }
                    CreateChipsToThirteen(index, info.thirteen_money, ((info.thirteen_type == 1) ? headView.ChipsInfoOwnView.ChipsAdd13Go.transform.parent.gameObject : headView.ChipsInfoOwnView.ChipsMinus13Go.transform.parent.gameObject));
                }
                else
                {
                    CreateChipsToAllChipObj(info.bet_money, headView.ChipsInfoView.ChipsAllGo);
                    CreateChipsToThirteen(index, info.thirteen_money, ((info.thirteen_type == 1) ? headView.ChipsInfoView.ChipsAdd13Go.transform.parent.gameObject : headView.ChipsInfoView.ChipsMinus13Go.transform.parent.gameObject));
                }
            }

            //庄家保险
            CreateChipsToInsurance();
           
        }
        /// <summary>
        /// 创建每人下注区域的筹码
        /// </summary>
        /// <param name="coin"></param>
        /// <param name="obj"></param>
        /// <param name="isRight"></param>
        private void CreateChipsToAllChipObj(long coin, GameObject obj, bool isRight = false)
        {
            // The return comes before the destroy, so a zero or negative amount leaves any
            // existing chips under obj untouched.
            if (coin <= 0) { return; }
            ChipsManager.DestroyChipUnderObj(obj);
            // Always three chips whatever the amount. The coin value only decides whether a stack
            // exists at all.
            List<BJackClassicalChip> chipList = ChipsManager.CreateChips(3, obj.transform);
            int dir = (isRight == true ? -1 : 1);
            for (int i = 0; i < chipList.Count; i++)
            {
				SetAllChipType (i, chipList [i]);
                chipList[i].transform.localPosition = GetAllChipPosition(i, dir * CHIPS_ALL_OFFSET_X);
                chipList[i].ChipWidget.depth = CHIPS_ALL_BASE_DEPTH + i;
            }
        }
        /// <summary>
        /// 创建13筹码，筹码数量为3*n个
        /// </summary>
        /// <param name="seat"></param>
        /// <param name="coin"></param>
        /// <param name="obj"></param>
        private void CreateChipsToThirteen(int seat, long coin, GameObject obj)
        {
            // Same zero check as the bet stack. The three chips are drawn at half scale on the
            // seat's thirteen spots.
            if (coin <= 0) { return; }
            ChipsManager.DestroyChipUnderObj(obj);
            List<BJackClassicalChip> chipList = ChipsManager.CreateChips(3, obj.transform);
            for (int i = 0; i < chipList.Count; i++)
            {
                chipList[i].transform.localScale = Vector3.one * 0.5f;
                chipList[i].transform.localPosition = GetThirteenChipPosition(seat, i);
                chipList[i].ChipWidget.depth = CHIPS_ALL_BASE_DEPTH + i;
            }
        }
        /// <summary>
        /// 创建庄家保险，筹码数量为3*n个，不区分n具体的值，保险筹码没有区分
        /// </summary>
        private void CreateChipsToInsurance()
        {
            // Counts 3 chips per player with insurance, not the amount. For example, two insured
            // players give 6 chips at random spots. The old pile is destroyed even when the new
            // count is 0.
            long allInsCoin = 0;
            foreach (BJackClassicalPlayerInfo item in BJClassicalModel.TableData.player_list)
            {
                if (item.insurance_money > 0)
                {
                    allInsCoin += 3;
                }
            }
            ChipsManager.DestroyChipUnderObj(MainView.BankerView.InsuranceChipsRoot);
            List<BJackClassicalChip> chipList = ChipsManager.CreateChips(allInsCoin, MainView.BankerView.InsuranceChipsRoot.transform);
            for (int i = 0; i < chipList.Count; i++)
            {
                chipList[i].transform.localPosition = GetRandomChipPosition();
                chipList[i].ChipWidget.depth = CHIPS_ALL_BASE_DEPTH + i;
            }
        }
        /// <summary>
        /// 创建从玩家身前到13筹码框筹码的飞行特效
        /// </summary>
        /// <param name="info"></param>
        public void CreateChipsFlyToPlayerThirteen(BJackClassicalPlayerInfo info)
        {
            // Nothing flies when there is no thirteen bet. The target parent is chosen by
            // thirteen_type, the same way UpdatePlayerChip chooses it, so animated and static
            // chips end up under the same object.
            if (info.thirteen_money <= 0) { return; }
            int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            BJackClassicalHeadView headView = HeadViews[index];
            if (index == HeadViews.Length / 2)
            {
                CreateChipsFlyToThirteenObj(index, info.thirteen_money, headView.playerHeadObj.transform, ((info.thirteen_type == 1) ? headView.ChipsInfoOwnView.ChipsAdd13Go.transform.parent : headView.ChipsInfoOwnView.ChipsMinus13Go.transform.parent));
            }
            else
            {
                CreateChipsFlyToThirteenObj(index, info.thirteen_money, headView.playerHeadObj.transform, ((info.thirteen_type == 1) ? headView.ChipsInfoView.ChipsAdd13Go.transform.parent : headView.ChipsInfoView.ChipsMinus13Go.transform.parent));
            }
        }
        /// <summary>
        /// 每次筹码飞行的时候只飞行3个筹码图片
        /// </summary>
        /// <param name="seat"></param>
        /// <param name="coin"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        private void CreateChipsFlyToThirteenObj(int seat, long coin, Transform from, Transform to)
        {
            // Three half-scale chips start at random offsets under the player's head and land on
            // the seat's three thirteen spots under to, all without stagger and with the sound
            // flag off.
            List<BJackClassicalChip> chipList = ChipsManager.CreateChips(3, from);
            for (int i = 0; i < chipList.Count; i++)
            {
                chipList[i].transform.localScale = Vector3.one * 0.5f;
                chipList[i].transform.localPosition = GetRandomChipPosition();
                chipList[i].ChipWidget.depth = CHIPS_ALL_BASE_DEPTH + i;
                Vector3 endPostion = GetThirteenChipPosition(seat, i);
                chipList[i].FlyTo(endPostion, to, 0.2f, 0.3f, 0);
                chipList[i].SetPlaySound(false, "21_Gold");
            }
        }
        /// <summary>
        /// 创建所有玩家的筹码飞行特效
        /// </summary>
        private void CreateDefaultChipsFlyToPlayerAllChip()
        {
            // The isDefault flag caps each stack at 3 chips, so a stack UpdatePlayerChip already
            // filled may get no extra fly.
            foreach (BJackClassicalPlayerInfo info in BJClassicalModel.TableData.player_list)
            {
                CreateChipsFlyToPlayerAllChip(info, info.bet_money, true);
            }
        }
        /// <summary>
        /// 从玩家身前飞行筹码到筹码堆上的特效
        /// </summary>
        /// <param name="info"></param>
        /// <param name="isDefault"></param>
        public void CreateChipsFlyToPlayerAllChip(BJackClassicalPlayerInfo info, long coin, bool isDefault = false)
        {
            // The target stack is chosen this way. At the middle seat, a split hand uses the left
            // stack while cur_opr_split is 1 and the mirrored right stack otherwise. Other seats
            // use their single stack, mirrored when the local index is below 2. A stack that
            // already counts maxNum chips gets none. Since each fly adds 3, a non-default stack at
            // 0 or 3 accepts a fly and one at 6 does not.
            if (coin <= 0) { return; }
            int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            BJackClassicalHeadView headView = HeadViews[index];
            Transform go;
            bool IsRight = false;
            if (info.is_splited)
            {
                //自己单独处理
                if (index == (HeadViews.Length / 2))
                {
                    if (info.cur_opr_split == 1)
                    {
                        go = headView.ChipsInfoOwnView.ChipsAllLeftGo.transform;
                    }
                    else
                    {
                        go = headView.ChipsInfoOwnView.ChipsAllRightGo.transform;
                        IsRight = true;
                    }
                }
                else
                {
                    go = headView.ChipsInfoView.ChipsAllGo.transform;
                    IsRight = (index < 2 ? true : false);
                }
            }
            else
            {
                //自己单独处理
                if (index == (HeadViews.Length / 2))
                {
                    go = headView.ChipsInfoOwnView.ChipsAllLeftGo.transform;
                }
                else
                {
                    go = headView.ChipsInfoView.ChipsAllGo.transform;
                    IsRight = (index < 2 ? true : false);
                }
            }
            int maxNum = (isDefault == true ? 3 : 6);
            int num = ChipsManager.GetAllChipInObj(go.gameObject, true).Count;
            if (num >= maxNum) { return; }
            CreateChipsFlytoAllChipObj(coin, headView.playerHeadObj.transform, go, IsRight);
        }
        /// <summary>
        /// 每次筹码飞行的时候只飞行3个筹码图片
        /// </summary>
        /// <param name="coin"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="isRight"></param>
        private void CreateChipsFlytoAllChipObj(long coin, Transform from, Transform to, bool isRight = false)
        {
            //当前筹码堆上筹码数量
            int startNum = ChipsManager.GetAllChipInObj(to.gameObject, true).Count;
            int dir = (isRight == true ? -1 : 1);

            List<BJackClassicalChip> chipList = ChipsManager.CreateChips(3, from);
            for (int i = 0; i < chipList.Count; i++)
            {
				SetAllChipType (i, chipList [i]);
                chipList[i].transform.localPosition = GetRandomChipPosition();
                chipList[i].ChipWidget.depth = CHIPS_ALL_BASE_DEPTH + startNum + i;
                Vector3 endPostion = GetAllChipPosition(i + startNum, dir * CHIPS_ALL_OFFSET_X);
                chipList[i].FlyTo(endPostion, to, 0.2F, 0.3f, 0.1f * i);
                chipList[i].SetPlaySound(false, "21_Gold");
            }
        }
        /// <summary>
        /// 游戏结算时，收回玩家台面上的筹码
        /// </summary>
        /// <param name="info"></param>
        /// <param name="booThirteen"></param>
        /// <param name="allLeft"></param>
        /// <param name="allRight"></param>
        /// <param name="delay"></param>
        /// <param name="Callback"></param>
        /// <param name="trans"></param>
		private void PlayerGetChipsBack(BJackClassicalPlayerInfo info, bool booThirteen, bool allLeft, bool allRight, float delay, System.Action Callback, Transform trans = null)
		{
			// Gathers the chosen stacks, with allRight used only at the middle seat, and flies
			// each chip to a scattered point around trans, or around the player's head when trans
			// is null. Only the first chip plays the sound. The callback goes on the last chip, so
			// with no chips collected it is never attached by this call.
			if (info == null) { return; }
			int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
			BJackClassicalHeadView headView = HeadViews[index];
			List<BJackClassicalChip> chipList = new List<BJackClassicalChip>();
			//矫正筹码产生的起点
			Transform playerHeadObjTrans = trans == null ? headView.playerHeadObj.transform : trans;
			if (index == HeadViews.Length / 2)
			{
				if (allLeft) { chipList.AddRange(ChipsManager.GetAllChipInObj(headView.ChipsInfoOwnView.ChipsAllLeftGo, false)); }
				if (allRight) { chipList.AddRange(ChipsManager.GetAllChipInObj(headView.ChipsInfoOwnView.ChipsAllRightGo, false)); }
				if (booThirteen) { chipList.AddRange(ChipsManager.GetAllChipInObj(headView.ChipsInfoOwnView.ChipsAdd13Go.transform.parent.gameObject, false)); chipList.AddRange(ChipsManager.GetAllChipInObj(headView.ChipsInfoOwnView.ChipsMinus13Go.transform.parent.gameObject, false)); }
			}
			else
			{
				if (allLeft) { chipList.AddRange(ChipsManager.GetAllChipInObj(headView.ChipsInfoView.ChipsAllGo, false)); }
				if (booThirteen) { chipList.AddRange(ChipsManager.GetAllChipInObj(headView.ChipsInfoView.ChipsAdd13Go.transform.parent.gameObject, false)); chipList.AddRange(ChipsManager.GetAllChipInObj(headView.ChipsInfoView.ChipsMinus13Go.transform.parent.gameObject, false)); }
			}
			for (int i = 0; i < chipList.Count; i++)
			{
				// The world anchor plus the offset passed through TransformVector, so the scatter
				// follows the anchor's rotation and scale.
				Vector3 endPostion = playerHeadObjTrans.position + playerHeadObjTrans.TransformVector(GetRandomChipPosition());
				chipList[i].FlyTo(endPostion, null, 0.2f, 0.3f, delay + 0.1f * i);
				chipList[i].SetPlaySound(i == 0, "21_Gold");
            }
			if (chipList.Count > 0)
			{
				chipList[chipList.Count - 1].SetCallback(Callback);
			}
		}
        /// <summary>
        /// 游戏结算时，庄家赔给玩家，筹码从庄家那飞向玩家
        /// </summary>
        /// <param name="info"></param>
        private void BankerChipToPlayer(BJackClassicalPlayerInfo info, float delay = 0)
        {
            // Creates 10 new chips at random banker positions, starts them invisible and fades
            // them in through SetAlpha while they fly to the player's head. With a delay of 5.5,
            // the last chip starts at 5.5 + 0.9 = 6.4 s.
            if (info == null) { return; }
            int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            BJackClassicalHeadView headView = HeadViews[index];
            Transform playerHeadObjTrans = headView.playerHeadObj.transform;
            List<BJackClassicalChip> chipList = ChipsManager.CreateChips(10, MainView.BankerView.ChipsTarget);
            for (int i = 0; i < chipList.Count; i++)
            {
                chipList[i].transform.position = MainView.BankerView.GetRandomChipsPos();
                chipList[i].ChipWidget.depth = CHIPS_ALL_BASE_DEPTH + i;
                chipList[i].ChipWidget.alpha = 0;
                Vector3 endPostion = playerHeadObjTrans.position + playerHeadObjTrans.TransformVector(GetRandomChipPosition());
                chipList[i].FlyTo(endPostion, null, 0.3f, 0.5f, delay + 0.1f * i);
                chipList[i].SetAlpha(0, 1);
                chipList[i].SetPlaySound(i == 0, "21_Gold");
            }      
        }
        /// <summary>
        /// 从玩家身前飞行筹码数为 3 * n 个到庄家保险消失
        /// </summary>
        /// <param name="info"></param>
        public void FlyToInsurance(BJackClassicalPlayerInfo info)
        {
            // Three half-scale chips fly from the player's head to random spots under
            // InsuranceChipsRoot. Their depth continues after the chips already there, so they
            // draw on top.
            if (info == null) { return; }
            Transform inTrans = MainView.BankerView.InsuranceChipsRoot.transform;
            int startNum = ChipsManager.GetAllChipInObj(inTrans.gameObject, true).Count;
            int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            BJackClassicalHeadView headView = HeadViews[index];
            List<BJackClassicalChip> chipList = ChipsManager.CreateChips(3, headView.playerHeadObj.transform);
            for (int i = 0; i < chipList.Count; i++)
            {
                chipList[i].transform.localScale = Vector3.one * 0.5f;
                chipList[i].transform.localPosition = GetRandomChipPosition();
                chipList[i].ChipWidget.depth = CHIPS_ALL_BASE_DEPTH + i + startNum;
                Vector3 endPostion = GetRandomChipPosition();
                chipList[i].FlyTo(endPostion, inTrans, 0.3f, 0.5f, 0.1f * i);
                chipList[i].SetPlaySound(false, "21_Gold");
            }
        }
        /// <summary>
        /// 庄家保险消失筹码
        /// </summary>
        /// <param name="Callback"></param>
        /// <param name="info"></param>
        private void RemoveInsuranceChips(System.Action Callback, BJackClassicalPlayerInfo info = null)
        {
            // Without a player, every chip under the insurance root flies to the banker's chip
            // target. With a player, the destination is that player's head and only the three
            // lowest-depth chips go. For example, chips with depths 10 to 18 are sorted ascending
            // and 13 to 18 are removed.
            Transform endTrans = MainView.BankerView.ChipsTarget;
            List<BJackClassicalChip> chipList = new List<BJackClassicalChip>();
            chipList.AddRange(ChipsManager.GetAllChipInObj(MainView.BankerView.InsuranceChipsRoot, true));
            //计算到达某人的保险消失筹码数
            if (info != null)
            {
                int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
                BJackClassicalHeadView headView = HeadViews[index];
                endTrans = headView.playerHeadObj.transform;
                int goNum = 3;
                if (chipList.Count > goNum)
                {
                    //根据DepTh排序,并剔除超过Num次数的筹码
                    chipList.Sort(delegate (BJackClassicalChip a, BJackClassicalChip b)
                    {
                        if (a.ChipWidget.depth > b.ChipWidget.depth)
                        {
                            return 1;
                        }
                        else if (a.ChipWidget.depth < b.ChipWidget.depth)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                          );
                    chipList.RemoveRange(goNum, chipList.Count - goNum);
                }
            }

            for (int i = 0; i < chipList.Count; i++)
            {
                Vector3 endPostion = endTrans.position + endTrans.TransformVector(GetRandomChipPosition());
                chipList[i].FlyTo(endPostion, null, 0.2f, 0.3f, 0.1f * i);
                chipList[i].SetPlaySound(i == 0, "21_Gold");
            }
            if (chipList.Count > 0)
            {
                chipList[chipList.Count - 1].SetCallback(Callback);
            }
        }


        //============================================
        //事件
        //============================================
        /// <summary>
        /// 查看玩家信息
        /// </summary>
        /// <param name="UserID"></param>
        private void OnCheckPlayerInfo(uint UserID)
        {
            // Picks the own or the other profile panel by uid, and ignores uids not in the model.
            // A panel opens only while its scale is zero, so repeated clicks do nothing while it
            // is shown. The outer transform snaps to scale 1 and the inner _root tweens to 1 over
            // 0.3 s.
            Log.D(ELogTag.BlackJackClassical, "OnCheckPlayerInfo userID:{0}", UserID.ToString());
            BJackClassicalPlayerInfo _info = BJClassicalModel.GetPlayerInfo(UserID);
            if (UserID != GameInfo.Instance().Uin)
            {
                if (_info != null)
                {
                    if (ProfilePanelOther != null && ProfilePanelOther.transform.localScale == Vector3.zero)
                    {
                        ProfilePanelOther.RefreshClassical(_info, BJClassicalModel.TableData.tid);
                        ProfilePanelOther.transform.localScale = new Vector3(1, 1, 1);
                        ProfilePanelOther._root.DOScale(new Vector3(1, 1, 1), 0.3f);
                        ProfilePanelOther.InitExpression(BJClassicalModel.TableData.tid);
                        ProfilePanelOther.InitMagicCount();

                    }
                }
            }
            else
            {
                if (_info != null)
                {
                    if (ProfilePanelOwn != null && ProfilePanelOwn.transform.localScale == Vector3.zero)
                    {
                        ProfilePanelOwn.RefreshClassical(_info, BJClassicalModel.TableData.tid);
                        ProfilePanelOwn.transform.localScale = new Vector3(1, 1, 1);
                        ProfilePanelOwn._root.DOScale(new Vector3(1, 1, 1), 0.3f);
                    }
                }
            }
        }
        /// <summary>
        /// 任务状态改变
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="parm"></param>
        public void UpdateMissionCompleteSign(string cmd, object parm)
        {
            // Both arguments are ignored. The red badge shows when either reward count is above
            // zero.
            MainView.ShowTreasureRedIcon(GameInfo.Instance().HaveRewardTask > 0 || GameInfo.Instance().HaveRewardTreasure > 0);
        }


        /// <summary>
        /// 首轮发牌
        /// </summary>
        /// <param name="totalTime"></param>
        public void DealPokerFirstRound(float totalTime)
        {
            // Counts players who hold at least one card, removes both fixed delays from the total,
            // and spreads the rest over two cards per counted player. For example, 4 s with 3
            // players gives (4 - 0.5 - 0.5) / 3 / 2 = 0.5 s. With no such players nothing is
            // dealt.
            int count = 0;
            foreach (BJackClassicalPlayerInfo item in BJClassicalModel.TableData.player_list)
            {
                if (item.card_char_array.Count > 0)
                {
                    count++;
                }
            }
            if (count > 0)
            {
                totalTime -= FirstDelayTime;
                totalTime -= SecondDelayTime;
                DispatchTimeInterval = totalTime / count / 2f;

                StartCoroutine(DispachFirstRound(FirstDelayTime));
            }
        }

        /// <summary>
        /// The second wait begins right after the first round is scheduled, not after its cards
        /// land. With a 0.5 s interval and 3 players, the first cards arrive at 0.5, 1.0 and 1.5 s
        /// and the second cards at 1.0, 1.5 and 2.0 s.
        /// </summary>
        private IEnumerator DispachFirstRound(float delayTime)
        {
            yield return new WaitForSeconds(delayTime);
            DispatchPokerOneByOne(0);
            yield return new WaitForSeconds(SecondDelayTime);
            DispatchPokerOneByOne(1);
        }

        /// <summary>
        /// 玩家要牌的发牌接口
        /// </summary>
        /// <param name="cardIndex"></param>
        /// <param name="playerInfo"></param>
        /// <param name="cardArrIndex"></param>
        /// <param name="delaytime"></param>
        public void DealPokerToPlayer(int cardIndex, BJackClassicalPlayerInfo playerInfo, int cardArrIndex, float delaytime)
        {
            Log.D(ELogTag.BlackJackClassical, "第三轮，给要牌的闲家发牌 DealPokerToPlayer");
            if (playerInfo == null)
            {
                return;
            }
            StartCoroutine(DispatchPoker(playerInfo.uid, delaytime, cardIndex, cardArrIndex));
        }

        /// <summary>
        /// Walks the five server seats starting at first_need_card_seat and wrapping modulo 5, so a
        /// start of 3 gives 3, 4, 0, 1, 2. Empty seats are skipped without taking a delay slot. The
        /// returned value is the number of players dealt to.
        /// </summary>
        private int DispatchPokerOneByOne(int cardIndex)
        {
            BJackClassicalTableData tableInfo = BJClassicalModel.TableData;
            int RoundIndex = 0;
            for (int i = 0; i < 5; i++)
            {
                int curSeat = (tableInfo.first_need_card_seat + i) % 5;
                BJackClassicalPlayerInfo playerInfo = BJClassicalModel.GetPlayerBySeat(curSeat);
                if (playerInfo == null)
                {
                    continue;
                }
                Log.D(ELogTag.BlackJackClassical, "第一轮发牌，DispatchPokerOneByOne curSeat:{0} Uid:{1}", curSeat, playerInfo.uid);
                StartCoroutine(DispatchPoker(playerInfo.uid, DispatchTimeInterval * RoundIndex, cardIndex, 1));
                RoundIndex++;
            }
            return RoundIndex;
        }

        /// <summary>
        /// The player and the card are read from the model after the delay, so the card shown
        /// reflects the data when the coroutine resumes. An unsplit hand always uses
        /// card_char_array and pokerView. Nothing is shown when the chosen hand has no card at
        /// cardIndex.
        /// </summary>
        private IEnumerator DispatchPoker(int uid, float delayTime, int cardIndex, int cardArrIndex)
        {
            yield return new WaitForSeconds(delayTime);
            BJackClassicalPlayerInfo info = BJClassicalModel.GetPlayerInfo((uint)uid);
            int localSeat = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            List<int> curCarArr = info.card_char_array;
            BJackClassicalPokerView curPokerView = HeadViews[localSeat].pokerView;
            if (info.is_splited)
            {
                if (cardArrIndex == 1)
                {
                    curCarArr = info.card_char_array_s1;
                }
                else
                {
                    curCarArr = info.card_char_array_s2;
                    curPokerView = HeadViews[localSeat].pokerView2;
                }

            }
            if (curCarArr != null && curCarArr.Count > cardIndex)
            {
	            var card = new BlackJackCardBase(curCarArr[cardIndex]);
	            HeadViews[localSeat].DispatchPoker(info, card, curPokerView);
            }
        }
        /// <summary>
        /// 给庄家发牌
        /// </summary>
        /// <param name="delayTime"></param>
        /// <param name="cardIndex"></param>
        public void DealPokerToBanker(float delayTime, int cardIndex)
        {
            Log.D(ELogTag.BlackJackClassical, "给庄家发牌 DealPokerToBanker cardIndex:{0}  card_char_array.count:{1}", cardIndex, BJClassicalModel.TableData.banker_card_char_array.Count);
            StartCoroutine(DispatchPokerBanker(delayTime, cardIndex));
        }

        /// <summary>
        /// The bounds check runs after the wait, so a banker card that arrives during the delay is
        /// still dealt, and a missing index deals nothing.
        /// </summary>
        private IEnumerator DispatchPokerBanker(float delayTime, int cardIndex)
        {
            yield return new WaitForSeconds(delayTime);
            if (BJClassicalModel.TableData.banker_card_char_array.Count <= cardIndex)
            {
                yield break;
            }
	            var card = new BlackJackCardBase(BJClassicalModel.TableData.banker_card_char_array[cardIndex]);
	        Log.D(ELogTag.BlackJack,"转换后值：cardIndex:{0} cardNum:{1}",card.CardIndex,card.CardNum);
			MainView.BankerView.DispatchPoker(card);

		}

        /// <summary>
        /// 分牌
        /// </summary>
        /// <param name="info"></param>
        public void SplitCards(BJackClassicalPlayerInfo info)
        {
            // The visual split is delegated to the head view, which takes both hands from info.
            int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            HeadViews[index].SplitCards(info);
        }
        /// <summary>
        /// 刷新扑克牌高亮状态
        /// </summary>
        public void UpdatePlayerPokerHighLight()
        {
            // Only during player operation, and only for the player whose server seat_id equals
            // current_need_card_seat, is the highlight flag true. Any exception is caught and
            // discarded, so players after the failing one are not refreshed.
            try
            {
                if (BJClassicalModel.TableData == null)
                {
                    return;
                }
                foreach (BJackClassicalPlayerInfo item in BJClassicalModel.TableData.player_list)
                {
                    int index = BJClassicalModel.GetPlayerPosIndx(item.seat_id);
                    HeadViews[index].UpdatePokerViewHighLight(item, (BJClassicalModel.TableData.status == BJackClassicalGameState.BJ_GAME_USER_OPR && item.seat_id == BJClassicalModel.TableData.current_need_card_seat));
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }
        /// <summary>
        /// 显示默认下注的筹码
        /// </summary>
        public void ShowDefaultChips()
        {
            // Indexes player_list by player_count, so player_count must not exceed
            // player_list.Count. The fly-in pass that follows covers every listed player with a
            // bet.
            for (int i = 0; i < BJClassicalModel.TableData.player_count; i++)
            {
                BJackClassicalPlayerInfo info = BJClassicalModel.TableData.player_list[i];
                Log.D(ELogTag.BlackJackClassical, "UpdatePlayerAllChips");
                if (info.bet_money > 0)
                {
                    UpdateChipsAll(info);
                }
            }
            CreateDefaultChipsFlyToPlayerAllChip();
        }
        /// <summary>
        /// 刷新游戏开始时，自己如果买保险的显示效果
        /// </summary>
        public void ShowOwnInsuranceChips()
        {
            // Looks the player up by the middle index HeadViews.Length / 2 as a seat, then maps
            // that player's seat_id back to a local index for the head view.
            BJackClassicalPlayerInfo info = BJClassicalModel.GetPlayerBySeat(HeadViews.Length / 2);
            if (info == null)
            {
                return;
            }
            if (info.insurance_money > 0)
            {
                int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
                BJackClassicalHeadView headView = HeadViews[index];
                headView.SetOwnChipsInsuranceActive(true);
            }
        }
        /// <summary>
        /// 刷新所有玩家的13筹码信息
        /// </summary>
        public void UpdateChips13Info()
        {
            // Relies on the order of the game-state values: every state up to the banker's turn
            // shows the thirteen info. All heads are hidden first, so empty seats stay hidden.
            bool isActive = BJClassicalModel.TableData.status <= BJackClassicalGameState.BJ_GAME_BANKER_OPR;
            for (int i = 0; i < HeadViews.Length; i++)
            {
                HeadViews[i].SetChips13Active(false);
            }
            foreach (BJackClassicalPlayerInfo info in BJClassicalModel.TableData.player_list)
            {
                int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
                BJackClassicalHeadView headView = HeadViews[index];
                headView.SetChips13Active(isActive);
                headView.RefreshChips13Info(info);
            }
        }
        /// <summary>
        /// 刷新单个玩家的13筹码信息
        /// </summary>
        /// <param name="info"></param>
        public void UpdateChips13(BJackClassicalPlayerInfo info)
        {
            int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            BJackClassicalHeadView headView = HeadViews[index];
            headView.RefreshChips13Info(info);
        }
        /// <summary>
        /// 刷新所有玩家的13筹码信息
        /// </summary>
        public void UpdateAllPlayerChips13()
        {
            foreach (BJackClassicalPlayerInfo info in BJClassicalModel.TableData.player_list)
            {
                UpdateChips13(info);
            }
        }
        /// <summary>
        /// 刷新并关闭玩家的 身前筹码+玩家头像上筹码面值、下注倍数，保险等信息  
        /// </summary>
        public void CloseAllPlayerChipsInfo()
        {
            // Runs over every head view, including empty seats.
            for (int i = 0; i < HeadViews.Length; i++)
            {
                HeadViews[i].CloseChipsInfo();
            }
        }
        /// <summary>
        /// 刷新玩家身前筹码+玩家头像上筹码面值、下注倍数等信息
        /// </summary>
        /// <param name="info"></param>
        public void UpdateChipsAll(BJackClassicalPlayerInfo info)
        {
            int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            BJackClassicalHeadView headView = HeadViews[index];
            headView.RefreshChipsAll(info);
        }
        /// <summary>
        /// 刷新玩家保险
        /// </summary>
        /// <param name="info"></param>
        public void ShowInsurance(BJackClassicalPlayerInfo info)
        {
            int index = BJClassicalModel.GetPlayerPosIndx(info.seat_id);
            BJackClassicalHeadView headView = HeadViews[index];
            headView.RefreshChipsInsurance(info);
            headView.SetChipsInsuranceActive(true);
        }
        /// <summary>
        /// 刷新庄家保险
        /// </summary>
        public void UpdateBankerInsuranceChip()
        {
            // Sums raw insurance amounts for the banker label. For example, bets of 200 and 0 show
            // 200, while the chip pile depends only on the number of insured players.
            long money = 0;
            foreach (BJackClassicalPlayerInfo item in BJClassicalModel.TableData.player_list)
            {
                money += item.insurance_money;
            }
            MainView.BankerView.UpdateInsuranceCount(money);
        }
        /// <summary>
        /// 某人给赞赏信封
        /// </summary>
        /// <param name="startUid"></param>
        /// <param name="endUid"></param>
        public void FlyEnvelop(uint startUid, uint endUid)
        {
            // Both sender and receiver must be in the model, and the prefab must load, or nothing
            // happens. The envelope starts at the sender's head image under _root. Only envelopes
            // addressed to the local user are kept in envelopList, which FlyComplete receives with
            // the end point. The same pair is then run through EnveLopOpera.
            BJackClassicalPlayerInfo _startPlayer = BJClassicalModel.GetPlayerInfo(startUid);
            if (_startPlayer == null)
            {
                return;
            }
            BJackClassicalPlayerInfo _endPlayer = BJClassicalModel.GetPlayerInfo(endUid);
            if (_endPlayer == null)
            {
                return;
            }
            Asset _assetEnvelopPrefab = AssetManager.GetInstance().LoadAsset("EnvelopPrefab", eAssetType.UIPrefab);
            if (_assetEnvelopPrefab == null || _assetEnvelopPrefab.Value == null)
            {
                return;
            }
            GameObject _envelopObj = _assetEnvelopPrefab.Instantiate() as GameObject;
            if (_envelopObj == null)
            {
                return;
            }
            _envelopObj.name = "EnvelopPrefab";
            int _startSeat = BJClassicalModel.GetPlayerPosIndx(_startPlayer.seat_id);
            int _endSeat = BJClassicalModel.GetPlayerPosIndx(_endPlayer.seat_id);
            Vector3 _startPos = HeadViews[_startSeat].playerHeadTex.transform.position;
            Vector3 _endPos = HeadViews[_endSeat].playerHeadTex.transform.position;
            _envelopObj.transform.parent = _root.transform;
            _envelopObj.transform.position = _startPos;
            _envelopObj.transform.localScale = Vector3.one;
            EnvelopView evelopView = _envelopObj.GetComponent<EnvelopView>();
            evelopView.srcUid = startUid;
            evelopView.desUid = endUid;
            if (endUid == GameInfo.Instance().Uin)
            {
                envelopList.Add(evelopView);
            }
            evelopView.FlyComplete(_friendApplyView, envelopList, _endPos);
            EnveLopOpera(startUid, endUid);
        }

        /// <summary>
        /// Holds only the envelopes sent to the local user. EnvelopsClear sets it to null, and it
        /// is not recreated in this class.
        /// </summary>
        private List<EnvelopView> envelopList = new List<EnvelopView>();
        public void EnvelopsClear()
        {
            envelopList.Clear();
            envelopList = null;
        }
        /// <summary>
        /// Destroys the kept envelope objects before emptying the list.
        /// </summary>
        public void DestroyOwnEnvelop()
        {
            if (envelopList.Count > 0)
            {
                foreach (var item in envelopList)
                {
                    UnityEngine.Object.Destroy(item.gameObject);
                }
            }
            envelopList.Clear();
        }
        /// <summary>
        /// For each kept envelope, a new event whose destination is that envelope's sender destroys
        /// it at once. An event whose source is that sender asks the game server whether the sender
        /// is a friend, and the envelope is destroyed in the reply only if so.
        /// </summary>
        private void EnveLopOpera(uint srcUin, uint desUin)
        {
            foreach (var item in envelopList)
            {
                if (desUin == item.srcUid)
                {
                    item.DestoryEnvelop(envelopList);
                }
                if (srcUin == item.srcUid)
                {
                    GameSvrLogic.Instance().GetIsFriends((int)srcUin, (isFriend, cannotDelete) =>
                    {
                        if (isFriend)
                        {
                            item.DestoryEnvelop(envelopList);
                        }
                    });

                }
            }
        }
        /// <summary>
        /// 打开点金卡状态面板
        /// </summary>
        public void OpenGoldBroken(Action<bool> callback)
        {

            // Runs as a coroutine, so ResetAllView or OnRemove cancels a popup that is still
            // waiting.
            StartCoroutine(DelayOpenGoldBroken(callback));

        }
        /// <summary>
        /// 延迟3秒弹窗点金卡
        /// </summary>
        /// <returns></returns>
        private IEnumerator DelayOpenGoldBroken(Action<bool> callback)
        {
            yield return new WaitForSeconds(3);
         
                // Sends the show command with the table's basic score and the caller's callback
                // after a fixed 3 s wait.
                GoldBrokenViewSignal.Dispatch("CMD_SHOW_VIEW", BJClassicalModel.GameConfig.basic_score, callback);
          
        }

    }
}
