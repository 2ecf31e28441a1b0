/*
 * Handles server-pushed lobby notifications. Each NotifyParaBroadcastSingle carries a numeric type
 * and an optional message body, which OnRecv decodes as UTF-8 text, usually JSON. A switch on the
 * type then updates GameInfo, dispatches one of the injected signals, shows a dialog, or logs the
 * player out. Bodies are parsed into string-keyed dictionaries with either Newtonsoft or MiniJSON,
 * and each case acts only on keys that are present. Types with no case, and several listed ones,
 * do nothing.
 */
using System;
using UnityEngine;
using utils.se.orange.com;
using Pocket;
using PbBJRoomMsgPara;
using System.Text;
using System.Collections.Generic;
using PbCRBJRoomMsgPara;
using pocket.orange.com;
using PbHallMsgPara;
using Newtonsoft.Json;
using MiniJSON;

public class LobbyNotifyProtocolHandler : SimpleProtobufProtocol<NotifyParaBroadcastSingle, NotifyParaBroadcastSingle, PbHallMsgParaSerializer>
{


    protected override byte msgTargetType
    {
        get { return 199; }
    }
    protected override int bufferSize
    {
        get { return 1024; }
    }

    
    
    
    /// <summary>
    /// Returns the shared static id, so every instance reports the same command id; because id is a
    /// public mutable field, assigning it changes what GetID returns.
    /// </summary>
    public override int GetID()
    {
        return LobbyNotifyProtocolHandler.id;
    }

    /// <summary>
    /// The signal properties below are filled through [Inject]; OnRecv calls Dispatch on them
    /// directly, so they must be set before any notification arrives.
    /// </summary>
    [Inject]
    public RspMailUnReadNumSignal RspMailUnReadNumSignal { get; set; }


    [Inject]
    public RspInviteFriendSignal RespInviteFriendSignal { get; set; }

    [Inject]
    public TaskSignal QuestSignal { get; set; }

    [Inject]
    public UpdateMainPlayerMoney_Signal updateMainPlayerMoney_Signal { get; set; }

    [Inject]
    public LevelUpSignal LevelUpSignal { get; set; }

    [Inject]
    public UpdateActivityRedIconSignal UpdateActivityRedIconSignal { get; set; }

    [Inject]
    public UpdateFriendGiftIconSignal UpdateFriendGiftIconSignal { get; set; }

    /// <summary>
    /// A null response is ignored entirely; nothing is logged or dispatched.
    /// </summary>
    protected override void OnRecv(NotifyParaBroadcastSingle respone)
    {
        if (respone != null)
        {
            Log.D(ELogTag.Event, respone.type.ToString());
            Log.D(ELogTag.Event, "广播推送ID: " + respone.type.ToString());
            // content stays empty when the response has no message bytes, so the cases below
            // always get a non-null string.
            string content = string.Empty;

            if (respone.message != null)
            {
                content = System.Text.Encoding.UTF8.GetString(respone.message);
                Log.D(ELogTag.Event, content);
            }
            Dictionary<string, object> message;
            switch (respone.type)
            {
                // Coin grant: both addMoney and money must be present. The award animation runs
                // for any addMoney, even zero or negative, unlike type 99. money is the new total
                // balance, e.g. {addMoney:500, money:12500} shows +500 and sets the balance to
                // 12500.
                case 1:
                    #region 获取金币
                    message = JsonConvert.DeserializeObject<Dictionary<string, object>>(content);
                    if (message != null)
                    {
                        if (message.ContainsKey("addMoney") && message.ContainsKey("money"))
                        {
                            long addMoney = Convert.ToInt64(message["addMoney"]);
                            long money = Convert.ToInt64(message["money"]);
                            //头像的中央提示动画
                            MessageManager.GetInstance().AwardGetMoney(addMoney);

                            updateMainPlayerMoney_Signal.Dispatch(money);
                        }
                    }
                    #endregion
                    break;
                // Types 2 and 6 have the same effect: they set the HaveFriendMsg flag and light
                // the friend icon; only the log text differs.
                case 2:
                    Log.D(ELogTag.UnityLog, "收到添加好友邀请：" + content);
                    GameInfo.Instance().HaveFriendMsg = 1;
                    UpdateFriendGiftIconSignal.Dispatch(true);
                    break;
                case 3:     // system broadcast: the text itself, for the banner
                    BroadcastInfo.Instance().PushBroadcastMsg(respone.type, content);
                    break;
                // Types 4 and 7 to 11 are accepted but do nothing, the same as default.
                case 4:
                    break;
                // The body is not read; QuestSignal always gets an empty string and null.
                case 5:
                    QuestSignal.Dispatch(string.Empty, null);
                    break;
                case 6:
                    Log.D(ELogTag.UnityLog, "对方同意添加好友：" + content);
                    GameInfo.Instance().HaveFriendMsg = 1;
                    UpdateFriendGiftIconSignal.Dispatch(true);
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    break;
                // Level-up: the level key gates the level and NextExp update and LevelUpSignal,
                // with nextlevelexp optional, while money is applied independently. Once the body
                // parses, the Event_4038 dialog is always broadcast, even without a level key,
                // using whatever level GameInfo then holds.
                case 12:
                    message = JsonConvert.DeserializeObject<Dictionary<string, object>>(content);
                    if (message != null)
                    {
                        var msg = message;
                        if (msg.ContainsKey("level"))
                        {
                            GameInfo.Instance().level = Convert.ToInt32(msg["level"]);

                            if (msg.ContainsKey("nextlevelexp"))
                            {
                                GameInfo.Instance().NextExp = Convert.ToUInt32(msg["nextlevelexp"]);
                            }

                            LevelUpSignal.Dispatch();
                        }

                        if (msg.ContainsKey("money"))
                        {
                            long money = Convert.ToUInt32(msg["money"]);

                            updateMainPlayerMoney_Signal.Dispatch(money);
                        }

                        // Coin text is appended only for a positive addMoney, cast to int for
                        // formatting; e.g. level 8 with addMoney 2000 yields the 00380_LevelUp
                        // text for 8 followed by the 00381_LevelUpCoin text for 2000.
                        string dialogCoinText = string.Empty;
                        if (msg.ContainsKey("addMoney"))
                        {
                            long addMoney = Convert.ToInt64(msg["addMoney"]);
                            if (addMoney > 0)
                            {
                                dialogCoinText = string.Format(LauguageMgr.GetInstance().ShowText("00381_LevelUpCoin"), (int)addMoney);
                            }
                            else
                            {
                                dialogCoinText = string.Empty;
                            }
                        }
                        string dialogText = string.Format(LauguageMgr.GetInstance().ShowText("00380_LevelUp"), GameInfo.Instance().level) + dialogCoinText;
                        Messenger<string>.Broadcast("Event_4038", dialogText);
                    }

                    break;
                // Content is ignored; the unread-mail signal always gets 1.
                case 13:
                    RspMailUnReadNumSignal.Dispatch(1);
                    break;
                case 14://活动相关的 
                    // The flag is set before the dispatch, so anything reading HaveRewardActivity
                    // during the dispatch already sees 1.
                    GameInfo.Instance().HaveRewardActivity = 1;
                    UpdateActivityRedIconSignal.Dispatch();
                    break;
                // Friend game invite: the body is parsed with MiniJSON, and each field is copied
                // into the PlayerLogMes only when its key is present, so missing ones keep the
                // object's defaults.
                case 15:
                    Log.D(ELogTag.UnityLog, "收到好友邀请：" + content);

                    PlayerLogMes log = new PlayerLogMes();
                    message = Json.Deserialize(content) as Dictionary<string, object>;
                    if (message.ContainsKey("tid"))
                    {
                        log.Tid = Convert.ToInt32(message["tid"]);
                    }
                    if (message.ContainsKey("game_id"))
                    {
                        log.GameId = Convert.ToInt32(message["game_id"]);
                    }
                    if (message.ContainsKey("game_serid"))
                    {
                        log.GameSerid = Convert.ToInt32(message["game_serid"]);
                    }
                    if (message.ContainsKey("room_level"))
                    {
                        log.RoomLevel = Convert.ToInt32(message["room_level"]);
                    }
                    if (message.ContainsKey("fid"))
                    {
                        log.Fid = Convert.ToInt32(message["fid"]);
                    }
                    if (message.ContainsKey("fname"))
                    {
                        log.FName = Convert.ToString(message["fname"]);
                    }

                    // A stored FriendInvite value of -1 means the player turned invites off, as
                    // the log text says; any other value shows the invite prompt.
                    if (GameSetting.LoadIntData("FriendInvite") != -1)
                    {
                        Log.D(ELogTag.UnityLog, "显示好友邀请提示");
                        RespInviteFriendSignal.Dispatch(log);
                    }
                    else
                    {
                        Log.D(ELogTag.UnityLog, "设置中关闭了好友邀请打牌提示，不显示好友邀请提示");
                    }
                    break;
                // Rank award: the dialog needs both rank_index and addMoney and has an empty close
                // callback; the balance update from money runs on its own, with or without the
                // dialog.
                case 16:
                    message = Json.Deserialize(content) as Dictionary<string, object>;
                    if (message.ContainsKey("rank_index") && message.ContainsKey("addMoney"))
                    {
                        int index = Convert.ToInt32(message["rank_index"]);
                        long addMoney = Convert.ToInt64(message["addMoney"]);
                        MessageManager.GetInstance().Dialog(string.Format(LauguageMgr.GetInstance().ShowText("00625_BetRankAwardTips"),index,addMoney), () =>
                        {
                        });
                    }
                    if (message.ContainsKey("money"))
                    {
                        long money = Convert.ToInt64(message["money"]);
                        updateMainPlayerMoney_Signal.Dispatch(money);
                    }
                    break;
                // Unlike type 1, the award animation plays only when addMoney is positive; the
                // balance is dispatched either way.
                case 99:  //服务端金币变动提示
                    #region 获取金币
                    message = JsonConvert.DeserializeObject<Dictionary<string, object>>(content);
                    if (message != null)
                    {
                        if (message.ContainsKey("addMoney") && message.ContainsKey("money"))
                        {
                            long addMoney = Convert.ToInt64(message["addMoney"]);
                            long money = Convert.ToInt64(message["money"]);
                            //头像的中央提示动画
                            if (addMoney > 0)
                            {
                                MessageManager.GetInstance().AwardGetMoney(addMoney);
                            }
                            updateMainPlayerMoney_Signal.Dispatch(money);
                        }
                    }
                    #endregion
                    break;
                case 101:   //你的账号在其他地方登录
                    MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00390_ForceLogOutTips101"),
                        () => { }, null);

                    // Logout runs right after the dialog is requested, not from its empty button
                    // callback; types 101 and 102 behave alike apart from the text.
                    LoginHelper.GetInstance().GameLogout(true);
                    break;
                case 102:   //你的账号已被封
                    MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00391_ForceLogOutTips102"),
                        () => { }, null);
                    LoginHelper.GetInstance().GameLogout(true);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Command id returned by GetID; public and not readonly.
    /// </summary>
    public static int id = 28754;
}
