using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using PbBJRoomMsgPara;
using pocket.orange.com;
using UnityEngine;

/// <summary>
/// Drives the normal (grab-banker) room. When "BlackJackScene" has loaded it fills the main view's
/// injections and sets it up; from then on each game notify (Event_4015 from BJRoomProtocolHandler,
/// and those queued in BJackModel.BJackNotifyList while the scene loaded) first brings BJackModel
/// up to date and then is broadcast as the Event_40xx the views listen to.
/// </summary>
public class BJackController
{
    private static BJackController _instance;

    public static BJackController GetInstance()
    {
        if (_instance == null)
        {
            _instance = new BJackController();
        }
        return _instance;
    }

    public BlackJackGameMainView GameMainView { get; private set; }

    private GameObject _inviteFriendUI;

    /// <summary>The table's phase as the views show it (follows the table data and the notifies).</summary>
    public BJ_GAME_STATE GameState { get; set; }

    private static BJackModel Model
    {
        get { return DataReader.GetInstance().GetBJackModel(); }
    }

    /// <summary>
    /// The scene's main view is there: injections, the invite panel, head views not placed in the
    /// scene, chips, treasure panel, then Initialize (which shows the table from the model); then
    /// the notifies that came while the scene loaded.
    /// </summary>
    public void Init(BlackJackGameMainView view)
    {
        GameMainView = view;
        Pocket3DProjectRoot root = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
        ((Pocket3DContext)root.context).injectionBinder.injector.Inject(view, false);

        _inviteFriendUI = new GameObject();
        _inviteFriendUI.name = "InviteFriendsUI";
        _inviteFriendUI.AddComponent<InviteFriendsUI>();
        _inviteFriendUI.transform.parent = root.transform;

        if (view.playerHeadView == null)
        {
            view.playerHeadView = new BlackJackPlayerHeadView[BJackDefine.BlackjackMaxPlayer];
        }
        Action[] loads = { view.LoadPlayerInfo_0, view.LoadPlayerInfo_1, view.LoadPlayerInfo_2, view.LoadPlayerInfo_3, view.LoadPlayerInfo_4 };
        for (int i = 0; i < loads.Length; i++)
        {
            if (view.playerHeadView[i] == null)
            {
                loads[i]();
            }
        }
        view.LoadChipMgr();
        view.LoadTreasurePanelUI();
        view.Initialize();

        RobotNames();
        Messenger<BJNotifyGameNotify>.AddListener("Event_4015", OnGameNotify);
        Messenger<string>.AddListener("Event_4038", view.On_UpdateUserLevel);

        BJackModel model = Model;
        model.BJackInitFinish = true;
        List<BJNotifyGameNotify> queued = new List<BJNotifyGameNotify>(model.BJackNotifyList);
        model.BJackNotifyList.Clear();
        foreach (BJNotifyGameNotify notify in queued)
        {
            OnGameNotify(notify);
        }
    }

    /// <summary>The view is gone (scene left): stop listening; notifies queue again until the next Init.</summary>
    public void Destroy()
    {
        Messenger<BJNotifyGameNotify>.RemoveListener("Event_4015", OnGameNotify);
        UnityEngine.Object.Destroy(_inviteFriendUI);
        if (GameMainView != null)
        {
            Messenger<string>.RemoveListener("Event_4038", GameMainView.On_UpdateUserLevel);
        }
        GameMainView = null;
        ClearNotifyData();
    }

    /// <summary>
    /// The table was synced anew (fetch, enter, switch): notifies still queued belong to the old
    /// state, and the phase follows the new table data.
    /// </summary>
    public void ClearNotifyData()
    {
        BJackModel model = Model;
        if (model == null)
        {
            return;
        }
        model.BJackNotifyList.Clear();
        GameState = (BJ_GAME_STATE)model.TableStatus;
    }

    /// <summary>World position of that player's head picture; false when the player has no seat on screen.</summary>
    public bool GetPlayerPos(uint uin, ref Vector3 pos)
    {
        if (GameMainView == null)
        {
            return false;
        }
        int localSeat = Model.GetPlayerPosByUin(uin);
        if (localSeat < 0 || localSeat >= GameMainView.playerHeadView.Length)
        {
            return false;
        }
        pos = GameMainView.GetHeadPicPos(localSeat);
        return true;
    }

    public bool GetPlayerPos(uint uin, ref Vector2 pos)
    {
        Vector3 p = Vector3.zero;
        if (!GetPlayerPos(uin, ref p))
        {
            return false;
        }
        pos = p;
        return true;
    }

    private void SetPhase(BJackModel model, BJ_GAME_STATE state, uint startTime)
    {
        model.TableStatus = (int)state;
        if (model.GetTableData() != null)
        {
            model.GetTableData().status = state;
        }
        model.StartTime = startTime;
        GameState = state;
    }

    private void OnGameNotify(BJNotifyGameNotify notify)
    {
        BJackModel model = Model;
        BJNotifyGameNotifyDetail d = notify.detail_data ?? new BJNotifyGameNotifyDetail();
        Log.D(ELogTag.BlackJack, "BJackController notify {0}", notify.notify_type);
        switch (notify.notify_type)
        {
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_WAIT_COUNTDOWN:
                SetPhase(model, BJ_GAME_STATE.BJ_GAME_WAIT, (uint)d.wait_count_down_data.start_count_down_time);
                Messenger<uint>.Broadcast("Event_4017", model.StartTime);
                break;
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START_COUNTDOWN:
                SetPhase(model, BJ_GAME_STATE.BJ_GAME_COUNTDOWN, (uint)d.game_start_count_down_data.start_count_down_time);
                Messenger<uint>.Broadcast("Event_4006", model.StartTime);
                break;
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_START:
                SyncTable(model, d.game_start_data.table_data);
                Messenger.Broadcast("Event_4007");
                // In the guided game the bidding starts once the first cards are dealt (as DispachFirstRound times them).
                GuideStep(TutorialEvent.Black_Match_ShowGrabBanker, 3f + 0.2f * InRound(model));
                break;
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_QIANGZHUANG:
            {
                BJNotifyParaPlayerUpBanker bid = d.player_upbanker_data;
                CBJPlayerInfo player = model.GetPlayerByUin((uint)bid.uid);
                if (player != null)
                {
                    player.is_upbanker = true;
                    player.multi_upbanker = bid.upbanker_multi;
                }
                Messenger<uint, int>.Broadcast("Event_4018", (uint)bid.uid, bid.upbanker_multi);
                break;
            }
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_QIANGZHUANG_END:
            {
                BJNotifyParaUpBankerEnd end = d.upbanker_end_data;
                CBJTableData table = model.GetTableData();
                table.banker_uid = end.banker_uid;
                table.banker_multi = end.banker_multi;
                SetCandidates(model, table, end);
                SetPhase(model, BJ_GAME_STATE.BJ_GAME_XIAZHU, (uint)TimeHelper.GetNowDateTimeStamp());
                Messenger<uint, byte>.Broadcast("Event_4019", (uint)end.banker_uid, (byte)end.banker_multi);
                GuideStep(TutorialEvent.Black_1Match_GrabBankerEnd, 0);
                GuideStep(TutorialEvent.Black_2Match_ShowXiaZhu, 5.5f);
                break;
            }
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_XIAZHU:
            {
                BJNotifyParaPlayerBet bet = d.player_bet_data;
                CBJPlayerInfo player = model.GetPlayerByUin((uint)bet.uid);
                if (player != null)
                {
                    player.multi_bet = bet.bet_multi;
                }
                Messenger<uint, int>.Broadcast("Event_4021", (uint)bet.uid, bet.bet_multi);
                break;
            }
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_XIAZHU_END:
                SyncTable(model, d.bet_end_data.table_data);
                Messenger.Broadcast("Event_4022");
                GuideStep(TutorialEvent.Black_2Match_XiaZhuEnd, 0);
                break;
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_NEEDREQCARD:
                SyncTable(model, d.player_need_get_card_data.table_data);
                Messenger<uint, CBJTableData>.Broadcast("Event_4023", (uint)d.player_need_get_card_data.uid, model.GetTableData());
                GuideStep(TutorialEvent.Black_Match_FirstWantCard, 0);
                break;
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_GIVE_CARD:
            {
                BJNotifyParaGameGiveCard give = d.game_give_card;
                CBJPlayerInfo player = model.GetPlayerByUin((uint)give.uid);
                if (player != null)
                {
                    if (give.is_give_card)
                    {
                        while (player.card_char_array.Count > player.card_count)
                        {
                            player.card_char_array.RemoveAt(player.card_char_array.Count - 1);
                        }
                        player.card_char_array.Add(give.new_card);
                        player.card_count++;
                    }
                    else
                    {
                        player.is_not_need_card = true;
                    }
                }
                Messenger<BJNotifyParaGameGiveCard>.Broadcast("Event_4024", give);
                if (!give.is_give_card && give.uid == GameInfo.Instance().Uin)
                {
                    GuideStep(TutorialEvent.Black_Match_WantCardEnd, 0);
                }
                break;
            }
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_OUT:
            {
                // Out (over 21): no more cards for this hand.
                CBJPlayerInfo player = model.GetPlayerByUin((uint)d.player_out_end.uid);
                if (player != null)
                {
                    player.status = BJ_PLAYER_STATE.BJ_PLAYER_IN_GAME_EXPLOSION;
                    player.is_not_need_card = true;
                }
                Messenger<uint, int>.Broadcast("Event_4014", (uint)d.player_out_end.uid, d.player_out_end.out_type);
                break;
            }
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END:
                // Money and experience move by the results before the views settle the round.
                model.SyncPlayerWinData(d.game_end_data);
                GameState = BJ_GAME_STATE.BJ_GAME_SETTLE;
                Messenger<BJNotifyParaGameEnd>.Broadcast("Event_4008", d.game_end_data);
                if (TutorialSystem.GetInstance().IsGuideGame)
                {
                    // After the settlement's show the guided game is over: a robot game end moves the player to a real table.
                    After("GuideEnd", 14f, EndGuideGame);
                }
                break;
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_ENTER:
                SyncTable(model, d.player_enter_data.table_data);
                Messenger<uint>.Broadcast("Event_4009", (uint)d.player_enter_data.uid);
                RobotNames();
                break;
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_LEAVE:
            {
                // The views look the leaver up before the model drops the seat.
                BJNotifyParaPlayerExit exit = d.player_exit_data;
                Messenger<BJNotifyParaPlayerExit>.Broadcast("Event_4010", exit);
                if (model.GetTableData() != null && model.GetPlayerByUin((uint)exit.uid) != null)
                {
                    model.RemovePlayerInfo((uint)exit.uid);
                    GameInfo.Instance().palyerID2Info.Remove((uint)exit.uid);
                }
                break;
            }
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_PLAYER_TALK:
                Messenger<BJNotifyParaTalkOnTable>.Broadcast("Event_4025", d.player_chat_data);
                break;
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_USER_ATTR_CHANGE:
            {
                BJNotifyParaUserAttrChange attr = d.user_attr_change_data;
                model.SyncPlayerMoney(attr.uid, attr.money);
                if (attr.uid == GameInfo.Instance().Uin)
                {
                    GameInfo.Instance().money = attr.money;
                    Pocket.CPocketPlayerInfo info = DataReader.GetInstance().GetPocketPlayerInfo();
                    if (info != null)
                    {
                        info.llCoin64 = attr.money;
                    }
                }
                Messenger<BJNotifyParaUserAttrChange>.Broadcast("Event_4035", attr);
                break;
            }
            case BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE:
                OnMsgOnTable(d.table_msg_data);
                break;
        }
    }

    /// <summary>In the tutorial the other seats show the tutorial's robots (Event_4028).</summary>
    private static void RobotNames()
    {
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            Messenger.Broadcast("Event_4028");
        }
    }

    private static int InRound(BJackModel model)
    {
        CBJTableData table = model.GetTableData();
        int n = 0;
        for (int i = 0; i < table.player_count; i++)
        {
            if (table.player_list[i].status != BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME)
            {
                n++;
            }
        }
        return n;
    }

    /// <summary>The guided game's next step (Event_3000) for the main view, after delay seconds.</summary>
    private void GuideStep(TutorialEvent step, float delay)
    {
        if (TutorialSystem.GetInstance().IsGuideGame)
        {
            After("Guide" + step, delay, () => Messenger<int>.Broadcast("Event_3000", (int)step));
        }
    }

    private static void After(string name, float seconds, Action action)
    {
        name = "BJackController." + name;
        GameTimer.GetInstance().UnRegister(name);
        GameTimer.GetInstance().Register(name, seconds * 1000, 1, (count, ms) => action());
    }

    private static void EndGuideGame()
    {
        TutorialSystem.GetInstance().IsGuideGame = false;
        TutorialSystem.GetInstance().IsTutorial = false;
        GameInfo.Instance().isOnTutorial = false;
        Messenger.Broadcast("Event_4027");
    }

    private void SyncTable(BJackModel model, CBJTableData table)
    {
        if (table != null)
        {
            model.SyncTableData(table);
        }
    }

    /// <summary>
    /// The players GrabBanker lets the highlight run over: those in the round who bid the highest
    /// multiple (everyone in the round when nobody bid), and the banker.
    /// </summary>
    private static void SetCandidates(BJackModel model, CBJTableData table, BJNotifyParaUpBankerEnd end)
    {
        int best = 0;
        for (int i = 0; i < table.player_count; i++)
        {
            if (table.player_list[i].status != BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME)
            {
                best = Math.Max(best, table.player_list[i].multi_upbanker);
            }
        }
        List<int> candidates = new List<int>();
        for (int i = 0; i < table.player_count; i++)
        {
            CBJPlayerInfo p = table.player_list[i];
            if (p.status != BJ_PLAYER_STATE.BJ_PLAYER_NOT_IN_GAME && p.multi_upbanker == best)
            {
                candidates.Add(p.uid);
            }
        }
        if (!candidates.Contains(end.banker_uid))
        {
            candidates.Add(end.banker_uid);
        }
        model.bCandidateCount = candidates.Count;
        model.CandidateArray = candidates.ToArray();
    }

    /// <summary>
    /// Messages on the table: 1 a magic expression {"id":N} from one player to another, 2 a tip
    /// to the dealer (the tipper's own echo also releases a pending tip), 4 a friend envelope.
    /// </summary>
    private void OnMsgOnTable(BJNotifyParaMsgOnTable msg)
    {
        uint src = (uint)msg.src_uid;
        uint dst = (uint)msg.dst_uid;
        if (msg.type == 1)
        {
            Dictionary<string, object> dic = JsonConvert.DeserializeObject<Dictionary<string, object>>(msg.message);
            Vector2 srcPos = Vector2.zero, dstPos = Vector2.zero;
            if (dic == null || !dic.ContainsKey("id") || !GetPlayerPos(src, ref srcPos) || !GetPlayerPos(dst, ref dstPos))
            {
                return;
            }
            com.orange.ixvelin.bgame.TChatCfg cfg = ConfigManager.GetInstance().GetConfig<com.orange.ixvelin.bgame.TChatCfg>(Convert.ToInt32(dic["id"]));
            if (cfg != null && ExpressionManager.Instance != null)
            {
                ExpressionManager.Instance.PlayExpression(cfg, src, srcPos, dst, dstPos, cfg.Key == (int)BCHAT_ENUM.BCHAT_KEY_ANGRY, true);
            }
        }
        else if (msg.type == 2)
        {
            Messenger<int>.Broadcast("Event_4034", msg.src_uid);
            if (src == GameInfo.Instance().Uin)
            {
                Dictionary<string, object> data = string.IsNullOrEmpty(msg.message) ? null : JsonConvert.DeserializeObject<Dictionary<string, object>>(msg.message);
                Messenger<Dictionary<string, object>>.Broadcast("Event_4033", data ?? new Dictionary<string, object>());
            }
        }
        else if (msg.type == 4)
        {
            Messenger<uint, uint>.Broadcast(src != GameInfo.Instance().Uin ? "Event_4040" : "Event_4041", src, dst);
            if (dst == GameInfo.Instance().Uin)
            {
                Messenger<uint, uint>.Broadcast("Event_4041", src, dst);
            }
        }
    }
}
