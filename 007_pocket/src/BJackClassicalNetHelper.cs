/*
 * Sends a classic blackjack room's requests and routes its responses. Each response is copied by
 * reflection from protobuf objects into plain data classes and dispatched on cmd. Login, fetch and
 * table-switch answers fill BJackClassicalModel, and then EnterGameScene creates the static notify
 * queue and loads the scene before SignalFetchDataFinish fires. Game notifications are queued only
 * while that queue exists and are pulled one at a time through PickOneEvent. Leave, login and
 * fetch requests drop the queue, so events that arrive before the next room setup are discarded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using System.Reflection;
using strange.extensions.signal.impl;
using com.orange.ixvelin.bgame;
using pocket.orange.com;

public class BJackClassicalNetHelper : SimpleProtobufProtocol<PbCLBJRoomMsgPara.BJRoomReqProtocol, PbCLBJRoomMsgPara.BJRoomRespProtocol, PbCLBJRoomMsgParaSerializer>
{
    /// <summary>
    /// Fired on a leave request, again on the logout response, and from dialog callbacks when a
    /// room cannot be used.
    /// </summary>
    public static Signal SignalLeaveRoom = new Signal();       //离开
    public static Signal SignalFetchDataFinish = new Signal(); //基础数据准备完成，准备拉取游戏事件数据
    [Inject]
    public LockAllRoomSignal LockAllRoom { get; set; }
    [Inject]
    public ShowMarketSignal ShowMarket { get; set; }
    [Inject]
    public BJackClassicalModel BJClassicalModel { set; get; }
    [Inject]
    public ClearFriendInfoListSignal ClearFriendInfoListSinal { set; get; }
    /// <summary>
    /// RequestLoginRoom, RequestLeaveRoom and RequestSwitchTable set this ID for their own send and
    /// restore 4370 afterwards; the other requests send with whatever value is current.
    /// </summary>
    private int _id;
    public override int GetID()
    {
        return _id;
    }
    public void SetID(int val)
    {
        _id = val;
    }
    // protocol type
    protected override byte msgTargetType
    {
        get
        {
            return 239;
        }
    }
    protected override int bufferSize
    {
        get { return 1024; }
    }

    /// <summary>
    /// Static, so every instance shares it; null means no room is set up, and only EnterGameScene
    /// creates it.
    /// </summary>
    static private Queue<BJackClassicalGameNotify> _notifyQueue;

    public void ControllerInit()
    {

    }

    public void ControllerDestroy()
    {

    }

    public BJackClassicalGameNotify PickOneEvent()
    {
        // Returns null both when the queue is empty and when it is missing; IsNetworkReady tells
        // the two cases apart.
        if (_notifyQueue != null && _notifyQueue.Count > 0)
            return _notifyQueue.Dequeue();
        return null;
    }

    /// <summary>
    /// True from EnterGameScene until the next login, leave or fetch request or the next logout
    /// response.
    /// </summary>
    public bool IsNetworkReady()
    {
        return _notifyQueue != null;
    }

    public override void OnTimeout(Delegate callback, object reqPara, object extraPara)
    {
        base.OnTimeout(callback, reqPara, extraPara);

        Log.W(ELogTag.BlackJackClassical, "请求超时！");
    }

    protected override void OnRecv(PbCLBJRoomMsgPara.BJRoomRespProtocol iResponse)
    {
        if (iResponse == null)
        {
            return;
        }

        Log.D(ELogTag.BlackJackClassical, "服务端原始数据：" + (BJackClassicalCmdType)iResponse.cmd + " " + JsonConvert.SerializeObject(iResponse));

        // Handlers work on a copy built in the data classes. Only the room_resp_data member that
        // matches cmd is passed on, and heartbeat, chat and unknown commands end with no action.
        var res = new BJackClassicalRoomRespProtocol();
        CopyProtoToData(res, iResponse);
        // handler
        if (res.cmd == (int)BJackClassicalCmdType.CMD_GAME_NOTIFY)
        {
            GameNotifyDetailHandler(res.result, res.room_resp_data.game_notify);
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_BET)
        {
            UserBetHandler(res.result, res.room_resp_data.bet_resp);
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_THIRTEEN)
        {
            UserThirteenHandler(res.result, res.room_resp_data.thirteen_resp);
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_USER_OR)
        {
            UserOperateHandler(res.result, res.room_resp_data.user_opr_resp);
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_FETCH_ROOM)
        {
            UserFetchRoomHandler(res.result, res.room_resp_data.fetch_room_resp);
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_LOGIN_ROOM)
        {
            UserEnterRoomHandler(res.result, res.room_resp_data.login_room_resp);
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_LOGOUT_ROOM)
        {
            UserLeaveRoomHandler(res.result, res.room_resp_data.logout_room_resp);
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_CHANGE_ROOM)
        {
            UserSwitchTableHandler(res.result, res.room_resp_data.change_room_resp);
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_STAND)
        {
            UserStandHandler(res.result, res.room_resp_data.stand_resp);
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_SITDOWN)
        {
            UserSitDownHandler(res.result, res.room_resp_data.sitdown_resp);
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_HEARTBEAT)
        {
        }
        else if (res.cmd == (int)BJackClassicalCmdType.CMD_USER_TALK_ON_TALBE)
        {
        }
    }

    void GameNotifyDetailHandler(int result, BJackClassicalGameNotify para)
    {
        // Notifications that arrive before EnterGameScene, or after the queue is dropped, are lost
        // rather than buffered.
        if (_notifyQueue != null)
            _notifyQueue.Enqueue(para);
    }

    void UserBetHandler(int result, BJackClassicalRespParaBet para)
    {

    }

    void UserThirteenHandler(int result, BJackClassicalRespParaThirteen para)
    {
        Log.D(ELogTag.BlackJackClassical, "返回+-13操作结果  result:{0}  para:{1}", result, para.reserve);
    }

    void UserOperateHandler(int result, BJackClassicalRespParaUserOpr para)
    {

    }

    void UserFetchRoomHandler(int result, BJackClassicalRespParaFetchRoom para)
    {
        // A nonzero result does nothing here.
        if (result == 0)
        {
            if (para.is_in_table)
            {
                // Config and table are stored before the seat check, because GetPlayerInfo reads
                // TableData.
                BJClassicalModel.GameConfig = para.game_config;
                BJClassicalModel.TableData = para.table_data;

                if (BJClassicalModel.GetPlayerInfo(GameInfo.Instance().Uin) != null)
                    GameSvrLogic.Instance().PlayerSitInRoom();

                // EnterGameScene runs first so that the queue exists when SignalFetchDataFinish
                // listeners start pulling events.
                EnterGameScene();
                SignalFetchDataFinish.Dispatch();
            }
            else
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00113_GameEnd"), () =>
                    {
                        SignalLeaveRoom.Dispatch();
                    }, null, DialogMessage.CloseBtnCB.None, true);
            }
        }
    }

    void UserEnterRoomHandler(int result, BJackClassicalRespParaLoginRoom para)
    {
        // Branches on the result inside the login payload, not on the outer result passed in.
        if (para.result == 0)
        {
            // A success code without table data is handled as a failed entry: the dialog's confirm
            // leaves the room, and the room lock is released before returning.
            if (para.table_data == null)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00163_LeaveData"), () =>
                    {
                        SignalLeaveRoom.Dispatch();
                    }, null, DialogMessage.CloseBtnCB.None, true);
                LockAllRoom.Dispatch(false);
                return;
            }
            ShareManager.Instance.ClearWinRecord();

            // Records the table's game serial, table id, room level and mode in the shared
            // GameInfo singleton.
            GameInfo.Instance().CurBlackJackGameSerid = para.table_data.game_serid;
            GameInfo.Instance().CurBlackJackTid = para.table_data.tid;
            GameInfo.Instance().CurBlackJackRoomLevel = para.game_config.room_level;
            GameInfo.Instance().CurBlackJackMode = (GameInfo.BlackJackMode)para.game_config.game_id;

            // Clears both leave flags left over from a previous room before the new state is
            // loaded.
            BJClassicalModel.IsOutRoom = false;
            BJClassicalModel.IsLeaving = false;
            BJClassicalModel.GameConfig = para.game_config;
            BJClassicalModel.TableData = para.table_data;
            if (BJClassicalModel.GetPlayerInfo(GameInfo.Instance().Uin) != null)
                GameSvrLogic.Instance().PlayerSitInRoom();

            EnterGameScene();
            SignalFetchDataFinish.Dispatch();
        }
        else
        {
            // Codes 2 and 8 show the same join error, code 7 shows a minimum-ante dialog whose
            // confirm opens the market, and other codes show nothing; SignalLeaveRoom follows in
            // every case.
            if (para.result == 2)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00590_JoinRoomError"), null, null, DialogMessage.CloseBtnCB.None, true);
            }
            else if (para.result == 7)
            {
                string min_ante = string.Empty;
                // This failure path never sets GameConfig, so it reads whatever an earlier
                // response stored; the text gets an empty string when no positive minimum is
                // known.
                if (BJClassicalModel != null && BJClassicalModel.GameConfig != null && BJClassicalModel.GameConfig.min_ante > 0)
                {
                    min_ante = BJClassicalModel.GameConfig.min_ante.ToString();
                }
                MessageManager.GetInstance().Dialog(string.Format(LauguageMgr.GetInstance().ShowText("00026_DescLabel"), min_ante), 
                    () =>
                    {
                        ShowMarket.Dispatch(null);
                    },
                () =>
                {

                }, DialogMessage.CloseBtnCB.None, true);
            }
            else if (para.result == 8)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00590_JoinRoomError"), null, null, DialogMessage.CloseBtnCB.None, true);
            }

            SignalLeaveRoom.Dispatch();
        }
        // Runs on success and on failure; only the missing-table branch releases the lock earlier
        // and returns.
        LockAllRoom.Dispatch(false);
    }

    void UserLeaveRoomHandler(int result, BJackClassicalRespParaLogoutRoom para)
    {
        // The queue is dropped first, so notifications still arriving after logout are discarded.
        _notifyQueue = null;

        SignalLeaveRoom.Dispatch();

        ClearFriendInfoListSinal.Dispatch();
    }

    void UserSwitchTableHandler(int result, BJackClassicalRespParaChangeRoom para)
    {
        // IsOutRoom is set before the dialog, and only the dialog's confirm callback leaves the
        // room.
        if (para.result == (int)BJackClassicalOprResult.RESULT_USER_CHANGE_ROOM_EMPTY_ONLY_1) // 桌子内只有一个人并且就是自己
        {
            BJClassicalModel.IsOutRoom = true;
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00165_LeaveData"), () =>
                {
                    SignalLeaveRoom.Dispatch();
                }, null, DialogMessage.CloseBtnCB.None, true);
        }
        else if (para.result != 0)
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00084_NoChangeTable"), null, null, DialogMessage.CloseBtnCB.None, true);
        }
        else
        {
            BJClassicalModel.IsOutRoom = false;
            // Only the table is replaced, so GameConfig from the previous table is kept.
            // EnterGameScene builds a fresh queue, discarding unread events, and skips the load
            // when the scene is already current.
            BJClassicalModel.TableData = para.table_data;
            EnterGameScene();
            SignalFetchDataFinish.Dispatch();
            ClearFriendInfoListSinal.Dispatch();
        }
    }

    void UserStandHandler(int result, BJackClassicalRespParaStand para)
    {

    }

    void UserSitDownHandler(int result, BJackClassicalRespParaSitDown para)
    {
        // Codes other than success and the two handled below are ignored; both dialogs close with
        // empty callbacks.
        if (para.result == 0)
        {
            GameSvrLogic.Instance().PlayerSitInRoom();
        }
        else if (para.result == (int)BJackClassicalOprResult.RESULT_USER_SITDOWN_EMPTY)
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00163_LeaveData"), () =>
                {

                }, null, DialogMessage.CloseBtnCB.None, true);
        }
        else if (para.result == (int)BJackClassicalOprResult.RESULT_USER_SITDOWN_SEATED)
        {
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00527_PlayerSeatDown"), () =>
                {
                }, null, DialogMessage.CloseBtnCB.None, true);
        }
    }

    public void RequestLoginRoom(int tid, int gameID = 0, int gameSerid = 0)
    {
        SetID(43701);
        var req = GenRequestParam();

        req.room_req_data = new PbCLBJRoomMsgPara.BJRoomReqMsg();
        req.room_req_data.login_room_req = new PbCLBJRoomMsgPara.BJReqParaLoginRoom();
        req.room_req_data.login_room_req.tid = tid;
        req.room_req_data.login_room_req.uid = (int)GameInfo.Instance().Uin;
        req.room_req_data.login_room_req.game_id = gameID;
        req.room_req_data.login_room_req.game_serid = gameSerid;
        // The player's string info is sent as UTF-8 bytes; the TableData setter later decodes each
        // seat's strinfo the same way, as JSON.
        req.room_req_data.login_room_req.strinfo = Encoding.UTF8.GetBytes(GameSvrLogic.Instance().GetMainPlayerStringInfo());
           
        GameSvrLogic.SendDefaultProtocol(this);
        SetID(4370);

        // Clears the queue after sending, so events are dropped until the login response runs
        // EnterGameScene.
        _notifyQueue = null;
    }

    public void RequestLeaveRoom()
    {
        SetID(43702);
        var para = new PbCLBJRoomMsgPara.BJReqParaLogoutRoom();
        // Like the other requests, this fills the object returned by GenRequestParam and only then
        // calls SendDefaultProtocol(this).
        var req = GenRequestParam();
        req.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req.cmd = (int)BJackClassicalCmdType.CMD_USER_LOGOUT_ROOM;
        req.room_req_data = new PbCLBJRoomMsgPara.BJRoomReqMsg();
        req.room_req_data.logout_room_req = para;
        GameSvrLogic.SendDefaultProtocol(this);
        SetID(4370);
        _notifyQueue = null;
        // Fires right away without waiting for the server, and fires again from
        // UserLeaveRoomHandler when the logout answer arrives.
        SignalLeaveRoom.Dispatch();
    }

    public void RequestSwitchTable()
    {
        SetID(43703);
        var para = new PbCLBJRoomMsgPara.BJReqParaChangeRoom();
        var req = GenRequestParam();
        req.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req.cmd = (int)BJackClassicalCmdType.CMD_USER_CHANGE_ROOM;
        req.room_req_data = new PbCLBJRoomMsgPara.BJRoomReqMsg();
        req.room_req_data.change_room_req = para;
        GameSvrLogic.SendDefaultProtocol(this);
        SetID(4370);
    }

    public void RequestStand()
    {
        var para = new PbCLBJRoomMsgPara.BJReqParaStand();
        var req = GenRequestParam();
        req.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req.cmd = (int)BJackClassicalCmdType.CMD_USER_STAND;
        req.room_req_data = new PbCLBJRoomMsgPara.BJRoomReqMsg();
        req.room_req_data.stand_req = para;
        GameSvrLogic.SendDefaultProtocol(this);
    }

    public void RequestSitDown(int seatId)
    {
        var para = new PbCLBJRoomMsgPara.BJReqParaSitDown();
        para.seat_id = seatId;
        var req = GenRequestParam();
        req.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req.cmd = (int)BJackClassicalCmdType.CMD_USER_SITDOWN;
        req.room_req_data = new PbCLBJRoomMsgPara.BJRoomReqMsg();
        req.room_req_data.sitdown_req = para;
        GameSvrLogic.SendDefaultProtocol(this);
    }

    public void RequestFetchRoom()
    {
        var para = new PbCLBJRoomMsgPara.BJReqParaFetchRoom();
        var req = GenRequestParam();
        req.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req.cmd = (int)BJackClassicalCmdType.CMD_USER_FETCH_ROOM;
        req.room_req_data = new PbCLBJRoomMsgPara.BJRoomReqMsg();
        req.room_req_data.fetch_room_req = para;
        GameSvrLogic.SendDefaultProtocol(this);

        // Fetching also drops the queue; the fetch response recreates it only when the player is
        // still at a table.
        _notifyQueue = null;
    }

    public void RequestBet(long money)
    {
        var para = new PbCLBJRoomMsgPara.BJReqParaBet();
        para.bet_money = money;
        var req = GenRequestParam();
        req.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req.cmd = (int)BJackClassicalCmdType.CMD_USER_BET;
        req.room_req_data = new PbCLBJRoomMsgPara.BJRoomReqMsg();
        req.room_req_data.bet_req = para;
        GameSvrLogic.SendDefaultProtocol(this);
    }

    public void RequestThirteen(int type)
    {
        var para = new PbCLBJRoomMsgPara.BJReqParaThirteen();
        para.thirteen_type = type;
        var req = GenRequestParam();
        req.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req.cmd = (int)BJackClassicalCmdType.CMD_USER_THIRTEEN;
        req.room_req_data = new PbCLBJRoomMsgPara.BJRoomReqMsg();
        req.room_req_data.thirteen_req = para;
        GameSvrLogic.SendDefaultProtocol(this);
    }

    /// <summary>
    /// type and param go unchanged into opr_type and opr_param; UserOperateHandler takes no action
    /// on the reply.
    /// </summary>
    public void RequestUserOperate(int type, int param)
    {
        var para = new PbCLBJRoomMsgPara.BJReqParaUserOpr();
        para.opr_type = type;
        para.opr_param = param;
        var req = GenRequestParam();
        req.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req.cmd = (int)BJackClassicalCmdType.CMD_USER_USER_OR;
        req.room_req_data = new PbCLBJRoomMsgPara.BJRoomReqMsg();
        req.room_req_data.user_opr_req = para;
        GameSvrLogic.SendDefaultProtocol(this);
    }

    public void RequestChat(int iType, int _chat_id, uint dstUin = 0, byte[] _chat_message = null)
    {
        var para = new PbCLBJRoomMsgPara.BJReqParaTalkOnTable();
        para.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        // Reads the table id from the model, so TableData must already be set; dstUin defaults to
        // 0.
        para.tid = BJClassicalModel.TableData.tid;
        para.dst_uid = (int)dstUin;
        para.chat_type = iType;
        para.chat_id = _chat_id;
        para.chat_message = _chat_message;
        var req = GenRequestParam();
        req.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req.cmd = (int)BJackClassicalCmdType.CMD_USER_TALK_ON_TALBE;
        req.room_req_data = new PbCLBJRoomMsgPara.BJRoomReqMsg();
        req.room_req_data.chat_on_table_req = para;
        GameSvrLogic.SendDefaultProtocol(this);
    }

    void EnterGameScene()
    {
        // Always a new, empty queue, which replaces any queue that still holds events.
        _notifyQueue = new Queue<BJackClassicalGameNotify>();

        // Loads the scene only when another level is current, so a table switch inside the scene
        // keeps it loaded.
        if (UnityEngine.Application.loadedLevelName != "BlackJackClassicalScene")
            SceneManager.GetInstance().LoadLevel("BlackJackClassicalScene", false);
    }

    // Obj is data structure
    private void CopyProtoToData(object newObj, object oldObj)
    {
        // Maps each public field of newObj to the source property that has the same name; a null
        // source copies nothing.
        if (oldObj == null)
            return;

        if (newObj == null)
            newObj = System.Activator.CreateInstance(newObj.GetType());

        var siList = new List<FieldInfo>(newObj.GetType().GetFields());
        foreach (FieldInfo fi in siList)
        {
            // A field with no matching source property is logged and left at its default.
            var oldPropertyInfo = oldObj.GetType().GetProperty(fi.Name);
            if (null == oldPropertyInfo)
            {
                Log.E(ELogTag.BlackJackClassical, string.Format("CopyProtoData: {0} 没找到对应的PropertyInfo={1}", newObj.GetType(), fi.Name));
                continue;
            }

            try
            {
                // The cases run in this order. A null value sets null. Equal types assign the
                // value as it is, so reference objects are shared. Enums go through int, so an int
                // status of 3 becomes the enum member with value 3. Lists with differing element
                // types rebuild each element recursively. Anything else gets a fresh instance of
                // the field type, filled recursively.
                if (oldPropertyInfo.GetValue(oldObj, null) == null)
                {
                    fi.SetValue(newObj, null);
                }
                else if (oldPropertyInfo.PropertyType == fi.FieldType)
                {
                    fi.SetValue(newObj, oldPropertyInfo.GetValue(oldObj, null));
                }
                else if (fi.FieldType.IsEnum)
                {
                    int intTemp = (int)Convert.ChangeType(oldPropertyInfo.GetValue(oldObj, null), typeof(int));

                    fi.SetValue(newObj, Enum.ToObject(fi.FieldType, intTemp));
                }
                else if (oldPropertyInfo.PropertyType.IsGenericType && oldPropertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    // The element type comes from the target field's generic argument; for
                    // example, the protobuf player list becomes a List<BJackClassicalPlayerInfo>,
                    // with each element copied by name.
                    IList collectNew = (IList)Activator.CreateInstance(fi.FieldType);
                    IList oldList = (IList)oldPropertyInfo.GetValue(oldObj, null);
                    foreach (var obj in oldList)
                    {
                        var newSubObj = Activator.CreateInstance(fi.FieldType.GetGenericArguments()[0]);
                        CopyProtoToData(newSubObj, obj);
                        collectNew.Add(newSubObj);
                    }

                    fi.SetValue(newObj, collectNew);
                }
                else
                {
                    fi.SetValue(newObj, System.Activator.CreateInstance(fi.FieldType));
                    CopyProtoToData(fi.GetValue(newObj), oldPropertyInfo.GetValue(oldObj, null));
                }
            }
            catch (Exception e)
            {
                // A failing field does not stop the rest: the exception is logged and the loop
                // moves on.
                Log.E(ELogTag.BlackJackClassical, string.Format("CopyProtoData: {0}: copy exception,fieldName={1}, error={2}",
                    newObj.GetType(), fi.Name, e.ToString()));
            }
        }
    }

}
