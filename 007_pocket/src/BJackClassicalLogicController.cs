/*
 * Drives the classical blackjack table screen. The constructor binds itself and a mediator-backed
 * view into the injection context, wires the view's button signals to network requests, and
 * registers an enter/update/exit trio for each table phase in an Fsm. Each Update polls the net
 * helper for one server notify, applies it to the Model's TableData and player records, then
 * derives the Fsm state from TableData.status so the phase handlers react. Phase enter handlers
 * read _lastNotify, which is set only while ProcessServerNotify runs, so their deal and settle
 * animations run only when the change came from the matching notify and not from a room fetch.
 * Destroy unhooks the static net signals and tears down the view and both bindings.
 */
using System;

using UnityEngine;

using strange.extensions.injector.api;

using BJackClassical;

public class BJackClassicalLogicController
{
    /// <summary>
    /// Holds every BJackClassicalState; all states are inserted in the constructor before
    /// ChangeFsmByTableData first calls SetCurrentState. Destroy sets it to null, and Update checks
    /// for that.
    /// </summary>
    private Fsm<BJackClassicalState> _Fsm;

    private pocket.orange.com.Pocket3DContext _context;
    private BJackClassicalMediator _viewMediator;

    /// <summary>
    /// Non-null only during ProcessServerNotify, which sets it on entry and clears it on exit, so
    /// it is visible to the enter handlers that the notify's state change triggers. Those handlers
    /// compare its type to decide whether the notify's detail data belongs to them.
    /// </summary>
    private BJackClassicalGameNotify _lastNotify;

    /// <summary>
    /// Set by OnSwitchTable and cleared by OnFetchRoomFinish. While it is set, an own leave with
    /// reason 9 shows no dialog and does not return to the home scene.
    /// </summary>
    private bool isChangeTable;

    /// <summary>
    /// Order matters: bindings come first, then the view is created, then injection fills the
    /// [Inject] properties used by NetHelper.ControllerInit, and the states are all inserted before
    /// the first phase is chosen.
    /// </summary>
    public BJackClassicalLogicController(pocket.orange.com.Pocket3DContext context)
    {
        Log.D(ELogTag.BlackJackClassical, "初始化经典模式控制器");

        _context = context;

        // Binding the type to this instance lets other injected classes receive this controller.
        _context.injectionBinder.Bind<BJackClassicalLogicController>().To<BJackClassicalLogicController>().ToValue(this);

        _context.mediationBinder.Bind<BJackClassicalView>().To<BJackClassicalMediator>();
        // The mediation binding is set before the view is created, and the mediator is then read
        // from the created object; every later view signal is taken from this mediator.
        _viewMediator = pocket.orange.com.Pocket3DContext.CreateModuleUI<BJackClassicalView>().GetComponent<BJackClassicalMediator>();

        // Fills NetHelper, Model, PlayerModel and FastBuySignal, so it must run before NetHelper
        // is used on the next line.
        _context.injectionBinder.injector.Inject(this, false);

        NetHelper.ControllerInit();

        // These signals are static on BJackClassicalNetHelper, so the listeners stay attached
        // beyond this instance until Destroy removes them.
        BJackClassicalNetHelper.SignalFetchDataFinish.AddListener(OnFetchRoomFinish);
		BJackClassicalNetHelper.SignalLeaveRoom.AddListener(OnLeaveRoom);

        _viewMediator.MainView.SignalMenuExit.AddListener(OnMenuExit);
        _viewMediator.MainView.SignalMenuChangeTable.AddListener(OnSwitchTable);
        _viewMediator.MainView.SignalStandUp.AddListener(OnStandUp);
        _viewMediator.MainView.SignalRuleOpen.AddListener(OnOpenRule);

        _viewMediator.SignalRequestSitDown.AddListener(OnSitddown);

        _viewMediator.XiaZhuView.BetBtn1Click_Signal.AddListener(OnBetBtnClick);
        _viewMediator.XiaZhuView.AddBtnClick_Signal.AddListener(OnAddBtnClick);
        _viewMediator.XiaZhuView.MinusBtnClick_Signal.AddListener(OnMinusBtnClick);
        _viewMediator.XiaZhuView.BetBtn2Click_Signal.AddListener(OnBetBtn2Click);
        _viewMediator.XiaZhuView.InsuranceBtnClick_Signal.AddListener(OnInsuranceBtnClick);
        _viewMediator.XiaZhuView.NeedCardBtnClick_Signal.AddListener(OnNeedCardBtnClick);
        _viewMediator.XiaZhuView.DontCardBtnClick_Signal.AddListener(OnDontCardBtnClick);
        _viewMediator.XiaZhuView.SplitCardBtnClick_Signal.AddListener(OnSplitCardBtnClick);

        _viewMediator.MainView.BankerView.HeGuanRewardBtnClick_signal.AddListener(OnHeGuanRewardBtnClick);

        _Fsm = new Fsm<BJackClassicalState>();

        // NONE has empty callbacks; ChangeFsmByTableData selects it when the Model holds no
        // TableData.
        _Fsm.InsertState(BJackClassicalState.NONE,
            () => { },
            () => { },
            () => { });

        _Fsm.InsertState(BJackClassicalState.WAITTING_PLAYER,
            OnWaittingPlayerEnter,
            OnWaittingPlayerUpdate,
            OnWaittingPlayerExit);

        _Fsm.InsertState(BJackClassicalState.WAITTING_START,
            OnWaittingStartEnter,
            OnWaittingStartUpdate,
            OnWaittingStartExit);

        _Fsm.InsertState(BJackClassicalState.PLAYER_BETTING,
            OnPlayerBettingEnter,
            OnPlayerBettingUpdate,
            OnPlayerBettingExit);

        _Fsm.InsertState(BJackClassicalState.FIRST_ROUND_SEND_CARD,
            OnFirstRoundSendCardEnter,
            OnFirstRoundSendCardUpdate,
            OnFirstRoundSendCardExit);

        _Fsm.InsertState(BJackClassicalState.PLAYER_OPERATING,
            OnPlayerOperatingEnter,
            OnPlayerOperatingUpdate,
            OnPlayerOperatingExit);

        _Fsm.InsertState(BJackClassicalState.BANKER_OPERATING,
            OnBankerOperatingtEnter,
            OnBankerOperatingtUpdate,
            OnBankerOperatingtExit);

        _Fsm.InsertState(BJackClassicalState.FINAL_SETTLING,
            OnFinalSettlingEnter,
            OnFinalSettlingUpdate,
            OnFinalSettlingExit);

        _viewMediator.ResetAllView();

        // Picks the phase from whatever TableData the Model already holds, so a controller created
        // mid-round starts in the current phase. _lastNotify is null here, so enter handlers that
        // need notify data skip that part.
        ChangeFsmByTableData();
        Log.D(ELogTag.BlackJackClassical, "结束初始化经典模式控制器");
    }

    [Inject(ViewContextNames.COM_LOGIC_CONTROLLER_NET_HELPER)]
    public BJackClassicalNetHelper NetHelper { get; set; }

    [Inject]
    public BJackClassicalModel Model { get; set; }

    [Inject]
    public pocket.orange.com.IPlayerModel PlayerModel { get; set; }

    [Inject]
    public com.orange.ixvelin.bgame.FastBuyGoldSignal FastBuySignal { get; set; }

    /// <summary>
    /// Called once per frame by the owner. Nothing runs once the player is out of the room, and
    /// neither notifies nor the Fsm advance while the network is not ready. At most one notify is
    /// taken per frame, so a burst of notifies is applied over consecutive frames, each before that
    /// frame's Fsm update.
    /// </summary>
    public void Update()
    {
        if (Model.IsOutRoom)
        {
            return;
        }
        if (NetHelper != null)
        {
            if (!NetHelper.IsNetworkReady())
            {
                return;
            }
            // A null result from PickOneEvent is ignored by ProcessServerNotify.
            ProcessServerNotify(NetHelper.PickOneEvent());
        }
        if (_Fsm != null)
        {
            _Fsm.Update();
        }
    }

    /// <summary>
    /// After this, NetHelper and _Fsm are null, so a later Update does nothing past its IsOutRoom
    /// check.
    /// </summary>
    public void Destroy()
    {
        Log.D(ELogTag.BlackJackClassical, "销毁经典模式控制器");

        BJackClassicalNetHelper.SignalFetchDataFinish.RemoveListener(OnFetchRoomFinish);
        BJackClassicalNetHelper.SignalLeaveRoom.RemoveListener(OnLeaveRoom);

        _viewMediator.SignalRequestSitDown.RemoveListener(OnSitddown);

        if (_viewMediator != null && _viewMediator.MainView != null)
        {
            _viewMediator.MainView.SignalMenuExit.RemoveListener(OnMenuExit);
            _viewMediator.MainView.SignalMenuChangeTable.RemoveListener(OnSwitchTable);
            _viewMediator.MainView.SignalStandUp.RemoveListener(OnStandUp);
            _viewMediator.SignalRequestSitDown.RemoveListener(OnSitddown);
            _viewMediator.MainView.BankerView.HeGuanRewardBtnClick_signal.RemoveListener(OnHeGuanRewardBtnClick);
        }

        if (_viewMediator != null && _viewMediator.XiaZhuView != null)
        {
            _viewMediator.XiaZhuView.BetBtn1Click_Signal.RemoveListener(OnBetBtnClick);
            _viewMediator.XiaZhuView.AddBtnClick_Signal.RemoveListener(OnAddBtnClick);
            _viewMediator.XiaZhuView.MinusBtnClick_Signal.RemoveListener(OnMinusBtnClick);
            _viewMediator.XiaZhuView.BetBtn2Click_Signal.RemoveListener(OnBetBtn2Click);
            _viewMediator.XiaZhuView.InsuranceBtnClick_Signal.RemoveListener(OnInsuranceBtnClick);
            _viewMediator.XiaZhuView.NeedCardBtnClick_Signal.RemoveListener(OnNeedCardBtnClick);
            _viewMediator.XiaZhuView.DontCardBtnClick_Signal.RemoveListener(OnDontCardBtnClick);
            _viewMediator.XiaZhuView.SplitCardBtnClick_Signal.RemoveListener(OnSplitCardBtnClick);
        }

        // Pairs with the ControllerInit call in the constructor.
        NetHelper.ControllerDestroy();
        NetHelper = null;

        if (_viewMediator != null)
        {
            // DestroyImmediate removes the view object at once rather than at the end of the
            // frame.
            GameObject.DestroyImmediate(_viewMediator.gameObject);
        }
        _context.mediationBinder.Unbind<BJackClassicalView>();
        _viewMediator = null;

        _context.injectionBinder.Unbind<BJackClassicalLogicController>();

        _Fsm = null;

        Log.D(ELogTag.BlackJackClassical, "结束销毁经典模式控制器");
    }

    /// <summary>
    /// On resume while still in the room, a fresh room fetch is requested; its completion arrives
    /// through SignalFetchDataFinish at OnFetchRoomFinish, which rebuilds the view and the phase.
    /// On pause, or on resume when already out of the room, the player is stood up instead.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        Log.D(ELogTag.BlackJackClassical, "OnApplicationPause..." + pause);
        if (!pause &&!Model.IsOutRoom)
        {
            NetHelper.RequestFetchRoom();
        }
        else
        {
            GameSvrLogic.Instance().PlayerStand();
        }
    }

    /// <summary>
    /// Model.IsLeaving makes this run once: the first call that loads the home scene sets it, and
    /// later calls, such as a dialog callback plus the leave signal, return at once. If the current
    /// scene is not the blackjack scene, no scene is loaded and IsLeaving stays false, so a later
    /// call repeats the stand and sounds.
    /// </summary>
    private void OnLeaveRoom()
    {
        if (Model.IsLeaving)
        {
            return;
        }

        GameSvrLogic.Instance().PlayerStand();
        pocket.orange.com.GameSound.Instance.StopAllSounds(false);
        pocket.orange.com.GameSound.Instance.Play("21_LeavRoom");

        if (Application.loadedLevelName == "BlackJackClassicalScene")
        {
            SceneManager.GetInstance().LoadLevel("HomeScene", false);
            Model.IsLeaving = true;
        }
    }

    /// <summary>
    /// A completed fetch ends any table switch, so isChangeTable is cleared before the view is
    /// reset and the phase is derived from the fetched TableData; _lastNotify is null here, so
    /// notify-specific animations are skipped.
    /// </summary>
    private void OnFetchRoomFinish()
    {
        isChangeTable = false;
        _viewMediator.ResetAllView();
        ChangeFsmByTableData();
    }

    /// <summary>
    /// Each notify type updates the Model and then either derives the Fsm phase again or calls a
    /// handler that updates the view directly. Phase changes happen inside ChangeFsmByTableData
    /// while _lastNotify is set, so the enter handlers can read the notify's detail data. Unlisted
    /// types change nothing but still clear _lastNotify.
    /// </summary>
    private void ProcessServerNotify(BJackClassicalGameNotify notify)
    {
        if (notify == null)
        {
            return;
        }

        _lastNotify = notify;

        if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_COUNTDOWN)
        {
            // Only status and the countdown start are written into the existing TableData; the
            // rest of the table is kept.
            Model.TableData.status = BJackClassicalGameState.BJ_GAME_COUNTDOWN;
            Model.TableData.start_count_down_time = notify.detail_data.game_start_count_down_data.start_count_down_time;
            ChangeFsmByTableData();
        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_GAME_START)
        {
            Model.TableData.status = BJackClassicalGameState.BJ_GAME_XIAZHU;
            Model.TableData = notify.detail_data.game_start_data.table_data;
            ChangeFsmByTableData();
        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_PLAYER_XIAZHU)
        {
            OnPlayerBet(notify.detail_data.player_bet_data);

        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_XIAZHU_END)
        {
            Model.TableData.status = BJackClassicalGameState.BJ_GAME_CARD_DEAL;
            Model.TableData = notify.detail_data.bet_end_data.table_data;

            // turn_money is applied as a change through AddPlayerMoney, whereas GAME_END writes
            // absolute amounts through UpdatePlayerMoney.
            foreach (var info in notify.detail_data.bet_end_data.players_thirteen_res)
            {
                Model.AddPlayerMoney((uint)info.uid, info.turn_money);
            }
            ChangeFsmByTableData();
        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_PLAYER_NEED_OPR)
        {
            Model.TableData.status = BJackClassicalGameState.BJ_GAME_USER_OPR;
            Model.TableData = notify.detail_data.player_need_opr_data.table_data;
            ChangeFsmByTableData();
        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_PLAYER_OPR)
        {
            OnPlayerOperate(notify.detail_data.player_opr_data);
        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_BANKER_CARD)
        {
            Model.TableData.status = BJackClassicalGameState.BJ_GAME_BANKER_OPR;
            // Only the banker's cards are replaced; player hands stay as built from the operation
            // notifies.
            Model.TableData.banker_card_char_array = notify.detail_data.banker_card_data.card_char_array;

            // Insurance results are applied before the phase change, so the BANKER_OPERATING enter
            // handler's money refresh shows them.
            foreach (var player in notify.detail_data.banker_card_data.players_insurance_res)
            {
                Model.AddPlayerMoney((uint)player.uid, player.turn_money);
            }
            ChangeFsmByTableData();
        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_GAME_END)
        {
            Model.TableData.status = BJackClassicalGameState.BJ_GAME_SETTLE;

            foreach (var player in notify.detail_data.game_end_data.players_res)
            {
                Model.UpdatePlayerMoney((uint)player.uid, player.money);
            }
            ChangeFsmByTableData();
        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_PLAYER_ENTER)
        {
            Model.TableData = notify.detail_data.player_enter_data.table_data;
            OnPlayerEnter(notify.detail_data.player_enter_data);
        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_PLAYER_LEAVE)
        {
            // The leaving player's info is read before TableData is replaced, so it comes from the
            // table as it was before the leave; OnPlayerLeave passes it to the view.
            BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo((uint)notify.detail_data.player_exit_data.uid);
            Model.TableData = notify.detail_data.player_exit_data.table_data;
            OnPlayerLeave(playerInfo, notify.detail_data.player_exit_data);


        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_PLAYER_TALK)
        {
            OnPlayerTalk(notify.detail_data.player_chat_data);
        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_USER_ATTR_CHANGE)
        {
            Model.UpdatePlayerMoney((uint)notify.detail_data.user_attr_change_data.uid, notify.detail_data.user_attr_change_data.money);
            OnPlayerAttrChange(notify.detail_data.user_attr_change_data);
        }
        else if (notify.notify_type == BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_MSG_ON_TABLE)
        {
            OnMsgOnTable(notify.detail_data.table_msg_data);
        }

        // Clearing here means that enter handlers run later by other paths, such as a room fetch,
        // see null and skip notify-specific work.
        _lastNotify = null;
    }

    /// <summary>
    /// Maps server status to Fsm state one to one, and maps a null TableData to NONE. A status that
    /// matches no branch leaves the current state unchanged.
    /// </summary>
    private void ChangeFsmByTableData()
    {
        if (Model.TableData == null)
        {
            _Fsm.SetCurrentState(BJackClassicalState.NONE);
        }

        else if (Model.TableData.status == BJackClassicalGameState.BJ_GAME_WAIT)
        {
            _Fsm.SetCurrentState(BJackClassicalState.WAITTING_PLAYER);
        }
        else if (Model.TableData.status == BJackClassicalGameState.BJ_GAME_COUNTDOWN)
        {
            _Fsm.SetCurrentState(BJackClassicalState.WAITTING_START);
        }
        else if (Model.TableData.status == BJackClassicalGameState.BJ_GAME_XIAZHU)
        {
            _Fsm.SetCurrentState(BJackClassicalState.PLAYER_BETTING);
        }
        else if (Model.TableData.status == BJackClassicalGameState.BJ_GAME_CARD_DEAL)
        {
            _Fsm.SetCurrentState(BJackClassicalState.FIRST_ROUND_SEND_CARD);
        }
        else if (Model.TableData.status == BJackClassicalGameState.BJ_GAME_USER_OPR)
        {
            _Fsm.SetCurrentState(BJackClassicalState.PLAYER_OPERATING);
        }
        else if (Model.TableData.status == BJackClassicalGameState.BJ_GAME_BANKER_OPR)
        {
            _Fsm.SetCurrentState(BJackClassicalState.BANKER_OPERATING);
        }
        else if (Model.TableData.status == BJackClassicalGameState.BJ_GAME_SETTLE)
        {
            _Fsm.SetCurrentState(BJackClassicalState.FINAL_SETTLING);
        }
    }

    /// <summary>
    /// Only sends the request; the stored bet and chips change when the server's PLAYER_XIAZHU
    /// notify reaches OnPlayerBet.
    /// </summary>
    private void OnBetBtnClick(int money)
    {
        Log.D(ELogTag.BlackJackClassical, "OnBetBtnClick money:{0}", money);
        NetHelper.RequestBet(money);
    }
    private void OnAddBtnClick()
    {
        Log.D(ELogTag.BlackJackClassical, "+13 OnAddBtnClick");
        // The add and minus buttons send 1 and 2 respectively; the outcome appears only when the
        // server answers with an operation notify.
        NetHelper.RequestThirteen(1);
    }
    private void OnMinusBtnClick()
    {
        Log.D(ELogTag.BlackJackClassical, "-13 OnMinusBtnClick");
        NetHelper.RequestThirteen(2);
        
    }
    /// <summary>
    /// Like the need-card and dont-card handlers, this sends only while the own player has the
    /// in-operation status, and it passes cur_opr_split, the hand index last set by
    /// OnPlayerOperate. The sound plays only when a request was sent.
    /// </summary>
    private void OnBetBtn2Click()
    {
        Log.D(ELogTag.BlackJackClassical, "OnBetBtn2Click");
        BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (playerInfo == null || playerInfo.status != BJackClassicalPlayerState.BJ_PLAYER_IN_GAME_IN_OPERATION)
        {
            return;
        }
        NetHelper.RequestUserOperate(2, playerInfo.cur_opr_split);
        pocket.orange.com.GameSound.Instance.Play("BJackClassicalBetAdd");
    }
    private void OnInsuranceBtnClick()
    {
        Log.D(ELogTag.BlackJackClassical, "OnInsuranceBtnClick");
        // Insurance and split send 0 as the second argument and do no status check; their buttons'
        // availability is set each frame in OnPlayerOperatingUpdate.
        NetHelper.RequestUserOperate(4, 0);
    }
    private void OnNeedCardBtnClick()
    {
        Log.D(ELogTag.BlackJackClassical, "OnNeedCardBtnClick");
        BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (playerInfo == null || playerInfo.status != BJackClassicalPlayerState.BJ_PLAYER_IN_GAME_IN_OPERATION)
        {
            return;
        }
        NetHelper.RequestUserOperate(1, playerInfo.cur_opr_split);
    }
    private void OnDontCardBtnClick()
    {
        Log.D(ELogTag.BlackJackClassical, "OnDontCardBtnClick");
        BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (playerInfo == null || playerInfo.status != BJackClassicalPlayerState.BJ_PLAYER_IN_GAME_IN_OPERATION)
        {
            return;
        }
        NetHelper.RequestUserOperate(0, playerInfo.cur_opr_split);
    }
    private void OnSplitCardBtnClick()
    {
        Log.D(ELogTag.BlackJackClassical, "OnSplitCardBtnClick");
        NetHelper.RequestUserOperate(3, 0);
    }

    /// <summary>
    /// While the own uid is in a game, leaving needs confirmation and the cancel callback does
    /// nothing; otherwise the leave request is sent at once.
    /// </summary>
    private void OnMenuExit()
    {
        if (Model.IsInGame(GameInfo.Instance().Uin))
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00531_Exit"),
                () =>
                {
                    NetHelper.RequestLeaveRoom();
                },
                () =>
                {

                });
        }
        else
        {
            NetHelper.RequestLeaveRoom();
        }
    }

    /// <summary>
    /// Also used as the confirm callback of the reason-1 leave dialog, when Model.IsOutRoom is
    /// already true; that path re-enters a room at the current level and mode if gold suffices, and
    /// otherwise IsGoldEnough opens fast buy. In a game only a refusal dialog shows; otherwise a
    /// confirmation precedes RequestSwitchTable. isChangeTable is set on every path.
    /// </summary>
    private void OnSwitchTable()
    {
		Log.D(ELogTag.BlackJackClassical, "换桌");
        isChangeTable = true;
        if (Model.IsOutRoom)
        {
            if (IsGoldEnough())
            {
                GameSvrLogic.Instance().ReqTOUserEnterRoom(GameInfo.Instance().CurBlackJackRoomLevel, GameInfo.Instance().CurBlackJackMode);
            }
        }
        else if (Model.IsInGame(GameInfo.Instance().Uin))
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00084_NoChangeTable"));
        }
        else
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00086_ChangeTable"),
                () =>
                {
					NetHelper.RequestSwitchTable();
                },
                () =>
                {

                });
        }
    }

    private void OnOpenRule()
    {
        _viewMediator.RuleView.OpenPanel();
    }

    /// <summary>
    /// Same pattern as OnMenuExit: confirmation only while in a game, otherwise the stand request
    /// is sent at once.
    /// </summary>
    private void OnStandUp()
    {
		Log.D(ELogTag.BlackJackClassical, "站起");
		if (Model.IsInGame(GameInfo.Instance().Uin))
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00533_Stand"),
                () =>
				{
					NetHelper.RequestStand();
                },
                () =>
                {

                });
        }
        else
        {
            NetHelper.RequestStand();
        }
    }

    /// <summary>
    /// The seat request is sent only when coins reach min_ante; otherwise IsGoldEnough has already
    /// opened the fast-buy flow and nothing is sent.
    /// </summary>
    private void OnSitddown(int seatNum)
    {
        if (IsGoldEnough())
        {
            NetHelper.RequestSitDown(seatNum);
        }
    }

    private void OnHeGuanRewardBtnClick()
    {
        // Returns when the own player is not at the table; the reward view receives the game
        // config and the own player info.
        BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (playerInfo == null)
        {
            return;
        }
        _viewMediator.MainView.BankerView.OnHeGuanRewardClickBlackJack(Model.GameConfig, Model.GetPlayerInfo(GameInfo.Instance().Uin));
    }

    #region 钱不够
    /// <summary>
    /// Compares pocket coins with GameConfig.min_ante. With min_ante 1000 and 800 coins it
    /// dispatches fast buy for 1000 and returns false; with 1000 coins it returns true. Every
    /// failing call dispatches a new fast-buy request.
    /// </summary>
    private bool IsGoldEnough()
    {
        if (PlayerModel.PlayerPocketInfo.llCoin64 < Model.GameConfig.min_ante)
        {
            FastBuySignal.Dispatch((int)Model.GameConfig.min_ante, OnBuyGoldCallBack);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Declining the purchase leaves the room. Accepting checks gold again and re-enters a room
    /// only when out of one; if gold is still short, IsGoldEnough dispatches another purchase, so
    /// the flow repeats until gold suffices or the player declines.
    /// </summary>
    private void OnBuyGoldCallBack(bool bConfirm)
    {
        if (!bConfirm)
        {
            NetHelper.RequestLeaveRoom();
            return;
        }

        if (IsGoldEnough() && Model.IsOutRoom)
        {
            GameSvrLogic.Instance().ReqTOUserEnterRoom(GameInfo.Instance().CurBlackJackRoomLevel, GameInfo.Instance().CurBlackJackMode);
        }
    }


    /// <summary>
    /// 判断否破产，不满足破产条件则继续买筹码
    /// </summary>
    private void JudgeIsBroken()
    {
        BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (playerInfo == null)
        {
            return;
        }
        // GameConfig.BankruptcyMoney is read from the GameConfig type, not from Model.GameConfig.
        // Below it the relief dialog opens; otherwise IsGoldEnough is called only for its side
        // effect of opening fast buy when coins are below min_ante.
        if (playerInfo.money < GameConfig.BankruptcyMoney)
        {
            _viewMediator.OpenGoldBroken(OnGetReliefCallBack);
        }
        else if (IsGoldEnough())
        {

        }
    }
    /// <summary>
    /// The argument is ignored; after relief, a room is re-entered only if gold now suffices and
    /// the player is out of the room.
    /// </summary>
    private void OnGetReliefCallBack(bool obj)
    {
        BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (playerInfo == null)
        {
            return;
        }
        if (IsGoldEnough() && Model.IsOutRoom)
        {
            GameSvrLogic.Instance().ReqTOUserEnterRoom(GameInfo.Instance().CurBlackJackRoomLevel, GameInfo.Instance().CurBlackJackMode);
        }
    }
    #endregion

    #region 新手相关
    public void GetIsFirstEnterGame()
    {
        // Any nonzero stored value opens the first-time rule panel, and the stored 0 keeps it from
        // opening again.
        if (GameSetting.LoadIntData("isFirstEnterBJackClassicalGame")!=0)
        {
            _viewMediator.RuleView.OpenPanelFirst();
            GameSetting.SaveIntData("isFirstEnterBJackClassicalGame", 0);
        }

    }
    #endregion

    /// <summary>
    /// Runs after TableData has been replaced by the enter notify. The own entry resets the whole
    /// view; another player's entry adds only that player, with info read from the new table.
    /// </summary>
    private void OnPlayerEnter(BJackClassicalPlayerEnter enterData)
    {
        if (enterData.uid == GameInfo.Instance().Uin)
        {
            _viewMediator.ResetAllView();
        }
        else
        {
            _viewMediator.PlayerEnter(Model.GetPlayerInfo((uint)enterData.uid));
        }
    }
    /// <summary>
    /// For the own uid the player is stood up and marked out of the room first, then the reason
    /// decides: reasons 2, 6 and 7 set IsOutRoom back to false so the view is reset and play
    /// continues, reasons 5 and 8 leave at once, and others show a dialog whose button leads to
    /// OnLeaveRoom. The seat is always cleared from the view, and an empty new player list resets
    /// the Model to the waiting phase.
    /// </summary>
    private void OnPlayerLeave(BJackClassicalPlayerInfo info, BJackClassicalPlayerExit leaveData)
    {
        if (leaveData.uid == GameInfo.Instance().Uin)
        {
            GameSvrLogic.Instance().PlayerStand();
            Model.IsOutRoom = true;

            if (leaveData.reason == 0)
            {

            }
            else if (leaveData.reason >= 50 && leaveData.reason <= 65)
            {
                // Reasons 50 through 65 build a text key from the number, e.g. reason 52 gives
                // "00152_LeaveData", and the looked-up text is passed through ShowText once more
                // before display.
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText(LauguageMgr.GetInstance().ShowText(string.Format("001{0}_LeaveData", leaveData.reason))),
                   OnLeaveRoom, null, DialogMessage.CloseBtnCB.None);
            }
            else if (leaveData.reason == 1)
            {
                // The dialog's two callbacks switch table or leave the room.
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00087_ChangeTable"), OnSwitchTable, OnLeaveRoom);
            }
            else if (leaveData.reason == 2)
            {
                Model.IsOutRoom = false;
            }
            else if (leaveData.reason == 3)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00088_EndError"), OnLeaveRoom);
            }
            else if (leaveData.reason == 4)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00165_LeaveData"), OnLeaveRoom);
            }
            else if (leaveData.reason == 5)
            {
                OnLeaveRoom();
            }
            else if (leaveData.reason == 6)
            {
                Model.IsOutRoom = false;
            }
            else if (leaveData.reason == 7)
            {
                Model.IsOutRoom = false;
            }
            else if (leaveData.reason == 8)
            {
                OnLeaveRoom();
            }
            else if (leaveData.reason == 9 && !isChangeTable)
            {
                // The dialog is shown and OnLeaveRoom runs at once, without waiting for the dialog
                // to close.
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00590_StayTooLong"), null, null, DialogMessage.CloseBtnCB.CallBack1);
                OnLeaveRoom();
            }

            // The view is reset only when a reason kept the player in the room; the envelope is
            // destroyed on every own leave.
            if (!Model.IsOutRoom)
            {
                _viewMediator.ResetAllView();
            }
            _viewMediator.DestroyOwnEnvelop();
        }
        else
        {

        }
        _viewMediator.PlayerLeave(info);

        // An empty player_list means no one is left at the table: the Model is cleared, the status
        // is forced to WAIT and the Fsm moves to WAITTING_PLAYER.
        if (leaveData.table_data != null && leaveData.table_data.player_list.Count == 0)
        {
            Debug.Log("Model.IsOutRoom2");
            Model.Clear();
            Model.TableData.status = BJackClassicalGameState.BJ_GAME_WAIT;
            _viewMediator.ResetAllView();
            ChangeFsmByTableData();
        }
    }
    /// <summary>
    /// The notify's bet_money is an increment added to the stored total: 200 stored plus a 50 bet
    /// gives 250, while the chip animation shows only the 50.
    /// </summary>
    private void OnPlayerBet(BJackClassicalPlayerBet betData)
    {
        BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo((uint)betData.uid);
        if (playerInfo == null)
        {
            return;
        }
        playerInfo.bet_money += betData.bet_money;
        Log.D(ELogTag.BlackJackClassical, "有玩家下注，刷新界面");
        _viewMediator.UpdateChipsAll(playerInfo);
        _viewMediator.CreateChipsFlyToPlayerAllChip(playerInfo, betData.bet_money, false);
        _viewMediator.UpdatePlayerCountDown();
    }
    /// <summary>
    /// cur_opr_split takes opr_param for every type, so the button handlers then send the hand this
    /// notify named. opr_type 1 adds a new card, 2 adds a card and money, 3 replaces the hand with
    /// two split hands, 4 sets insurance money, 5 and 6 set thirteen_type to 1 or 2 with its money,
    /// and 0 changes nothing more.
    /// </summary>
    private void OnPlayerOperate(BJackClassicalPlayerOpr oprData)
    {
        BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo((uint)oprData.uid);
        if (playerInfo == null)
        {
            return;
        }
        playerInfo.cur_opr_split = oprData.opr_param;
        if (oprData.opr_type == 0)
        {

        }
        else if (oprData.opr_type == 1)
        {
            _viewMediator.XiaZhuView.NeedCardBtn.enabled = true;
            // The new card always goes into card_char_array, the combined list, and also into s1
            // or s2 when split. The deal index is that hand's count minus one, the new card's
            // position: a third card in s2 is dealt at index 2.
            playerInfo.card_char_array.Add(oprData.new_card);
            int dealer_index = Model.GetPlayerPosIndx(playerInfo.seat_id);
            if (playerInfo.is_splited)
            {

                // opr_param 1 selects the first split hand; any other value selects the second.
                if (oprData.opr_param == 1)
                {
                    playerInfo.card_char_array_s1.Add(oprData.new_card);
                    _viewMediator.DealPokerToPlayer(playerInfo.card_char_array_s1.Count - 1, playerInfo, 1, 0);
                }
                else
                {
                    playerInfo.card_char_array_s2.Add(oprData.new_card);
                    _viewMediator.DealPokerToPlayer(playerInfo.card_char_array_s2.Count - 1, playerInfo, 2, 0);
                }
            }
            else
            {
                _viewMediator.DealPokerToPlayer(playerInfo.card_char_array.Count - 1, playerInfo, 1, 0);
            }
        }

        if (oprData.opr_type == 2)
        {
            playerInfo.card_char_array.Add(oprData.new_card);
            if (playerInfo.is_splited)
            {

                if (oprData.opr_param == 1)
                {
                    playerInfo.card_char_array_s1.Add(oprData.new_card);
                    playerInfo.bet_money_s1 += oprData.opr_money;
                    _viewMediator.DealPokerToPlayer(playerInfo.card_char_array_s1.Count - 1, playerInfo, 1, 0);
                }
                else
                {
                    playerInfo.card_char_array_s2.Add(oprData.new_card);
                    playerInfo.bet_money_s2 += oprData.opr_money;
                    _viewMediator.DealPokerToPlayer(playerInfo.card_char_array_s2.Count - 1, playerInfo, 2, 0);
                }
            }
            else
            {
                _viewMediator.DealPokerToPlayer(playerInfo.card_char_array.Count - 1, playerInfo, 1, 0);
            }
            // bet_money is the total over both hands, so the added money goes to the hand's own
            // total and to the overall total: with split bets of 100 and 100, adding 100 to the
            // second hand gives s2 200 and bet_money 300.
            playerInfo.bet_money += oprData.opr_money;
            
            Log.D(ELogTag.BlackJackClassical, "oprData.opr_type == 2");
            _viewMediator.UpdateChipsAll(playerInfo);
            _viewMediator.CreateChipsFlyToPlayerAllChip(playerInfo, oprData.opr_money, false);
        }
        else if (oprData.opr_type == 3)
        {
            // Split replaces the hand with the server's two lists, rebuilds the combined list as
            // s1 followed by s2, and sets the totals from the two bets, e.g. 100 and 100 give
            // bet_money 200.
            playerInfo.is_splited = true;
            playerInfo.card_char_array.Clear();
            playerInfo.card_char_array.AddRange(oprData.card_char_array_s1);
            playerInfo.card_char_array.AddRange(oprData.card_char_array_s2);
            playerInfo.card_char_array_s1 = oprData.card_char_array_s1;
            playerInfo.card_char_array_s2 = oprData.card_char_array_s2;
            playerInfo.bet_money = oprData.bet_money_s1 + oprData.bet_money_s2;
            playerInfo.bet_money_s1 = oprData.bet_money_s1;
            playerInfo.bet_money_s2 = oprData.bet_money_s2;
            _viewMediator.SplitCards(playerInfo);
            // After SplitCards, card index 1 of each hand is dealt with a 0.5 s delay, and the
            // chip flight shows only bet_money_s2.
            _viewMediator.DealPokerToPlayer(1, playerInfo, 1, 0.5f);
            _viewMediator.DealPokerToPlayer(1, playerInfo, 2, 0.5f);

            
            Log.D(ELogTag.BlackJackClassical, "拆牌后分牌");
            _viewMediator.UpdateChipsAll(playerInfo);
            _viewMediator.CreateChipsFlyToPlayerAllChip(playerInfo, playerInfo.bet_money_s2, false);
        }

        if (oprData.opr_type == 4)
        {
            // The insurance money is stored before the view shows it, updates the banker's
            // insurance chips and flies chips to insurance.
            playerInfo.insurance_money = oprData.opr_money;
            _viewMediator.ShowInsurance(playerInfo);
            _viewMediator.UpdateBankerInsuranceChip();
            _viewMediator.FlyToInsurance(playerInfo);
        }
        else if (oprData.opr_type == 5)
        {
            playerInfo.thirteen_type = 1;
            playerInfo.thirteen_money = oprData.opr_money;
            _viewMediator.UpdateChips13(playerInfo);
            _viewMediator.CreateChipsFlyToPlayerThirteen(playerInfo);
        }
        else if (oprData.opr_type == 6)
        {
            playerInfo.thirteen_type = 2;
            playerInfo.thirteen_money = oprData.opr_money;
            _viewMediator.UpdateChips13(playerInfo);
            _viewMediator.CreateChipsFlyToPlayerThirteen(playerInfo);
        }
    }
    /// <summary>
    /// A seated sender's chat is anchored to their head view; an unseated sender's name and sex are
    /// fetched asynchronously and the chat is broadcast with seatIndex -1 and no anchor. Both paths
    /// broadcast on "Event_503", copying chat_message up to its length cast to short.
    /// </summary>
    private void OnPlayerTalk(BJackClassicalTalk talkData)
    {
        BJackClassicalPlayerInfo infor = Model.GetPlayerInfo((uint)talkData.src_uid);
        if (infor != null)
        {
            var dealer_pos = Model.GetPlayerPosIndx(infor.seat_id);
            GameObject headObj = _viewMediator.HeadViews[dealer_pos].playerHeadObj;
            // Seat positions 0 and 1 put the bubble 40 units to the right, others 40 to the left:
            // dealer_pos 1 gives (40,0,0), dealer_pos 3 gives (-40,0,0).
            Vector3 hearPos = dealer_pos < 2 ? new Vector3(40, 0, 0) : new Vector3(-40, 0, 0);
            if (headObj != null)
            {
                var chatData = new ChatNotifyData();
                chatData.nTableID = (short)talkData.tid;
                chatData.nRoomID = (short)talkData.room_id;
                chatData.iSrcUin = talkData.src_uid;
                chatData.nType = (short)talkData.chat_type;
                chatData.nTalkID = (short)talkData.chat_id;

                if (talkData.chat_message != null && talkData.chat_message.Length > 0)
                {
                    chatData.nMsgLength = (short)talkData.chat_message.Length;
                    Array.Copy(talkData.chat_message, chatData.szMsg, chatData.nMsgLength);
                }

                chatData.iDstUin = talkData.dst_uid;
                chatData.rootObj = headObj;
                chatData.seatIndex = Model.GetPlayerOldPosIndx(dealer_pos);
                // TransformVector applies the anchor's rotation and scale to the offset before it
                // is added to the anchor's world position.
                chatData.bubblePos = _viewMediator.HeadViews[dealer_pos].ChatBubblePosition.position + _viewMediator.HeadViews[dealer_pos].ChatBubblePosition.TransformVector(hearPos);
                chatData.emotionPos = _viewMediator.HeadViews[dealer_pos].EmotionPosition.position;
                chatData.emotionBase = _viewMediator.HeadViews[dealer_pos].EmotionBaseWidget;

                Messenger<ChatNotifyData>.Broadcast("Event_503", chatData);
            }
        }
        else
        {
            var chatData = new ChatNotifyData();
            chatData.nTableID = (short)talkData.tid;
            chatData.nRoomID = (short)talkData.room_id;
            chatData.iSrcUin = talkData.src_uid;
            chatData.nType = (short)talkData.chat_type;
            chatData.nTalkID = (short)talkData.chat_id;

            if (talkData.chat_message != null && talkData.chat_message.Length > 0)
            {
                chatData.nMsgLength = (short)talkData.chat_message.Length;
                Array.Copy(talkData.chat_message, chatData.szMsg, chatData.nMsgLength);
            }
            // chatData is captured by the callback and finished there, so the broadcast happens
            // only when the player info request calls back.
            GameSvrLogic.Instance().GetOtherPlayerInfo(talkData.src_uid, (sucess, name, sex, money) =>
            {
                chatData.name = name;
                chatData.nSex = (short)sex;
                chatData.iDstUin = talkData.dst_uid;

                chatData.seatIndex = -1;

                Messenger<ChatNotifyData>.Broadcast("Event_503", chatData);
            });
        }

    }
    private void OnPlayerAttrChange(BJackClassicalUserAttrChange changeData)
    {
        _viewMediator.UpdatePlayerMoney();
    }
    /// <summary>
    /// Type 1 plays an expression between two seated players, chosen by the "id" in the JSON
    /// message; type 2 shows the banker's chat for a seated sender; type 4 broadcasts
    /// friend-request events.
    /// </summary>
    private void OnMsgOnTable(BJackClassicalMsgOnTable msgData)
    {
        //小玛丽系列表情
        if (msgData.type == 1)
        {
            BJackClassicalPlayerInfo src_info = Model.GetPlayerInfo((uint)msgData.src_uid);
            BJackClassicalPlayerInfo dst_info = Model.GetPlayerInfo((uint)msgData.dst_uid);
            
            // Both players must be seated, since their head views supply the start and end
            // positions.
            if (src_info == null || dst_info == null)
            {
                return;
            }
            int src_pos = Model.GetPlayerPosIndx(src_info.seat_id);
            int dst_pos = Model.GetPlayerPosIndx(dst_info.seat_id);
            Vector3 src_pos3 = _viewMediator.HeadViews[src_pos].EmotionPosition.position;
            Vector3 dst_pos3 = _viewMediator.HeadViews[dst_pos].EmotionPosition.position;

            // The message is parsed as a JSON object; Json.NET boxes whole numbers as long, which
            // Convert.ToInt32 turns into the config id.
            var dic = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(msgData.message);
            if (dic.ContainsKey("id"))
            {
                Int32 id = Convert.ToInt32(dic["id"]);
                com.orange.ixvelin.bgame.TChatCfg cfg = ConfigManager.GetInstance().GetConfig<com.orange.ixvelin.bgame.TChatCfg>(id);
                if (cfg == null)
                {
                    return;
                }

                // isAngry is true when the config's Key equals BCHAT_KEY_ANGRY.
                bool isAngry = cfg.Key == (int)BCHAT_ENUM.BCHAT_KEY_ANGRY;
                ExpressionManager.Instance.PlayExpression(cfg, (uint)msgData.src_uid, src_pos3, (uint)msgData.dst_uid, dst_pos3, isAngry, true);
            }

        }

        //庄家大表情
        if (msgData.type == 2)
        {
            BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo((uint)msgData.src_uid);
            if (playerInfo != null)
            {
                _viewMediator.MainView.BankerView.OnBJackGameChat1(msgData.src_uid, Model.GameConfig, _viewMediator.HeadViews[Model.GetPlayerPosIndx(playerInfo.seat_id)].playerHeadTex.transform.position);
            }
        }

        //交友
        if (msgData.type == 4)
        {
            Log.D(ELogTag.UnityLog, "房间内加好友通知 message:{0}", msgData.message);
            //请求者
            if (msgData.src_uid != (int)GameInfo.Instance().Uin)
            {
                Messenger<uint, uint>.Broadcast("Event_4040", (uint)msgData.src_uid, (uint)msgData.dst_uid);
            }
            else
            {
                Messenger<uint, uint>.Broadcast("Event_4041", (uint)msgData.src_uid, (uint)msgData.dst_uid);
            }

            //被请求者
            if (msgData.dst_uid == (int)GameInfo.Instance().Uin)
            {
                Messenger<uint, uint>.Broadcast("Event_4041", (uint)msgData.src_uid, (uint)msgData.dst_uid);
            }
        }
    }

    //等待玩家
    private void OnWaittingPlayerEnter()
    {
        Log.D(ELogTag.BlackJackClassical, "等待玩家");
    }
    private void OnWaittingPlayerUpdate()
    {

    }
    private void OnWaittingPlayerExit()
    {

    }

    //等待开始
    private void OnWaittingStartEnter()
    {
        Log.D(ELogTag.BlackJackClassical, "等待开始");
        pocket.orange.com.GameSound.Instance.Play("Countdown", 2, true, pocket.orange.com.SoundType.Type_Sound, true, true);
        // Each countdown starts a new round, so round data in the Model is cleared and the view
        // reset.
        Model.Clear();

        _viewMediator.ResetAllView();
    }
    private void OnWaittingStartUpdate()
    {
        // Shows the remaining time only while the table has players: configured countdown minus
        // the time passed since the server's start, e.g. 15 minus 4 shows 11. A negative value
        // stops the display from updating.
        if (Model.TableData.player_list.Count != 0)
        {
            int remainTime = (int)(Model.GameConfig.game_start_count_down_time - BJackClassicalUtil.GetPassTime((ulong)Model.TableData.start_count_down_time));
            if (remainTime >= 0)
            {
                _viewMediator.MainView.ShowCountDown(LauguageMgr.GetInstance().ShowText("00126_GameStart"), remainTime);
            }

        }
    }
    private void OnWaittingStartExit()
    {
        _viewMediator.MainView.HideCountDown();
        pocket.orange.com.GameSound.Instance.StopAllSounds(false);
    }

    //玩家下注
    private void OnPlayerBettingEnter()
    {
        Log.D(ELogTag.BlackJackClassical, "玩家下注");
        _viewMediator.UpdatePlayerCountDown();
        _viewMediator.UpdateXiaZhuView();
        pocket.orange.com.GameSound.Instance.Play("21_Game_BetTime_famale", 1, false, pocket.orange.com.SoundType.Type_Sound, true, true);
        // The bet countdown starts from the full configured bet time on entry and is then reduced
        // locally each frame by ShowCountDownTip.
        countDownTime = Model.GameConfig.bet_count_down_time;
    }
    private void OnPlayerBettingUpdate()
    {
        ShowCountDownTip();
    }
    private void OnPlayerBettingExit()
    {   
        _viewMediator.MainView.HideCountDown();
        _viewMediator.UpdateXiaZhuView();
        _viewMediator.UpdatePlayerCountDown();
        _viewMediator.ShowDefaultChips();
        
    }
    /// <summary>
    /// Seconds left in the betting phase; it is shown truncated, so 9.7 shows 9.
    /// </summary>
    private float countDownTime = 0;
    private void ShowCountDownTip()
    {
        BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        // No countdown tip for a viewer without a seat or in the NONE status, and the time is not
        // reduced for them either.
        if (playerInfo == null || playerInfo.status == BJackClassicalPlayerState.BJ_PLAYER_NONE)
        {
            return;
        }
        if (Model.TableData.player_list.Count != 0)
        {
            countDownTime -= Time.deltaTime;
            if (countDownTime >= 0)
            {
                _viewMediator.MainView.ShowCountDown(LauguageMgr.GetInstance().ShowText("00528_PleaseBet"), (int)countDownTime);
            }

        }
    }

    //第一轮发牌
    private void OnFirstRoundSendCardEnter()
    {
        Log.D(ELogTag.BlackJackClassical, "第一轮发牌");
        pocket.orange.com.GameSound.Instance.Play("21_Begin");
        // The deal animation gets the configured deal time minus the time passed since
        // start_count_down_time.
        _viewMediator.DealPokerFirstRound(Model.GameConfig.deal_card_count_down_time - BJackClassicalUtil.GetPassTime((ulong)Model.TableData.start_count_down_time));
        _viewMediator.UpdatePlayerMoney();
        var playerInfo = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        // The thirteen settlement runs only when the phase was entered from the XIAZHU_END notify;
        // after a room fetch the cards are dealt without it.
        if (_lastNotify == null || _lastNotify.notify_type != BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_XIAZHU_END)
        {
            return;
        }

        BJackClassicalBetEnd betEndInfo = _lastNotify.detail_data.bet_end_data;

        _viewMediator.SettleThirteen(betEndInfo, () =>
        {
            // The callback runs later; this check keeps it from touching chips once the Fsm has
            // moved to another phase.
            if (_Fsm.GetCurrentState() != BJackClassicalState.FIRST_ROUND_SEND_CARD)
            {
                return;
            }
            _viewMediator.UpdateAllPlayerChips13();
        });
    }
    private void OnFirstRoundSendCardUpdate() { }
    private void OnFirstRoundSendCardExit() { }

    //玩家操作
    private void OnPlayerOperatingEnter()
    {
        Log.D(ELogTag.BlackJackClassical, "玩家操作");

        if (_lastNotify == null || _lastNotify.notify_type != BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_PLAYER_NEED_OPR)
        {
            return;
        }

        Log.D(ELogTag.BlackJackClassical, "给庄家发手牌");

        // The banker's first card is dealt only if the banker view holds none yet, so repeated
        // NEED_OPR notifies do not deal it twice.
        if (_viewMediator.MainView.BankerView.pokersList.Count == 0)
        {
            _viewMediator.DealPokerToBanker(0, 0);
        }

      
        BJackClassicalPlayerNeedOpr needOprInfo = _lastNotify.detail_data.player_need_opr_data;
        if (needOprInfo.uid == GameInfo.Instance().Uin)
        {
            _viewMediator.UpdateChips13Info();
        }
        _viewMediator.UpdateXiaZhuView();
        _viewMediator.UpdatePlayerCountDown();
        _viewMediator.UpdatePlayerPokerHighLight();    
        // The banker's insurance area is shown when GetCardNum of the banker's first card is 1.
        _viewMediator.MainView.BankerView.SetInsuranceActive(BJackClassicalUtil.GetCardNum(Model.TableData.banker_card_char_array[0]) == 1);
    }
    /// <summary>
    /// Each frame the own player's buttons are recomputed while in operation. Insurance needs two
    /// cards, no insurance yet and a banker first card of number 1; split needs an unsplit hand of
    /// two cards with the same number; add-bet needs exactly two cards totalling under 21;
    /// need-card needs fewer than BJackClassicalMaxPoker cards totalling under 21. A two-card 20
    /// enables both add-bet and need-card; a 21 disables both.
    /// </summary>
    private void OnPlayerOperatingUpdate()
    {
        _viewMediator.UpdatePlayerPokerHighLight();
        BJackClassicalPlayerInfo playerInfo = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (playerInfo == null || playerInfo.status != BJackClassicalPlayerState.BJ_PLAYER_IN_GAME_IN_OPERATION)
        {
            return;
        }
        _viewMediator.XiaZhuView.SetInsuranceBtnState((playerInfo.card_char_array.Count == 2 && playerInfo.insurance_money == 0 && BJackClassicalUtil.GetCardNum(Model.TableData.banker_card_char_array[0]) == 1));
        _viewMediator.XiaZhuView.SetSplitCardBtnVisable(!playerInfo.is_splited && playerInfo.card_char_array.Count == 2 && BJackClassicalUtil.IsSameCardNum(playerInfo.card_char_array[0], playerInfo.card_char_array[1]));
        if (playerInfo.is_splited)
        {
            // cur_opr_split 1 uses the first split hand; any other value uses the second.
            if (playerInfo.cur_opr_split == 1)
            {
                _viewMediator.XiaZhuView.SetAddBetBtnState((playerInfo.card_char_array_s1.Count == 2 && BJackClassicalUtil.GetTotalPoint(playerInfo.card_char_array_s1) < 21));
                _viewMediator.XiaZhuView.SetNeedCardBtnState((playerInfo.card_char_array_s1.Count < BJackDefine.BJackClassicalMaxPoker && BJackClassicalUtil.GetTotalPoint(playerInfo.card_char_array_s1) < 21));
            }
            else
            {
                _viewMediator.XiaZhuView.SetAddBetBtnState((playerInfo.card_char_array_s2.Count == 2 && BJackClassicalUtil.GetTotalPoint(playerInfo.card_char_array_s2) < 21));
                _viewMediator.XiaZhuView.SetNeedCardBtnState((playerInfo.card_char_array_s2.Count < BJackDefine.BJackClassicalMaxPoker && BJackClassicalUtil.GetTotalPoint(playerInfo.card_char_array_s2) < 21));
            }
        }
        else
        {
            _viewMediator.XiaZhuView.SetAddBetBtnState((playerInfo.card_char_array.Count == 2 && BJackClassicalUtil.GetTotalPoint(playerInfo.card_char_array) < 21));
            _viewMediator.XiaZhuView.SetNeedCardBtnState((playerInfo.card_char_array.Count < BJackDefine.BJackClassicalMaxPoker && BJackClassicalUtil.GetTotalPoint(playerInfo.card_char_array) < 21));
        }

       
    }
    private void OnPlayerOperatingExit()
    {
        _viewMediator.UpdateXiaZhuView();
        _viewMediator.ShowOwnInsuranceChips();
        _viewMediator.UpdatePlayerCountDown();
        _viewMediator.UpdatePlayerPokerHighLight();
    }

    //庄家操作
    private void OnBankerOperatingtEnter()
    {
        Log.D(ELogTag.BlackJackClassical, "庄家操作");
        _viewMediator.UpdatePlayerMoney();
        // Money is refreshed on every entry, but the remaining banker cards and the insurance
        // settlement come only from the BANKER_CARD notify.
        if (_lastNotify == null || _lastNotify.notify_type != BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_BANKER_CARD)
        {
            return;
        }
       
        BJackClassicalBankerCard bankerInfo = _lastNotify.detail_data.banker_card_data;

        float deal_time = 0.5f;
        // Card 0 was dealt in PLAYER_OPERATING, so dealing starts at index 1 in 0.5 s steps: with
        // 3 cards, card 1 starts at 0.5 s and card 2 at 1.0 s, and the win highlight follows at 3
        // × 0.5 = 1.5 s.
        for (int i = 1; i < bankerInfo.card_char_array.Count; i++)
        {
            Log.D(ELogTag.BlackJackClassical, "给庄家剩余牌");
            _viewMediator.DealPokerToBanker(i * deal_time + 0.0f, i);
        }

        _viewMediator.SetWinPokerHighLight(bankerInfo.card_char_array.Count * deal_time);
        
        _viewMediator.SettleInsurance(bankerInfo, () =>
        {
            // Skips the insurance reset if the Fsm has already left the banker phase when the
            // settlement animation ends.
            if (_Fsm.GetCurrentState() != BJackClassicalState.BANKER_OPERATING)
            {
                return;
            }
            _viewMediator.MainView.BankerView.UpdateInsuranceCount(0);
        });
    }
    private void OnBankerOperatingtUpdate()
    {

    }
    private void OnBankerOperatingtExit()
    {

    }

    //结算
    private void OnFinalSettlingEnter()
    {
        Log.D(ELogTag.BlackJackClassical, "结算");
        // Cards are compared on every entry, including after a fetch; the money refresh and game
        // settlement need the GAME_END notify.
        _viewMediator.ComparePoker();
        if (_lastNotify == null || _lastNotify.notify_type != BJackClassicalGameNotifyType.BJ_GAME_NOTIFY_GAME_END)
        {
            return;
        }
        
        _viewMediator.UpdatePlayerMoney();
        BJackClassicalGameEnd endInfo = _lastNotify.detail_data.game_end_data;
        _viewMediator.SettleGame(endInfo, () =>
        {
            if (_Fsm.GetCurrentState() != BJackClassicalState.FINAL_SETTLING)
            {
                return;
            }
            _viewMediator.CloseAllPlayerChipsInfo();
            // Once the settlement animation ends, chips are closed and the own player is checked
            // for bankruptcy or a lack of gold.
            JudgeIsBroken();
        });
    }
    private void OnFinalSettlingUpdate()
    {

    }
    private void OnFinalSettlingExit()
    {

    }
}
