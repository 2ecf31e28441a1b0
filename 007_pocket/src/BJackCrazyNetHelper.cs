/*
 * Carries crazy blackjack room traffic over a protobuf protocol. The Request methods build a
 * BJRoomReqProtocol and send it through GameSvrLogic. OnRecv copies each reply into the game's own
 * response types by reflection and routes it by command to handlers that fill BJackCrazyModel,
 * open dialogs and raise the static signals. Table-state broadcasts are queued rather than
 * handled: the queue exists only from EnterGameScene until the next login, fetch or leave clears
 * it, and PickOneEvent drains it one event per call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using PbCRBJRoomMsgPara;
using pocket.orange.com;
using Newtonsoft.Json;
using com.orange.ixvelin.bgame;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;


public class BJackCrazyNetHelper : SimpleProtobufProtocol<BJRoomReqProtocol, BJRoomRespProtocol, PbCRBJRoomMsgParaSerializer>
{
    //==================== 服务器请求：1、事件处理；2、事件响应 ====================
    // 玩家行为
    public static Signal SignalLeaveRoom = new Signal();                                    // 玩家离开房间
    public static Signal SignalFetchDataFinish = new Signal();                              // 获取牌桌数据完成
    /// <summary>
    /// Raised with the player list reply after AllPlayerInfoHandler has stored it in the model.
    /// </summary>
    public static Signal<BJackCrazyRespParaPlayerInfo> SignalGetAllPlayerInfoFinish = new Signal<BJackCrazyRespParaPlayerInfo>();
    public static Signal<BJackCrazyRespParaUserOpr> SignalPlayerOprFinish = new Signal<BJackCrazyRespParaUserOpr>();  // 玩家下注完成

    // 服务器事件
    private int _id;
    /// <summary>
    /// Static, so every instance shares it. While it is null, incoming broadcasts are dropped; a
    /// fresh queue collects them for PickOneEvent.
    /// </summary>
    private static Queue<BJackCrazyNotifyGameNotify> _notifyQueue;

    [Inject]
    public LockAllRoomSignal LockAllRoom { get; set; }

    [Inject]
    public ShowMarketSignal ShowMarket { get; set; }

    [Inject]
    public BJackCrazyModel BJCrazyModel { get; set; }

    [Inject]
    public ClearFriendInfoListSignal ClearFriendInfoListSinal { get; set; }

    protected override byte msgTargetType
    {
        get { return 239; }  // 区域服标识类型
    }

    protected override int bufferSize
    {
        get { return 1024; }
    }

    /// <summary>
    /// Returns the ID last passed to SetID. RequestLoginRoom, RequestLeaveRoom and
    /// RequestSwitchTable change it around their send and then restore ClientRequest. The other
    /// requests send under whatever ID is current.
    /// </summary>
    public override int GetID()
    {
        return _id;
    }

    public void SetID(int val)
    {
        _id = val;
    }

    public void ControllerInit()
    {
    }

    public void ControllerDestroy()
    {
    }

    /// <summary>
    /// Returns the oldest queued broadcast, or null when nothing is queued or the queue is not
    /// active.
    /// </summary>
    public BJackCrazyNotifyGameNotify PickOneEvent()
    {
        if (_notifyQueue != null && _notifyQueue.Count > 0)
        {
            return _notifyQueue.Dequeue();
        }
        return null;
    }

    public bool IsNetworkReady()
    {
        // True only from EnterGameScene until the next point that clears the shared queue.
        return (null != _notifyQueue);
    }

    public override void OnTimeout(Delegate callback, object reqPara, object extraPara)
    {
        base.OnTimeout(callback, reqPara, extraPara);
        Log.W(ELogTag.BlackJackCrazy, "请求超时！");
    }

    // 消息协议回包
    protected override void OnRecv(BJRoomRespProtocol iResponse)
    {
        if (iResponse == null)
        {
            return;
        }

        Log.D(ELogTag.BlackJackCrazy, "服务端原始数据：" + (BJackCrazyCmdType)iResponse.cmd + " " + JsonConvert.SerializeObject(iResponse));

        // Handlers below work on the copied response type, not the raw protobuf reply. Chat, table
        // talk and unknown commands end with no effect.
        BJackCrazyRoomRespProtocol req = new BJackCrazyRoomRespProtocol();
        CopyProtoToData(req, iResponse);
        if (req.cmd == (int)BJackCrazyCmdType.NotifyGame)           // 同步各个玩家的状态,对应‘状态扭转’广播通知3C,不是请求的回包
        {
            GameNotifyDetailHandler(req.result, req.room_resp_data.game_notify);
        }
        else if ((int)req.cmd == (int)BJackCrazyCmdType.UserOpr)
        {
            UserOperateHandler(req.result, req.room_resp_data.user_opr_resp);
        }
        else if (req.cmd == (int)BJackCrazyCmdType.Fetch)
        {
            UserFetchRoomHandler(req.result, req.room_resp_data.fetch_room_resp);
        }
        else if (req.cmd == (int)BJackCrazyCmdType.Login)
        {
            UserEnterRoomHandler(req.result, req.room_resp_data.login_room_resp);
        }
        else if (req.cmd == (int)BJackCrazyCmdType.Logout)
        {
            UserLeaveRoomHandler(req.result, req.room_resp_data.logout_room_resp);
        }
        else if (req.cmd == (int)BJackCrazyCmdType.Change)
        {
            UserSwitchTableHandler(req.result, req.room_resp_data.change_room_resp);
        }
        else if (req.cmd == (int)BJackCrazyCmdType.Stand)
        {
            UserStandHandler(req.result, req.room_resp_data.stand_resp);
        }
        else if (req.cmd == (int)BJackCrazyCmdType.SitDown)
        {
            UserSitDownHandler(req.result, req.room_resp_data.sitdown_resp);
        }
        else if (req.cmd == (int)BJackCrazyCmdType.Chat)     // 用户聊天，BJack聊天改用厅的聊天协议，故不会走这里
        {
            return;
        }
        else if (req.cmd == (int)BJackCrazyCmdType.TalkOnTable)
        {
            return;
        }
        else if (req.cmd == (int)BJackCrazyCmdType.GetAllPlayer)
        {
            AllPlayerInfoHandler(req.result, req.room_resp_data.player_info_resp);
        }
    }

    //==================== 通知处理 ====================
    // 结果状态通知处理：根据协议包状态推送给自己或其他玩家
    private void GameNotifyDetailHandler(int result, BJackCrazyNotifyGameNotify para)
    {
        if (_notifyQueue != null)
        {
            _notifyQueue.Enqueue(para);
        }
    }

    // 下注请求处理
    private void UserOperateHandler(int result, BJackCrazyRespParaUserOpr para)
    {
        // Code 0 raises SignalPlayerOprFinish. Going over the limit shows a toast with
        // GameConfig.max_bet. Too few coins opens a dialog whose confirm opens the shop. Bad table
        // state or bad parameters are only logged, and any other code is ignored.
        if (para.error_code == 0)
        {
            SignalPlayerOprFinish.Dispatch(para);
        }
        else if (para.error_code == (int)EBJackCrazyBetResult.TABLE_STATE_BET_WAY)
        {
            Log.W(ELogTag.BlackJackCrazy, "桌子状态不对");
        }
        else if (para.error_code == (int)EBJackCrazyBetResult.RESULT_EXCEED_LIMIT)
        {
            MessageManager.GetInstance().Toast(string.Format(LauguageMgr.GetInstance().ShowText("00700_BetLimitMax"), BJCrazyModel.GameConfig.max_bet));
        }
        else if (para.error_code == (int)EBJackCrazyBetResult.WRONG_OPR_PARA)
        {
            Log.W(ELogTag.BlackJackCrazy, "下注参数不对");
        }
        else if (para.error_code == (int)EBJackCrazyBetResult.USER_MONEY_NOT_ENOUGH)  // 金币不足
        {
            MessageManager.GetInstance().Dialog(string.Format(LauguageMgr.GetInstance().ShowText("00026_DescLabel"), ""),
                () =>  // 商城按钮回调
                {
                    ShowMarket.Dispatch(null);
                },
                () => { },  // 取消按钮回调
                DialogMessage.CloseBtnCB.None, false);
        }
    }

    // BlackJack请求自身状态处理
    private void UserFetchRoomHandler(int result, BJackCrazyRespParaFetchRoom para)
    {
        // Nonzero results are ignored. TableData must be assigned before the GetPlayerInfo check,
        // which scans its player list. The local player is marked seated only if found there.
        if (result == 0)
        {
            if (para.is_in_table)
            {
                BJCrazyModel.GameConfig = para.game_config;
                BJCrazyModel.TableData = para.table_data;
                BJCrazyModel.CardWinsList = para.wins_log_list;
                BJCrazyModel.PlayerPotWinInfo = para.max_winner_log;
                if(BJCrazyModel.GetPlayerInfo(GameInfo.Instance().Uin) != null)
                {
                    GameSvrLogic.Instance().PlayerSitInRoom();
                }
                // EnterGameScene creates the queue before SignalFetchDataFinish fires, so
                // broadcasts that arrive once listeners react are kept.
                EnterGameScene();
                SignalFetchDataFinish.Dispatch();
            }
            else
            {
                // The user is no longer at a table, so the dialog's confirm leaves the room.
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00113_GameEnd"),
                    () =>
                    {
                        SignalLeaveRoom.Dispatch();
                    },
                    null);  // 取消按钮回调
            }
        }
    }

    // 用户进入房间处理
    private void UserEnterRoomHandler(int result, BJackCrazyRespParaLoginRoom para)
    {
        if (para.result == (int)EBJackCrazyLoginResult.OK)
        {
            // Success without table data shows a dialog whose confirm leaves the room, and unlocks
            // the rooms before returning early.
            if (para.table_data == null)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00163_LeaveData"),
                    () => {
                        SignalLeaveRoom.Dispatch();
                    },
                    null);

                LockAllRoom.Dispatch(false);
                return;
            }
            // Records the serial, tid, room level and mode in GameInfo and clears both model
            // flags. It then loads config, table, history and top winner the same way the fetch
            // reply does.
            ShareManager.Instance.ClearWinRecord();
            GameInfo.Instance().CurBlackJackGameSerid = para.table_data.game_serid;
            GameInfo.Instance().CurBlackJackTid = para.table_data.tid;
            GameInfo.Instance().CurBlackJackRoomLevel = para.game_config.room_level;
            GameInfo.Instance().CurBlackJackMode = (GameInfo.BlackJackMode)para.game_config.game_id;

            BJCrazyModel.IsOutRoom = false;
            BJCrazyModel.IsLeaving = false;
            BJCrazyModel.GameConfig = para.game_config;
            BJCrazyModel.TableData = para.table_data;
            BJCrazyModel.CardWinsList = para.wins_log_list;
            BJCrazyModel.PlayerPotWinInfo = para.max_winner_log;
            if(BJCrazyModel.GetPlayerInfo(GameInfo.Instance().Uin) != null)
            {
                GameSvrLogic.Instance().PlayerSitInRoom();
            }
            EnterGameScene();
            SignalFetchDataFinish.Dispatch();
        }
        else
        {
            // Game-id, coin and database errors each show a dialog, and other codes show none.
            // Every failure ends by leaving the room.
            if ((int)EBJackCrazyLoginResult.GAME_ID_ERR == para.result)  // 游戏类型错误
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00590_JoinRoomError"),
                    null, null, DialogMessage.CloseBtnCB.None);
            }
            else if ((int)EBJackCrazyLoginResult.MONEY_NOT_ENOUGH == para.result)  // 金币不足
            {
                string str = string.Empty;
                // min_ante is read from the config already in the model, not from this reply.
                // Without a positive value, the message gets an empty string.
                if (BJCrazyModel != null && BJCrazyModel.GameConfig != null && BJCrazyModel.GameConfig.min_ante > 0)
                {
                    str = BJCrazyModel.GameConfig.min_ante.ToString();
                }
                MessageManager.GetInstance().Dialog(string.Format(LauguageMgr.GetInstance().ShowText("00026_DescLabel"), str),
                    () =>   // 商城按钮回调
                    {
                        ShowMarket.Dispatch(null);
                    },
                    () => { });  // 取消按钮回调
            }
            else if ((int)EBJackCrazyLoginResult.DB_ERR == para.result)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00590_JoinRoomError"),
                    null, null, DialogMessage.CloseBtnCB.None);
            }
            SignalLeaveRoom.Dispatch();
        }
        // Reached on both the success and failure paths, so the rooms are unlocked either way.
        LockAllRoom.Dispatch(false);
    }

    // 离开房间的回应
    private void UserLeaveRoomHandler(int result, BJackCrazyRespParaLogoutRoom para)
    {
        // Dropping the queue makes later broadcasts be ignored. Leave is then signalled and the
        // friend info list is cleared.
        _notifyQueue = null;
        SignalLeaveRoom.Dispatch();
        ClearFriendInfoListSinal.Dispatch();
    }

    // 用户换桌处理
    private void UserSwitchTableHandler(int result, BJackCrazyRespParaChangeRoom para)
    {
        // A switch to an offline server marks the user as pushed out, and the dialog's confirm
        // leaves. Other failures only show a message and keep the current table.
        if (para.result == (int)EBJackCrazyResult.DST_SRV_OFFLINE)      // 目标区服离线
        {
            BJCrazyModel.IsOutRoom = true;
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00165_LeaveData"),
                () =>              // 确认按钮回调
                {
                    SignalLeaveRoom.Dispatch();
                },
                null);            // 取消按钮回调
        }
        else if ((int)EBJackCrazyResult.SUCCESS != para.result)
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00084_NoChangeTable"),
                null, null);
        }
        else
        {
            // Success replaces table, history and top winner but keeps the existing GameConfig.
            // Re-entering the scene also gives a fresh notification queue.
            BJCrazyModel.IsOutRoom = false;
            BJCrazyModel.TableData = para.table_data;
            BJCrazyModel.CardWinsList = para.wins_log_list;
            BJCrazyModel.PlayerPotWinInfo = para.max_winner_log;
            EnterGameScene();
            SignalFetchDataFinish.Dispatch();
            ClearFriendInfoListSinal.Dispatch();
        }
    }

    // 用户站立请求处理
    private void UserStandHandler(int result, BJackCrazyRespParaStand para)
    {

    }

    // 用户坐下请求处理
    private void UserSitDownHandler(int result, BJackCrazyRespParaSitDown para)
    {
        // OK marks the local player seated. No free seat and already seated each show a dialog,
        // and other results do nothing.
        if (para.result == (int)EBJackCrazyResult.OK)
        {
            GameSvrLogic.Instance().PlayerSitInRoom();
        }
        else if ((int)EBJackCrazyResult.NO_SEAT == para.result)
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00163_LeaveData"),
                () => { },
                null);
        }
        else if ((int)EBJackCrazyResult.SAME_SITDOWN == para.result)
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00527_PlayerSeatDown"),
                () => { },
                null);
        }
    }

    // 所有玩家信息通知
    private void AllPlayerInfoHandler(int result, BJackCrazyRespParaPlayerInfo para)
    {
        // Stores the page in the model before the signal fires, so listeners can read it from the
        // model too.
        BJCrazyModel.AllPlayerInfoData = para;
        SignalGetAllPlayerInfoFinish.Dispatch(para);
    }

    //==================== 客户端请求 ====================
    // 用户登录请求 
    public void RequestLoginRoom(int tid, int gameID = 0, int gameSerid = 0)
    {
        // Login is sent under SpecialRoomRequest, then ClientRequest is restored. The request
        // carries tid, the uid from Uin, game id, serial and the main player's info as UTF-8
        // bytes. Clearing the queue after sending drops broadcasts until the login reply calls
        // EnterGameScene.
        SetID((int)GameInfo.SocketType.SpecialRoomRequest);
        BJRoomReqProtocol subReq = GenRequestParam();
        subReq.room_req_data = new BJRoomReqMsg();
        subReq.room_req_data.login_room_req = new BJReqParaLoginRoom();
        subReq.room_req_data.login_room_req.tid = tid;
        subReq.room_req_data.login_room_req.uid = (int)GameInfo.Instance().Uin;
        subReq.room_req_data.login_room_req.game_id = gameID;
        subReq.room_req_data.login_room_req.game_serid = gameSerid;
        subReq.room_req_data.login_room_req.strinfo = Encoding.UTF8.GetBytes(GameSvrLogic.Instance().GetMainPlayerStringInfo());

        GameSvrLogic.SendDefaultProtocol(this);
        SetID((int)GameInfo.SocketType.ClientRequest);
        _notifyQueue = null;
    }

    // 用户踢出请求 
    public void RequestLeaveRoom()
    {
        // Sends the logout under ID 43722 and restores ClientRequest. It then clears the queue and
        // signals leave at once, without waiting for the reply; the reply handler clears the queue
        // and signals again.
        SetID(43722);
        BJReqParaLogoutRoom login = new BJReqParaLogoutRoom();
        BJRoomReqProtocol subReq = GenRequestParam();
        subReq.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        subReq.cmd = (int)BJackCrazyCmdType.Logout;
        subReq.room_req_data = new BJRoomReqMsg();
        subReq.room_req_data.logout_room_req = login;

        GameSvrLogic.SendDefaultProtocol(this);
        SetID((int)GameInfo.SocketType.ClientRequest);
        _notifyQueue = null;
        SignalLeaveRoom.Dispatch();
    }

    // 用户换桌请求 
    public void RequestSwitchTable()
    {
        // Same pattern as RequestLeaveRoom, but with ID 43723 and without clearing the queue. The
        // reply goes to UserSwitchTableHandler.
        SetID(43723);
        BJReqParaChangeRoom change = new BJReqParaChangeRoom();
        BJRoomReqProtocol subReq = GenRequestParam();
        subReq.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        subReq.cmd = (int)BJackCrazyCmdType.Change;
        subReq.room_req_data = new BJRoomReqMsg();
        subReq.room_req_data.change_room_req = change;

        GameSvrLogic.SendDefaultProtocol(this);
        SetID((int)GameInfo.SocketType.ClientRequest);
    }

    // 用户站起请求 
    public void RequestStand()
    {
        BJReqParaStand stand = new BJReqParaStand();
        BJRoomReqProtocol subReq = GenRequestParam();
        subReq.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        subReq.cmd = (int)BJackCrazyCmdType.Stand;
        subReq.room_req_data = new BJRoomReqMsg();
        subReq.room_req_data.stand_req = stand;

        GameSvrLogic.SendDefaultProtocol(this);
    }

    // 用户坐下请求 
    public void RequestSitDown(int seatId)
    {
        BJReqParaSitDown sitDown = new BJReqParaSitDown();
        sitDown.seat_id = seatId;
        BJRoomReqProtocol subReq = GenRequestParam();
        subReq.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        subReq.cmd = (int)BJackCrazyCmdType.SitDown;
        subReq.room_req_data = new BJRoomReqMsg();
        subReq.room_req_data.sitdown_req = sitDown;

        GameSvrLogic.SendDefaultProtocol(this);
    }

    // 客户端状态请求 
    public void RequestFetchRoom()
    {
        // Clearing the queue after sending drops broadcasts until the fetch reply's EnterGameScene
        // creates a new queue.
        BJReqParaFetchRoom fetch = new BJReqParaFetchRoom();
        BJRoomReqProtocol subReq = GenRequestParam();
        subReq.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        subReq.cmd = (int)BJackCrazyCmdType.Fetch;
        subReq.room_req_data = new BJRoomReqMsg();
        subReq.room_req_data.fetch_room_req = fetch;

        GameSvrLogic.SendDefaultProtocol(this);
        _notifyQueue = null;
    }

    // 下注请求
    public void RequestUserOperate(int type, int param, long money)
    {
        // Type, parameter and amount go to the server as given, and the reply reaches
        // UserOperateHandler.
        BJReqParaUserOpr userOpr = new BJReqParaUserOpr();
        userOpr.opr_type = type;
        userOpr.opr_param = param;
        userOpr.opr_money = money;
        BJRoomReqProtocol subReq = GenRequestParam();
        subReq.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        subReq.cmd = (int)BJackCrazyCmdType.UserOpr;
        subReq.room_req_data = new BJRoomReqMsg();
        subReq.room_req_data.user_opr_req = userOpr;

        GameSvrLogic.SendDefaultProtocol(this);
    }
    
    /// 房内聊天请求
    public void RequestChat(int iType, int _chat_id, uint dstUin = 0, byte[] _chat_message = null)
    {
        // Reads the tid from TableData, so a table must be loaded first. Replies come back as
        // TalkOnTable, which OnRecv ignores.
        BJReqParaTalkOnTable chat = new BJReqParaTalkOnTable();
        chat.lid = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        chat.tid = BJCrazyModel.TableData.tid;
        chat.dst_uid = (int)dstUin;
        chat.chat_type = iType;
        chat.chat_id = _chat_id;
        chat.chat_message = _chat_message;

        var subReq = GenRequestParam();
        subReq.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        subReq.cmd = (int)BJackCrazyCmdType.TalkOnTable;
        subReq.room_req_data = new BJRoomReqMsg();
        subReq.room_req_data.chat_on_table_req = chat;

        GameSvrLogic.SendDefaultProtocol(this);
    }

    public void RequestGetPlayerList(int offset)
    {
        // Asks for the player list starting at offset, and AllPlayerInfoHandler stores the reply.
        BJReqParaPlayerInfo req = new BJReqParaPlayerInfo();
        req.offset = offset;
        BJRoomReqProtocol subReq = GenRequestParam();
        subReq.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        subReq.cmd = (int)BJackCrazyCmdType.GetAllPlayer;
        subReq.room_req_data = new BJRoomReqMsg();
        subReq.room_req_data.player_info_req = req;

        GameSvrLogic.SendDefaultProtocol(this);
    }

    // ============================================

    // 切换场景
    private void EnterGameScene()  
    {
        _notifyQueue = new Queue<BJackCrazyNotifyGameNotify>();     // 重新拉取状态时重置队列，确保状态不丢失

        // Loads the scene only when it isn't already current, so a table switch or refetch stays
        // in place while still getting a fresh queue.
        if (Application.loadedLevelName != "BlackJackCrazyScene")
        {
            SceneManager.GetInstance().LoadLevel("BlackJackCrazyScene", false);
        }
    }

    // 协议数据赋值
    private void CopyProtoToData(object newObj, object oldObj)
    {
        // Fills each public field of newObj from the same-named property of oldObj. Null values
        // copy as null and equal types are assigned directly. Enums are converted through int.
        // List<> properties become new lists of the field's element type with each element copied
        // recursively. Any other type gets a new instance that is filled recursively. Missing
        // properties and per-field exceptions are logged and skipped, so one bad field does not
        // stop the rest.
        if (oldObj == null)
        {
            return;
        }
        if (newObj == null)
        {
            newObj = Activator.CreateInstance(newObj.GetType());
        }

        List<System.Reflection.FieldInfo> fields = new List<System.Reflection.FieldInfo>(newObj.GetType().GetFields());
        foreach (System.Reflection.FieldInfo info in fields)
        {
            System.Reflection.PropertyInfo protoInfo = oldObj.GetType().GetProperty(info.Name);
            if (protoInfo == null)
            {
                Log.E(ELogTag.BlackJackCrazy, string.Format("CopyProtoData: {0} 没找到对应的PropertyInfo={1}", newObj.GetType(), info.Name));
                continue;
            }
            try
            {
                if (protoInfo.GetValue(oldObj, null) == null)
                {
                    info.SetValue(newObj, null);
                }
                //1:如果两个类型相同：直接赋值
                else if (protoInfo.PropertyType == info.FieldType)
                {
                    info.SetValue(newObj, protoInfo.GetValue(oldObj, null));
                }
                //2:枚举类型
                else if (info.FieldType.IsEnum)
                {
                    //proto的枚举是int32，所以直接转成int然后类型转换成要copy的枚举类型
                    int enumValue = (int)Convert.ChangeType(protoInfo.GetValue(oldObj, null), typeof(int));
                    info.SetValue(newObj, Enum.ToObject(info.FieldType, enumValue));
                }
                //3:如果是proto的repeat，那么对应的就是list的保护类型，然后返回List<>类型
                else if (protoInfo.PropertyType.IsGenericType && protoInfo.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    System.Collections.IList oldLst = (System.Collections.IList)Activator.CreateInstance(info.FieldType);
                    System.Collections.IList newLst = (System.Collections.IList)protoInfo.GetValue(oldObj, null);
                    foreach (object data in newLst)
                    {
                        object newData = Activator.CreateInstance(info.FieldType.GetGenericArguments()[0]);
                        CopyProtoToData(newData, data);
                        oldLst.Add(newData);
                    }
                    info.SetValue(newObj, oldLst);
                }
                else
                {
                    info.SetValue(newObj, Activator.CreateInstance(info.FieldType));
                    CopyProtoToData(info.GetValue(newObj), protoInfo.GetValue(oldObj, null));
                }
            }
            catch (Exception e)
            {
                Log.E(ELogTag.BlackJackCrazy, string.Format("CopyProtoData: {0}: copy exception,fieldName={1}, error={2}", newObj.GetType(), info.Name, e.ToString()));
            }
        }
    }
}
