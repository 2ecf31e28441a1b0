/*
 * Runs the client side of a blackjack table mode. The constructor registers itself with a
 * dependency-injection context, creates the table UI and its mediator, and subscribes to network
 * and view signals. Each frame, Update takes at most one server notification from the net helper
 * and merges it into the model's table data. It then advances a five-state machine whose current
 * state is derived from TableData.status by ChangeFsmByTableData. The state enter, update and exit
 * handlers drive the countdown animations, bet buttons, card dealing and settlement on the view.
 * Destroy tears down the net helper, the UI object and the context bindings.
 */
using com.facebook.FacebookUnity;
using com.orange.ixvelin.bgame;
using Newtonsoft.Json;
using pocket.orange.com;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BJackCrazyLogicController
{
    /// <summary>
    /// The current state is set only through ChangeFsmByTableData; OnBetClick reads it so bets are
    /// sent only during the user-operation state.
    /// </summary>
    private Fsm<BJackCrazyState> _Fsm;


    private Pocket3DContext _context;
    private BJackCrazyMediator _viewMediator;

    /// <summary>
    /// Holds the notification currently being dispatched; ProcessServerNotify resets it to null at
    /// the end, so it is non-null only while a handler runs.
    /// </summary>
    private BJackCrazyNotifyGameNotify _lastNotify;

    /// <summary>
    /// Stored in a field so Destroy removes the same delegate that was added to the static signal.
    /// </summary>
    private Action<BJackCrazyRespParaPlayerInfo> GetAllInfoCallback;

    /// <summary>
    /// Order matters here. The view-to-mediator mapping is registered before the UI is created,
    /// because the mediator component is fetched from the new object. Injection runs before
    /// anything touches NetHelper or Model.
    /// </summary>
    public BJackCrazyLogicController(Pocket3DContext context)
    {
        Log.D(ELogTag.BlackJackCrazy, "初始化疯狂模式控制器");
        this._context = context;
        // Binding this instance as a value makes the controller injectable elsewhere in the
        // context; Destroy unbinds it.
        _context.injectionBinder.Bind<BJackCrazyLogicController>().To<BJackCrazyLogicController>().ToValue(this);


        _context.mediationBinder.Bind<BJackCrazyView>().To<BJackCrazyMediator>();
        this._viewMediator = Pocket3DContext.CreateModuleUI<BJackCrazyView>().GetComponent <BJackCrazyMediator>();


        // Fills the [Inject] properties (NetHelper, Model, PlayerModel, FastBuySignal). NetHelper
        // is dereferenced on the next line, so nothing that uses these properties can move above
        // this call.
        _context.injectionBinder.injector.Inject(this);

        NetHelper.ControllerInit();

        // These signals are static, so their listeners stay attached beyond this instance until
        // removed; Destroy removes these three and the player-list callback.
        BJackCrazyNetHelper.SignalFetchDataFinish.AddListener(OnFetchRoomFinish);
        BJackCrazyNetHelper.SignalLeaveRoom.AddListener(OnLeaveRoom);
        BJackCrazyNetHelper.SignalPlayerOprFinish.AddListener(OnPlayerOprFinish);

        GetAllInfoCallback = _viewMediator.AllPlayerView.UpdateGrid;
        BJackCrazyNetHelper.SignalGetAllPlayerInfoFinish.AddListener(GetAllInfoCallback);

        _viewMediator.MainView.SignalMenuExit.AddListener(OnMenuExit);
        _viewMediator.MainView.SignalMenuChangeTable.AddListener(OnSwitchTable);
        _viewMediator.MainView.SignalRuleOpen.AddListener(OnOpenRule);
        _viewMediator.MainView.SignalBetButtonClick.AddListener(OnBetClick);
        // The view's player-list request goes straight to the net helper. The reply comes back
        // through SignalGetAllPlayerInfoFinish into AllPlayerView.UpdateGrid.
        _viewMediator.AllPlayerView.GetAllPlayerInfoSignal.AddListener(NetHelper.RequestGetPlayerList);
        _viewMediator.MainView.BankerView.HeGuanRewardBtnClick_signal.AddListener(OnHeGuanRewardBtnClick);


        _Fsm = new Fsm<BJackCrazyState>();

        _Fsm.InsertState(BJackCrazyState.NONE, () =>
        {

        }, () =>
        {

        }, () =>
        {
        });

        _Fsm.InsertState(BJackCrazyState.NONE, OnWaittingPlayerEnter, OnWaittingPlayerUpdate, OnWaittingPlayerExit);
        // ChangeFsmByTableData maps the server's BJackCrazyGameState onto these keys, with
        // BJ_GAME_WAIT and a missing table both landing in NONE.
        _Fsm.InsertState(BJackCrazyState.BJ_GAME_COUNTDOWN, OnWaittingStartEnter, OnWaittingStartUpdate, OnWaittingStartExit);
        _Fsm.InsertState(BJackCrazyState.BJ_GAME_CARD_DEAL, OnFirstRoundSendCardEnter, OnFirstRoundSendCardUpdate, OnFirstRoundSendCardExit);
        _Fsm.InsertState(BJackCrazyState.BJ_GAME_USER_OPR, OnPlayerBettingEnter, OnPlayerBettingUpdate, OnPlayerBettingExit);
        _Fsm.InsertState(BJackCrazyState.BJ_GAME_SETTLE, OnFinalSettlingEnter, OnFinalSettlingUpdate, OnFinalSettlingExit);


        // The view is cleared and the local player's info shown before the first state is chosen,
        // so the initial enter handler draws on a clean view.
        _viewMediator.ResetAllView();

        _viewMediator.MainView.PlayerOwnInfoInit(Model.GetPlayerInfo(GameInfo.Instance().Uin));
        // Picks the starting state from the table data the model already holds. For example,
        // status BJ_GAME_USER_OPR opens directly in the betting state with only the remaining
        // countdown.
        ChangeFsmByTableData();
        Log.D(ELogTag.BlackJackCrazy, "结束初始化疯狂模式控制器");
    }

    /// <summary>
    /// Seconds left in the betting phase. OnPlayerBettingEnter sets it from the server start time,
    /// and OnPlayerBettingUpdate lowers it by Time.deltaTime each frame.
    /// </summary>
    float countDownTime = 0;

    [Inject(4372)]
    public BJackCrazyNetHelper NetHelper { get; set; }

    [Inject]
    public BJackCrazyModel Model { get; set; }

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    [Inject]
    public FastBuyGoldSignal FastBuySignal { get; set; }



    /// <summary>
    /// Does nothing once the player is out of the room. While the network is not ready it also
    /// skips the state machine. Only one notification is consumed per call, so a burst is spread
    /// over several frames. The state machine updates after the notification, so a state change it
    /// causes takes effect in the same call.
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
            ProcessServerNotify(NetHelper.PickOneEvent());
        }

        if (_Fsm != null)
        {
            _Fsm.Update();
        }
    }

    /// <summary>
    /// Reverses the constructor's setup. NetHelper is still used to remove the player-list listener
    /// before it is nulled, so that order must stay.
    /// </summary>
    public void Destroy()
    {
        Log.D(ELogTag.BlackJackCrazy, "销毁疯狂模式控制器");

        BJackCrazyNetHelper.SignalFetchDataFinish.RemoveListener(OnFetchRoomFinish);
        BJackCrazyNetHelper.SignalLeaveRoom.RemoveListener(OnLeaveRoom);
        BJackCrazyNetHelper.SignalPlayerOprFinish.RemoveListener(OnPlayerOprFinish);

        BJackCrazyNetHelper.SignalGetAllPlayerInfoFinish.RemoveListener(GetAllInfoCallback);

        if (_viewMediator != null)
        {
            if (_viewMediator.MainView != null)
            {
                _viewMediator.MainView.SignalMenuExit.RemoveListener(OnMenuExit);
            }
            if (_viewMediator.AllPlayerView != null)
            {
                _viewMediator.AllPlayerView.GetAllPlayerInfoSignal.RemoveListener(NetHelper.RequestGetPlayerList);
            }
        }

        // ControllerDestroy pairs with ControllerInit in the constructor. Clearing NetHelper makes
        // Update's null check skip notification polling.
        NetHelper.ControllerDestroy();
        NetHelper = null;

        if (_viewMediator != null)
        {
            // DestroyImmediate removes the UI object at once rather than at the end of the frame.
            GameObject.DestroyImmediate(_viewMediator.gameObject);
        }
        _context.mediationBinder.Unbind<BJackCrazyView>();
        _viewMediator = null;

        _context.injectionBinder.Unbind<BJackCrazyLogicController>();


        _Fsm = null;

        Log.D(ELogTag.BlackJackCrazy, "结束销毁疯狂模式控制器");
    }

    /// <summary>
    /// On resume while still seated, the whole room state is fetched again; the reply reaches
    /// OnFetchRoomFinish, which rebuilds the view. On pause, or on resume after leaving the room,
    /// the player is stood up instead.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        Log.D(ELogTag.BlackJackCrazy, "OnApplicationPause..." + pause);
        if (!pause && !Model.IsOutRoom)
        {
            NetHelper.RequestFetchRoom();
        }
        else
        {
            GameSvrLogic.Instance().PlayerStand();
        }
    }

    /// <summary>
    /// The IsLeaving flag makes repeated triggers (the static leave signal and the several leave
    /// dialogs in OnPlayerLeave) cause only one scene switch. The flag is set only inside the
    /// blackjack scene, so calls made elsewhere stand the player up and play the sound every time.
    /// </summary>
    private void OnLeaveRoom()
    {
        if (Model.IsLeaving)
        {
            return;
        }

        GameSvrLogic.Instance().PlayerStand();

        GameSound.Instance.StopAllSounds(false);
        GameSound.Instance.Play("21_LeavRoom");

        if (Application.loadedLevelName == "BlackJackCrazyScene")
        {
            SceneManager.GetInstance().LoadLevel("HomeScene");
            Model.IsLeaving = true;
        }
    }

    /// <summary>
    /// A fetched snapshot replaces the local state, so the view is cleared and the state is derived
    /// again from the fresh table data.
    /// </summary>
    private void OnFetchRoomFinish()
    {
        _viewMediator.ResetAllView();
        ChangeFsmByTableData();
    }

    private void OnPlayerOprFinish(BJackCrazyRespParaUserOpr oprData)
    {

    }

    /// <summary>
    /// Dispatches one server push by notify_type. The phase types (countdown, game start,
    /// need-operation and game end) update TableData and then call ChangeFsmByTableData, so the
    /// matching enter handler runs. The other types update players, money, chat or table messages
    /// without changing state. A null notify is ignored.
    /// </summary>
    private void ProcessServerNotify(BJackCrazyNotifyGameNotify notify)
    {
        if (notify == null)
        {
            return;
        }
        Log.W(ELogTag.BlackJackCrazy, "推送消息：" + notify.notify_type + " " + JsonConvert.SerializeObject(notify));

        _lastNotify = notify;

        if (notify.notify_type == BJackCrazyGameNotifyType.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN)
        {
            Model.TableData.status = BJackCrazyGameState.BJ_GAME_COUNTDOWN;
            // The countdown enter handler reads start_count_down_time, so it must be stored before
            // the state change.
            Model.TableData.start_count_down_time = notify.detail_data.game_start_count_down_data.start_count_down_time;
            ChangeFsmByTableData();
        }
        else if (notify.notify_type == BJackCrazyGameNotifyType.BJ_GAME_NOTIFY_GAME_START)
        {
            Model.TableData.status = BJackCrazyGameState.BJ_GAME_CARD_DEAL;
            // The server's game-start table replaces the local one wholesale, including its
            // status, player list and cards.
            Model.TableData = notify.detail_data.game_start_data.table_data;
            ChangeFsmByTableData();
        }
        else if (notify.notify_type == BJackCrazyGameNotifyType.BJ_GAME_NOTIFY_PLAYER_NEED_OPR)
        {
            // OnPlayerBettingEnter computes the remaining betting time from this start time, so it
            // is stored before the state change.
            Model.TableData.start_count_down_time = notify.detail_data.player_need_opr_data.start_count_down_time;
            Model.TableData.status = BJackCrazyGameState.BJ_GAME_USER_OPR;
            ChangeFsmByTableData();
        }
        else if (notify.notify_type == BJackCrazyGameNotifyType.BJ_GAME_NOTIFY_PLAYER_OPR)
        {
            OnPlayerOperate(notify.detail_data.player_opr_data);
        }
        else if (notify.notify_type == BJackCrazyGameNotifyType.BJ_GAME_NOTIFY_GAME_END)
        {
            Model.TableData.status = BJackCrazyGameState.BJ_GAME_SETTLE;
            // Kept for OnFinalSettlingEnter, which applies it; OnFinalSettlingExit clears it.
            Model.NotifyGameEndData = notify.detail_data.game_end_data;
            ChangeFsmByTableData();
        }
        else if (notify.notify_type == BJackCrazyGameNotifyType.BJ_GAME_NOTIFY_PLAYER_ENTER)
        {
            // TableData is replaced first so that GetPlayerInfo can find the entering player in
            // the new table.
            Model.TableData = notify.detail_data.player_enter_data.table_data;
            OnPlayerEnter(Model.GetPlayerInfo((uint)notify.detail_data.player_enter_data.uid));
        }
        else if (notify.notify_type == BJackCrazyGameNotifyType.BJ_GAME_NOTIFY_PLAYER_LEAVE)
        {
            // The leaver is looked up before TableData is replaced, since the new table may no
            // longer list them and the view still needs their info to clear the seat.
            BJackCrazyPlayerInfo tmp = Model.GetPlayerInfo((uint)notify.detail_data.player_exit_data.uid);
            Model.TableData = notify.detail_data.player_exit_data.table_data;
            OnPlayerLeave(tmp, notify.detail_data.player_exit_data);
        }
        else if (notify.notify_type == BJackCrazyGameNotifyType.BJ_GAME_NOTIFY_PLAYER_TALK)
        {
            OnPlayerTalk(notify.detail_data.player_chat_data);
        }
        else if (notify.notify_type == BJackCrazyGameNotifyType.BJ_GAME_NOTIFY_USER_ATTR_CHANGE)
        {
            // The model's money is set first; OnPlayerAttrChange then refreshes the money labels
            // from it.
            Model.UpdatePlayerMoney((uint)notify.detail_data.user_attr_change_data.uid, notify.detail_data.user_attr_change_data.money);
            OnPlayerAttrChange();
        }
        else if (notify.notify_type == BJackCrazyGameNotifyType.BJ_GAME_NOTIFY_MSG_ON_TABLE)
        {
            OnMsgOnTable(notify.detail_data.table_msg_data);
        }
        _lastNotify = null;
    }


    /// <summary>
    /// Maps the server status onto the state machine one to one, with a null table and BJ_GAME_WAIT
    /// both giving NONE. Any other status leaves the current state unchanged.
    /// </summary>
    private void ChangeFsmByTableData()
    {
        if (Model.TableData == null)
        {
            _Fsm.SetCurrentState(BJackCrazyState.NONE);
            return;
        }
        if (Model.TableData.status == BJackCrazyGameState.BJ_GAME_WAIT)
        {
            _Fsm.SetCurrentState(BJackCrazyState.NONE);
            return;
        }
        else if (Model.TableData.status == BJackCrazyGameState.BJ_GAME_COUNTDOWN)
        {
            _Fsm.SetCurrentState(BJackCrazyState.BJ_GAME_COUNTDOWN);
            return;
        }
        else if (Model.TableData.status == BJackCrazyGameState.BJ_GAME_CARD_DEAL)
        {
            _Fsm.SetCurrentState(BJackCrazyState.BJ_GAME_CARD_DEAL);
            return;
        }
        else if (Model.TableData.status == BJackCrazyGameState.BJ_GAME_USER_OPR)
        {
            _Fsm.SetCurrentState(BJackCrazyState.BJ_GAME_USER_OPR);
            return;
        }
        else if (Model.TableData.status == BJackCrazyGameState.BJ_GAME_SETTLE)
        {
            _Fsm.SetCurrentState(BJackCrazyState.BJ_GAME_SETTLE);
            return;
        }
    }

    /// <summary>
    /// Handles table messages by type, and other types are ignored. Type 1 plays a configured
    /// expression from the sender's head to the target's. Type 2 shows banker chat near the
    /// sender's head. Type 4 broadcasts one of two messenger events, chosen by whether the local
    /// player sent it.
    /// </summary>
    private void OnMsgOnTable(BJackCrazyNotifyParaMsgOnTable msgData)
    {
        if (msgData.type == 1)
        {
            BJackCrazyPlayerInfo src = Model.GetPlayerInfo((uint)msgData.src_uid);
            BJackCrazyPlayerInfo dst = Model.GetPlayerInfo((uint)msgData.dst_uid);

            // Both players must be found in the model to have head positions; otherwise the
            // message is dropped.
            if (src == null || dst == null)
            {
                return;
            }
            int srcIndx = Model.GetPlayerPosIndx(src.seat_id);
            int dstIndx = Model.GetPlayerPosIndx(dst.seat_id);

            // Seat indexes beyond the mediator's HeadViews array have no head widget, so the
            // message is dropped.
            if (srcIndx >= _viewMediator.HeadViews.Length || dstIndx >= _viewMediator.HeadViews.Length)
            {
                return;
            }

            Vector3 srcPos = _viewMediator.HeadViews[srcIndx].EmotionPosition.position;
            Vector3 dstPos = _viewMediator.HeadViews[dstIndx].EmotionPosition.position;

            // The message is a JSON object, and only its "id" field selects the chat configuration
            // entry. Convert.ToInt32 accepts the long that Json.NET produces for integer values.
            Dictionary<string, object> data = JsonConvert.DeserializeObject<Dictionary<string, object>>(msgData.message);

            if (data.ContainsKey("id"))
            {
                int id1 = Convert.ToInt32(data["id"]);

                TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(id1);

                if (chatCfg == null)
                {
                    return;
                }

                // isFlower is true only for the configuration entry whose key is 303. It is passed
                // to PlayExpression along with both uids and both head positions.
                bool isFlower = chatCfg.Key == 303;

                ExpressionManager.Instance.PlayExpression(chatCfg, (uint)msgData.src_uid, srcPos, (uint)msgData.dst_uid, dstPos, isFlower);
            }
        }

        if (msgData.type == 2)
        {
            BJackCrazyPlayerInfo src = Model.GetPlayerInfo((uint)msgData.src_uid);
            // Sender must be known and map to an existing head slot before the banker view is
            // asked to show the chat at that head.
            if (src != null && Model.GetPlayerPosIndx(src.seat_id) < _viewMediator.HeadViews.Length)
            {
                _viewMediator.MainView.BankerView.OnBJackGameChat1(msgData.src_uid, Model.GameConfig, _viewMediator.HeadViews[Model.GetPlayerPosIndx(src.seat_id)].HeadPic.transform.position);
            }
        }

        if (msgData.type == 4)
        {
            // Uids are compared after casting Uin to int. When the local player is both sender and
            // target, Event_4041 is broadcast twice: once as sender and once as target.
            if (msgData.src_uid != (int)GameInfo.Instance().Uin)
            {
                Messenger<uint, uint>.Broadcast("Event_4040", (uint)msgData.src_uid, (uint)msgData.dst_uid);
            }
            else
            {
                Messenger<uint, uint>.Broadcast("Event_4041", (uint)msgData.src_uid, (uint)msgData.dst_uid);
            }

            if (msgData.dst_uid == (int)GameInfo.Instance().Uin)
            {
                Messenger<uint, uint>.Broadcast("Event_4041", (uint)msgData.src_uid, (uint)msgData.dst_uid);
            }
        }
    }

    /// <summary>
    /// The request is sent whenever the state is the betting state. The chip animation plays only
    /// if the player's money exceeds the bet and the new total stays below max_bet. For example,
    /// with myBetCount 900, max_bet 1000 and a bet of 100, the total of 1000 is not below 1000, so
    /// the request is sent without the animation. The type and param values are passed to FlyToDesk
    /// minus one.
    /// </summary>
    private void OnBetClick(int type, int param, long money)
    {
        if (_Fsm.GetCurrentState() == BJackCrazyState.BJ_GAME_USER_OPR)
        {
            NetHelper.RequestUserOperate(type, param, money);
            BJackCrazyPlayerInfo info = Model.GetPlayerInfo(GameInfo.Instance().Uin);
            if (info != null && info.money > money && _viewMediator.MainView.myBetCount + money < Model.GameConfig.max_bet)
            {
                _viewMediator.FlyToDesk(0, type - 1, param - 1, money, true);
            }
        }
    }

    /// <summary>
    /// Confirmation is asked only when the local player is in the game with a bet placed this
    /// round; the cancel callback does nothing.
    /// </summary>
    private void OnMenuExit()
    {
        if (Model.IsInGame(GameInfo.Instance().Uin) && _viewMediator.MainView.myBetCount > 0)
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00531_Exit"), () =>
            {
                NetHelper.RequestLeaveRoom();
            }, () =>
            {

            });
        }
        else
        {
            NetHelper.RequestLeaveRoom();
        }
    }

    /// <summary>
    /// There are three cases. If already out of the room, the player re-enters a room at the
    /// current level and mode when gold suffices; otherwise IsGoldEnough offers fast buy. If in the
    /// game with a bet placed, the switch is refused with a message. Otherwise a confirmation
    /// dialog leads to the switch request. The reason-1 leave dialog also uses this method after
    /// IsOutRoom is set, so that path re-enters a room.
    /// </summary>
    private void OnSwitchTable()
    {
        if (Model.IsOutRoom)
        {
            if (IsGoldEnough())
            {
                GameSvrLogic.Instance().ReqTOUserEnterRoom(GameInfo.Instance().CurBlackJackRoomLevel, GameInfo.Instance().CurBlackJackMode);
            }
        }
        else if (Model.IsInGame(GameInfo.Instance().Uin) && _viewMediator.MainView.myBetCount > 0)
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00084_NoChangeTable"));
        }
        else
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00086_ChangeTable"), () =>
            {
                NetHelper.RequestSwitchTable();
            }, () =>
            {

            });
        }
    }

    /// <summary>
    /// Needs the local player's info before handing it and the game config to the banker view's
    /// reward handler.
    /// </summary>
    private void OnHeGuanRewardBtnClick()
    {
        BJackCrazyPlayerInfo info = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (info == null)
        {
            return;
        }
        _viewMediator.MainView.BankerView.OnHeGuanRewardClickBlackJack(Model.GameConfig, Model.GetPlayerInfo(GameInfo.Instance().Uin));
    }

    private void OnOpenRule()
    {
        _viewMediator.RuleView.OpenPanel();
    }


    private void OnPlayerAttrChange()
    {
        _viewMediator.UpdatePlayerMoney();
    }

    /// <summary>
    /// Compares pocket coins with the game config's minimum ante. When the balance is short, it
    /// dispatches fast buy for min_ante with OnBuyGoldCallBack as the continuation and returns
    /// false at once without waiting. For example, min_ante 500 and a balance of 300 gives a
    /// fast-buy request for 500 and false.
    /// </summary>
    private bool IsGoldEnough()
    {
        Pocket.CPocketPlayerInfo pocketInfo = PlayerModel.PlayerPocketInfo;
        if (pocketInfo.llCoin64 < Model.GameConfig.min_ante)
        {
            FastBuySignal.Dispatch((int)Model.GameConfig.min_ante, OnBuyGoldCallBack);

            return false;
        }
        return true;
    }

    /// <summary>
    /// Declining the purchase leaves the room. Confirming checks the balance again, which can offer
    /// fast buy again if coins are still short. A room is re-entered only when the player is
    /// already out of one.
    /// </summary>
    private void OnBuyGoldCallBack(bool bConfirm)
    {
        if (!bConfirm)
        {
            NetHelper.RequestLeaveRoom();
            return;
        }
        if (IsGoldEnough())
        {
            if (Model.IsOutRoom)
            {
                GameSvrLogic.Instance().ReqTOUserEnterRoom(GameInfo.Instance().CurBlackJackRoomLevel, GameInfo.Instance().CurBlackJackMode);
            }
        }
    }

    /// <summary>
    /// Runs after settlement using the player's table money. Below the bankruptcy threshold it
    /// opens the relief panel. Otherwise IsGoldEnough is called only for its effect of offering
    /// fast buy when pocket coins are under the minimum ante.
    /// </summary>
    private void JudgeIsBroken()
    {
        BJackCrazyPlayerInfo info = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (info == null)
        {
            return;
        }

        if (info.money < GameConfig.BankruptcyMoney)
        {
            _viewMediator.OpenGoldBroken(OnGetReliefCallBack);
        }
        else if (IsGoldEnough())
        {
        }
    }

    /// <summary>
    /// The relief result flag is not read. If gold now suffices and the player is out of the room,
    /// a room is entered again.
    /// </summary>
    private void OnGetReliefCallBack(bool obj)
    {
        BJackCrazyPlayerInfo info = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (info == null)
        {
            return;
        }

        if (IsGoldEnough())
        {
            if (Model.IsOutRoom)
            {
                GameSvrLogic.Instance().ReqTOUserEnterRoom(GameInfo.Instance().CurBlackJackRoomLevel, GameInfo.Instance().CurBlackJackMode);
            }
        }
    }


    #region service event handle
    /// <summary>
    /// When the local player enters, the whole view is reset before the seat is drawn, since they
    /// start fresh at this table; the seat is filled from a new model lookup by uid.
    /// </summary>
    private void OnPlayerEnter(BJackCrazyPlayerInfo enterData)
    {
        if (enterData == null)
        {
            return;
        }

        if (enterData.uid == GameInfo.Instance().Uin)
        {
            _viewMediator.ResetAllView();
        }

        _viewMediator.PlayerEnter(Model.GetPlayerInfo((uint)enterData.uid));
    }

    /// <summary>
    /// For the local player, IsOutRoom is set first, and reasons 2, 6 and 7 then set it back to
    /// false. Reason 0 and any unlisted reason only stand the player up. Reasons 50 to 65 show a
    /// text whose key is built from the reason (52 gives "00152_LeaveData") and then leave. Reason
    /// 1 offers switch or leave, 3 and 4 show a dialog and then leave, and 5 and 8 leave at once.
    /// </summary>
    private void OnPlayerLeave(BJackCrazyPlayerInfo info, BJackCrazyNotifyParaPlayerExit leaveData)
    {
        if (leaveData.uid == GameInfo.Instance().Uin)
        {
            // Standing up comes before any dialog, so the player is off the seat whatever they
            // choose.
            GameSvrLogic.Instance().PlayerStand();
            Model.IsOutRoom = true;

            if (leaveData.reason == 0)
            {

            }
            else if (leaveData.reason >= 50 && leaveData.reason <= 65)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText(LauguageMgr.GetInstance().ShowText(string.Format("001{0}_LeaveData", leaveData.reason))), OnLeaveRoom);
            }
            else if (leaveData.reason == 1)
            {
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
                // The player stays counted in the room while this dialog is open; its confirm
                // callback leaves the room.
                Model.IsOutRoom = false;
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00590_StayTooLong"), OnLeaveRoom, null, DialogMessage.CloseBtnCB.CallBack1);
            }
            else if (leaveData.reason == 7)
            {
                Model.IsOutRoom = false;
            }
            else if (leaveData.reason == 8)
            {
                OnLeaveRoom();
            }
            else if (leaveData.reason == 9)
            {
                // The dialog has no callbacks and OnLeaveRoom runs right away, so the scene switch
                // does not wait for it.
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00590_StayTooLong"), null, null, DialogMessage.CloseBtnCB.CallBack1);
                OnLeaveRoom();
            }

            // The view is reset here only for the reasons that keep the player counted in the room
            // (2, 6 and 7).
            if (!Model.IsOutRoom)
            {
                _viewMediator.ResetAllView();
            }
        }
        else //其他玩家
        {
        }

        // Runs for every leaver, local or not, using the info looked up before the table was
        // replaced.
        _viewMediator.PlayerLeave(info);

        // When the server's table has no players left, the model is cleared, the status forced to
        // BJ_GAME_WAIT and the machine returned to NONE.
        if (leaveData.table_data != null && leaveData.table_data.player_list.Count == 0)
        {
            Model.Clear();
            Model.TableData.status = BJackCrazyGameState.BJ_GAME_WAIT;
            _viewMediator.ResetAllView();
            ChangeFsmByTableData();
        }
    }

    /// <summary>
    /// Animates chips for the whole batch first. Each bet is then subtracted from that player's
    /// model money and added to the bet-count display, flagged when it is the local player's. For
    /// example, two entries of 100 and 50 for one uid lower that player's money by 150; labels
    /// refresh once at the end.
    /// </summary>
    private void OnPlayerOperate(BJackCrazyNotifyParaPlayerOpr operateData)
    {

        _viewMediator.FlyChipsToDesk(operateData);

        foreach (BJackCrazyPlayerOprInfo info in operateData.player_bet_array)
        {
            Model.AddPlayerMoney((uint)info.uid, -info.opr_money);
            _viewMediator.MainView.ShowBetCount(info.opr_type, info.opr_param, info.opr_money, info.uid == (int)GameInfo.Instance().Uin);
        }

        _viewMediator.UpdatePlayerMoney();
    }
    #endregion

    #region FSM state
    /// <summary>
    /// The NONE state only logs on entry; its update and exit handlers are empty.
    /// </summary>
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

    /// <summary>
    /// Syncs the countdown animation to server time. passTime is used as the seconds remaining: the
    /// configured duration less GetPassTime of the start time. For example, duration 10 and a
    /// GetPassTime of 4 give passTime 6 and countDownTotal 9.5. With endFrame 100, pos = 3.5 / 9.5
    /// × 100 ≈ 36.8, and playback starts at frame 36.
    /// </summary>
    private void OnWaittingStartEnter()
    {
        Log.D(ELogTag.BlackJackClassical, "等待开始");

        if (Model.TableData.player_list.Count != 0)
        {
            float countDownTotal = Model.GameConfig.game_start_count_down_time;
             float passTime = Model.GameConfig.game_start_count_down_time - BJackClassicalUtil.GetPassTime((ulong)Model.TableData.start_count_down_time);
            countDownTotal -= 0.5f;

            if (passTime > 0)
            {
                // rate scales the clip to countDownTotal. For example, a 5-second clip at 30 fps
                // gives rate 5 / 9.5 ≈ 0.526 and a target FPS of ceil(15.79) = 16, so one play
                // lasts about countDownTotal.
                double rate = (double)_viewMediator.MainView.CountDownFrame.duration() / countDownTotal;

                float pos = (countDownTotal - passTime) / countDownTotal * _viewMediator.MainView.CountDownFrame.currentSequence.endFrame;

                _viewMediator.MainView.CountDownFrame.gameObject.SetActive(true);

                _viewMediator.MainView.CountDownFrame.settings.targetFPS = (uint)Math.Ceiling(_viewMediator.MainView.CountDownFrame.settings.targetFPS * rate);

                _viewMediator.MainView.CountDownFrame.settings.wrapMode = GAFInternal.Core.GAFWrapMode.Once;

                _viewMediator.MainView.CountDownFrame.gotoAndPlay((uint)pos);
            }

        }
    }

    /// <summary>
    /// Recomputed from server time on every frame instead of counted down locally. It is shown as a
    /// truncated int, and negative values are not shown.
    /// </summary>
    private void OnWaittingStartUpdate()
    {
        if (Model.TableData.player_list.Count != 0)
        {
            float passTime = Model.GameConfig.game_start_count_down_time - BJackClassicalUtil.GetPassTime((ulong)Model.TableData.start_count_down_time);
            if (passTime >= 0)
            {
                _viewMediator.MainView.ShowCountDown(LauguageMgr.GetInstance().ShowText("00126_GameStart"), (int)passTime);
            }
        }
    }

    /// <summary>
    /// Hides the countdown when the machine leaves the start-countdown state.
    /// </summary>
    private void OnWaittingStartExit()
    {
        _viewMediator.MainView.HideCountDown();
    }

    /// <summary>
    /// Replaces the table's cards with an empty set before the deal animation, so it starts from a
    /// clear table.
    /// </summary>
    private void OnFirstRoundSendCardEnter()
    {
        Model.TableData.cards_array = Model.GetEmptyCardInfo();
        _viewMediator.SendPokerAnim();
    }

    private void OnFirstRoundSendCardUpdate()
    {

    }

    private void OnFirstRoundSendCardExit()
    {

    }

    private void OnPlayerBettingEnter()
    {
        GameSound.Instance.Play("21_Game_BetTime_famale", 1f, false, SoundType.Type_Sound, true, true);

        _viewMediator.MainView.SetBetButtons(true);
        Model.TableData.cards_array = Model.GetEmptyCardInfo();
        _viewMediator.UpdateCards();

        // Unlike the start countdown, the remaining betting time is computed once here and then
        // lowered locally by OnPlayerBettingUpdate.
        countDownTime = Model.GameConfig.user_opr_count_down_time - BJackClassicalUtil.GetPassTime((ulong)Model.TableData.start_count_down_time);

        // Same animation sync as OnWaittingStartEnter, using user_opr_count_down_time as the
        // duration.
        if (Model.TableData.player_list.Count != 0)
        {
            float countDownTotal = Model.GameConfig.user_opr_count_down_time;
            float passTime = Model.GameConfig.user_opr_count_down_time - BJackClassicalUtil.GetPassTime((ulong)Model.TableData.start_count_down_time);
            countDownTotal -= 0.5f;

            if (passTime > 0)
            {
                double rate = (double)_viewMediator.MainView.CountDownFrame.duration() / countDownTotal;

                float pos = (countDownTotal - passTime) / countDownTotal * _viewMediator.MainView.CountDownFrame.currentSequence.endFrame;

                _viewMediator.MainView.CountDownFrame.gameObject.SetActive(true);

                _viewMediator.MainView.CountDownFrame.settings.targetFPS = (uint)Math.Ceiling(_viewMediator.MainView.CountDownFrame.settings.targetFPS * rate);

                _viewMediator.MainView.CountDownFrame.settings.wrapMode = GAFInternal.Core.GAFWrapMode.Once;

                _viewMediator.MainView.CountDownFrame.gotoAndPlay((uint)pos);
            }
        }
    }

    /// <summary>
    /// If the local player has no info, countDownTime is not advanced. In the last second the
    /// buttons are disabled while the label can still show 0; for example, 0.8 displays 0 with the
    /// buttons off. Below zero the label stops updating.
    /// </summary>
    private void OnPlayerBettingUpdate()
    {
        BJackCrazyPlayerInfo info = Model.GetPlayerInfo(GameInfo.Instance().Uin);
        if (info == null)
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

            if (countDownTime < 1)
            {
                _viewMediator.MainView.SetBetButtons(false);
            }
        }
    }

    /// <summary>
    /// Buttons are disabled and the countdown hidden on exit, whatever the timer reached.
    /// </summary>
    private void OnPlayerBettingExit()
    {
        _viewMediator.MainView.SetBetButtons(false);
        _viewMediator.MainView.HideCountDown();
    }

    /// <summary>
    /// Needs NotifyGameEndData from the game-end notification; without it, for example when entered
    /// from table data alone, only the countdown is hidden. The model applies the end data before
    /// the view settles. JudgeIsBroken runs last so it sees the updated money.
    /// </summary>
    private void OnFinalSettlingEnter()
    {
        Log.D(ELogTag.BlackJackCrazy, "结算");
        _viewMediator.MainView.HideCountDown();

        if (Model.NotifyGameEndData == null)
        {
            return;
        }

        Model.UpdateGameEndData(Model.NotifyGameEndData);
        _viewMediator.SettleGame(Model.NotifyGameEndData);
        _viewMediator.UpdatePlayerMoney();
        JudgeIsBroken();
    }

    private void OnFinalSettlingUpdate()
    {

    }

    /// <summary>
    /// Shows the pot total and resets the round view. End data is cleared so the next settlement
    /// needs a fresh game-end notification.
    /// </summary>
    private void OnFinalSettlingExit()
    {
        _viewMediator.MainView.AwardPotView.SetCurPotValue(Model.TableData.table_pot_total_money);
        _viewMediator.GameEndReset();
        Model.NotifyGameEndData = null;
    }
    #endregion

    #region Flow Message Event

    /// <summary>
    /// Builds a ChatNotifyData and broadcasts it on Event_503. For a sender found in the model,
    /// head widget positions are used. For an unknown sender, the game server is asked for name and
    /// sex, and the broadcast happens later from that callback with seatIndex -1.
    /// </summary>
    private void OnPlayerTalk(BJackCrazyNotifyParaTalkOnTable talkData)
    {
        BJackCrazyPlayerInfo player = Model.GetPlayerInfo((uint)talkData.src_uid);
        if (player != null)
        {
            int seatIndex = Model.GetPlayerPosIndx(player.seat_id);
            if (seatIndex >= _viewMediator.HeadViews.Length)
            {
                return;
            }
            GameObject PlayerWidget = _viewMediator.HeadViews[seatIndex].EmotionBaseWidget.gameObject;

            Vector3 empsotionBaseOffset = seatIndex < 5 ? new Vector3(0, 0, 0) : new Vector3(0, 0, 0);

            if (PlayerWidget != null)
            {
                ChatNotifyData chatNotifyData = new ChatNotifyData();
                chatNotifyData.nTableID = (short)talkData.tid;
                chatNotifyData.nRoomID = (short)talkData.room_id;
                chatNotifyData.iSrcUin = talkData.src_uid;
                chatNotifyData.nType = (short)talkData.chat_type;
                chatNotifyData.nTalkID = (short)talkData.chat_id;

                // Message bytes are copied only when present and non-empty; their length is stored
                // as a short.
                if (talkData.chat_message != null && talkData.chat_message.Length > 0)
                {
                    chatNotifyData.nMsgLength = (short)talkData.chat_message.Length;
                    Array.Copy(talkData.chat_message, chatNotifyData.szMsg, chatNotifyData.nMsgLength);
                }

                chatNotifyData.iDstUin = talkData.dst_uid;
                chatNotifyData.rootObj = PlayerWidget;
                chatNotifyData.seatIndex = seatIndex;
                // The bubble sits at the head's bubble anchor plus the offset, transformed into
                // world space by that anchor.
                chatNotifyData.bubblePos = _viewMediator.HeadViews[seatIndex].ChatBubblePosition.position + _viewMediator.HeadViews[seatIndex].ChatBubblePosition.TransformVector(empsotionBaseOffset);
                chatNotifyData.emotionPos = _viewMediator.HeadViews[seatIndex].EmotionPosition.position;
                chatNotifyData.emotionBase = _viewMediator.HeadViews[seatIndex].EmotionBaseWidget;

                Messenger<ChatNotifyData>.Broadcast("Event_503", chatNotifyData);

            }
        }
        else
        {

            ChatNotifyData chatNotifyData = new ChatNotifyData();

            chatNotifyData.nTableID = (short)talkData.tid;
            chatNotifyData.nRoomID = (short)talkData.room_id;
            chatNotifyData.iSrcUin = talkData.src_uid;
            chatNotifyData.nType = (short)talkData.chat_type;
            chatNotifyData.nTalkID = (short)talkData.chat_id;

            if (talkData.chat_message != null && talkData.chat_message.Length > 0)
            {
                chatNotifyData.nMsgLength = (short)talkData.chat_message.Length;
                Array.Copy(talkData.chat_message, chatNotifyData.szMsg, chatNotifyData.nMsgLength);
            }

            // The callback runs when the server answers, so the captured chatNotifyData is filled
            // and broadcast only then.
            GameSvrLogic.Instance().GetOtherPlayerInfo(talkData.src_uid, (sucess, name, sex, money) => {
                chatNotifyData.name = name;
                chatNotifyData.nSex = (short)sex;
                chatNotifyData.iDstUin = talkData.dst_uid;
                chatNotifyData.seatIndex = -1;
                Messenger<ChatNotifyData>.Broadcast("Event_503", chatNotifyData);
            });
        }
    }

    #endregion
}
