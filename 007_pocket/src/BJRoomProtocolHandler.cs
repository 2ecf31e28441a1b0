/*
 * Handles the blackjack room exchange with the table server. Each Request method builds one
 * protobuf request, switches the shared static protocol ID for that send, and restores the default
 * room-message ID afterward. Replies and server pushes arrive in OnRecv, which computes a ping
 * from the last encode time and then routes on the response cmd to one handler per message. The
 * handlers update the injected BJackModel and GameInfo, move between the home and blackjack
 * scenes, and tell views through Messenger events. Game notifications that arrive before the model
 * reports init finished are queued in BJackModel.BJackNotifyList, which the fetch and enter
 * handlers clear first.
 */
using System;
using System.Net.Sockets;
using System.Text;
using ProtoBuf;
using UnityEngine;

using PbRoomMsgPara;
using PbHallMsgPara;

using pocket.orange.com;

class BJRoomProtocolHandler : SimpleProtobufProtocol<PbBJRoomMsgPara.BJRoomReqProtocol, PbBJRoomMsgPara.BJRoomRespProtocol, PbBJRoomMsgParaSerializer>
{
    /// <summary>
    /// When the last request was encoded (SaveReqPara), so the ping is the time since that send.
    /// </summary>
    private int _sendMsgTime;

    /// <summary>
    /// The base EncodeImp calls this just before serialization, so the stamp marks each outgoing
    /// request; with several requests in flight, the ping is measured from the most recent one.
    /// </summary>
    protected override void SaveReqPara(PbBJRoomMsgPara.BJRoomReqProtocol reqPara)
    {
        _sendMsgTime = TimeHelper.CurrentTimeMeasured();
    }

	 /// <summary>
	 /// Returns the static id, so every instance reports whichever protocol ID the last SetID
	 /// chose; the Request methods rely on this to send under a specific ID.
	 /// </summary>
	 public override int GetID()
    {
        return id;
    }
    /// <summary>
    /// Writes the static field, so the change is seen by all instances of this handler, not just
    /// this one.
    /// </summary>
    public void SetID(int val)
    {
         id = val;
    }

	 // 新手引导专用接口
     public void OnRecvForTutorial(PbBJRoomMsgPara.BJRoomRespProtocol response)
     {
        // Lets tutorial code inject a prepared response, since OnRecv itself is protected; that
        // response gets the same ping and dispatch treatment as a real reply.
        OnRecv(response);
     }
     // 继承自Protobuf模版协议：收包处理函数
	protected override void OnRecv(PbBJRoomMsgPara.BJRoomRespProtocol response)
	{
        int curTime = TimeHelper.CurrentTimeMeasured();

        // Example: an encode stamped at 1000 and a reply read at 1150 give a ping of 150, in
        // TimeHelper's units; the value is computed on timeout too.
        int ping = curTime - _sendMsgTime;

        // A null response is how a timeout reaches this method: the ping up to this point is still
        // broadcast, and no handler runs.
        if (null == response)
        {
            Messenger<int>.Broadcast("Event_4050", ping);
            Log.D(ELogTag.BlackJack, "BJRoomProtocolHandler TimeOut");
            return;
        }

		// Runs for every non-null response before the cmd dispatch, whatever the cmd.
		ShowErrorDialog (response.result);

		// Each cmd reads only its own member of room_resp_data; a cmd with no branch here, such as
		// 109, is ignored.
		if (response.cmd == 100) {
			FetchRoomHandler (response.result, response.room_resp_data.fetch_room_resp);
		} else if (response.cmd == 101) {
			UserEnterRoomHandler (response.result, response.room_resp_data.login_room_resp);
		} else if(response.cmd == 102) {
			UserLeaveRoomHandler (response.result, response.room_resp_data.logout_room_resp);
		}else if(response.cmd == 103){
			UserSwitchTableHandler(response.result,response.room_resp_data.change_room_resp);
		}else if(response.cmd == 104){
			UserHeartBeatHandler(response.result,response.room_resp_data.user_heartbeat_resp,ping);
		}else if(response.cmd == 105){
			GameNotifyDetailHandler(response.result, response.room_resp_data.game_notify);
		} else if(response.cmd == 106){
            // Commands 106, 107 and 108 all only close the tutorial main view and read no payload.
            pocket.orange.com.TutorialManager.GetInstance().CloseMainView();
		}else if(response.cmd == 107){
            pocket.orange.com.TutorialManager.GetInstance().CloseMainView();
        }
        else if (response.cmd == 108)
        {
            pocket.orange.com.TutorialManager.GetInstance().CloseMainView();
        }
        else if (response.cmd == 110)
        {
            UserChatHandler(response.result, response.room_resp_data.chat_on_table_resp);
        }
    }

	void ShowErrorDialog (int iResult)
	{
	}

	/// <summary>
	/// Restores the player's table state. On success with is_in_table set, it syncs config and
	/// table data into the model and opens the blackjack scene. On success without a table, it
	/// reports that the game ended. Any other result only asks the game server to unlock gold.
	/// </summary>
	void FetchRoomHandler(int result,PbBJRoomMsgPara.BJRespParaFetchRoom para)
	{
        Log.D(ELogTag.BlackJack, "BJRespParaFetchRoom response.iReuslt:" + result);
		Log.D(ELogTag.BlackJack, "BJRespParaFetchRoom response.bOnTable:" + para.is_in_table);

        // Drops any game notifications queued before this reply, on every result.
        BJackModel.BJackNotifyList.Clear();
        
        if (result == (int)BJRoomResultCode.BJRESULT_SUCCESS)
        {
            if (para.is_in_table)
            {
                Log.D(ELogTag.BlackJack, "FetchRoomHandler RoomID:" + para.table_data.room_id);
                Log.D(ELogTag.BlackJack, "FetchRoomHandler TableID:" + para.table_data.tid);
                Log.D(ELogTag.BlackJack, "FetchRoomHandler TableStatus:" + para.table_data.status);

                Log.D(ELogTag.BlackJack, "FetchRoomHandler RoundIdx:" + para.table_data.round_index);
                Log.D(ELogTag.BlackJack, "FetchRoomHandler Time:" + para.table_data.start_count_down_time);
                Log.D(ELogTag.BlackJack, "FetchRoomHandler PlayerCount:" + para.table_data.player_count);

                for (int i = 0; i < para.table_data.player_count; i++)
                {
                    Log.D(ELogTag.BlackJack, string.Format("Player[{0}] dwUin{1}", i, para.table_data.player_list[i].uid));
                    Log.D(ELogTag.BlackJack, string.Format("Player[{0}] bSeatNum{1}", i, para.table_data.player_list[i].seat_id));
                    Log.D(ELogTag.BlackJack, string.Format("Player[{0}] bStatus{1}", i, para.table_data.player_list[i].status));
                }

                // Config is synced before table data, the same order the enter handler uses.
                BJackModel.SyncGameConfigData(para.game_config);
                Log.D(ELogTag.BlackJack, "FetchRoomHandler");
                BJackModel.SyncTableData(para.table_data);

                // The scene is loaded only when it is not already active, so a fetch while at the
                // table refreshes data without a reload; Event_4003 is broadcast in both cases.
                if (Application.loadedLevelName != "BlackJackScene")
                {
                    GameState.GetInstance().IsSelectRoomView = false;
                    SceneManager.GetInstance().LoadLevel("BlackJackScene", false);
                }

                Messenger.Broadcast("Event_4003");
            }
            else
            {
				// The scene change waits for the dialog callback, and the model is reset only if
				// the blackjack scene is the one that is loaded.
				MessageManager.GetInstance ().Dialog (LauguageMgr.GetInstance ().ShowText ("00113_GameEnd"), () => {
					if (Application.loadedLevelName == "BlackJackScene") {
						DataReader.GetInstance ().GetBJackModel ().Reset ();
						SceneManager.GetInstance ().LoadLevel ("HomeScene", false);
					}
				});

				// Here the gold unlock is requested only while the player model reports gold
				// locked, whereas the failure branch below requests it unconditionally.
				if (PlayerModel.IsGoldLock == true) {
					GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
				}
            }
        }
        else
        {
            GameSvrLogic.Instance().ReqUnLockGold(GameInfo.Instance().Uin);
        }
    }

	/// <summary>
	/// Branches on para.result; the outer result is only logged. On success it seats the player,
	/// syncs config and, when table data is present, records the room, table, level and mode in
	/// GameInfo before syncing the table and opening the scene.
	/// </summary>
	void UserEnterRoomHandler(int result,PbBJRoomMsgPara.BJRespParaLoginRoom para)
	{
        Log.D(ELogTag.BlackJack, "进入房间返回消息" + result);
		BJackModel.BJackNotifyList.Clear ();

        if (para.result == (int)BJEnterRoomResult.BJENTERR_SUCCEE)
        {
            GameSvrLogic.Instance().PlayerSitInRoom();

            // Config is synced before the null table check, so it stays applied even when the
            // handler returns early.
            BJackModel.SyncGameConfigData(para.game_config);

            //主角进台
            Log.D(ELogTag.BlackJack, "主角进入房间的返回消息 UserEnterRoomHandler.....................");

            if (para.table_data == null)
            {                
                // The room lock signal is dispatched with false before the dialog, as on the
                // failure path below.
                LockAllRoom.Dispatch(false);
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00163_LeaveData"), () => {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                });                
                return;
            }

            ShareManager.Instance.ClearWinRecord();

            GameInfo.Instance().CurBlackJackGameSerid = para.table_data.room_id;
            GameInfo.Instance().CurBlackJackTid = para.table_data.tid;
            // The room level comes from BJackModel.RoomId, not from this response.
            GameInfo.Instance().CurBlackJackRoomLevel = BJackModel.RoomId;
            // game_mode is cast straight to the BlackJackMode enum, so a value with no named
            // member is stored as it is.
            GameInfo.Instance().CurBlackJackMode = (GameInfo.BlackJackMode)para.game_config.game_mode;

            BJackModel.SyncTableData(para.table_data);

            if (Application.loadedLevelName != "BlackJackScene")
            {
                GameState.GetInstance().IsSelectRoomView = false;
                SceneManager.GetInstance().LoadLevel("BlackJackScene", false);
            }
            
            Messenger.Broadcast("Event_4003");
        }
        else
        {
            LockAllRoom.Dispatch(false);
            // Results 2, 7 and 8 get their own dialogs; any other failure code shows none but
            // still clears the lock and leaves the blackjack scene.
            if (para.result == 2)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00402_loginfail"));
            }
            else if (para.result == 7)
            {
				// The fee text is formatted with the current room config's EntryFee; the first
				// button opens the market through ShowMarket, and the second does nothing.
				MessageManager.GetInstance().Dialog(string.Format(LauguageMgr.GetInstance().ShowText("00026_DescLabel"), BJackModel.RoomCfg.EntryFee)
                    , () =>
                    {
                        ShowMarket.Dispatch(null);
                    }
                    , () =>
                    {
                       
                    }
                );               
            }
            else if (para.result == 8)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00403_loginfail"));
            }
            // This runs right after the dialog is shown, not from its callback, so a player at the
            // table is sent home at once.
            if (Application.loadedLevelName == "BlackJackScene")
            {
                SceneManager.GetInstance().LoadLevel("HomeScene", false);
            }
        }
    }

	/// <summary>
	/// Reads neither the result nor para: any logout reply resets the model and broadcasts
	/// Event_4002.
	/// </summary>
	void UserLeaveRoomHandler(int result,PbBJRoomMsgPara.BJRespParaLogoutRoom para)
	{
		Log.D(ELogTag.BlackJack, "退出房间返回:" + result);

        UnityEngine.Debug.Log("退出房间返回。。。");
		BJackModel.Reset ();
        Messenger.Broadcast("Event_4002");        
    }

	void UserSwitchTableHandler(int result,PbBJRoomMsgPara.BJRespParaChangeRoom para)
	{
		Log.D(ELogTag.BlackJack, "CRspTOUserSwitchTableMsgPara response.iReuslt:" + result);
        UnityEngine.Debug.Log("换桌 结果: " + para.result);
        // Only success touches model data. NOTROOM shows a dialog that returns to the home scene,
        // and any other result shows a notice while the player stays at the current table.
        if (para.result == (int)BJChangeRoomResult.BJCHATR_SUCCEE)
        {

            Log.D(ELogTag.NetMsg, "TOUserSwitchTable RoomID:" + para.table_data.room_id);
            Log.D(ELogTag.NetMsg, "TOUserSwitchTable TableID:" + para.table_data.tid);
            Log.D(ELogTag.NetMsg, "TOUserSwitchTable TableStatus:" + para.table_data.status);

            Log.D(ELogTag.NetMsg, "TOUserSwitchTable RoundIdx:" + para.table_data.round_index);
            Log.D(ELogTag.NetMsg, "TOUserSwitchTable Time:" + TimeHelper.ConvertUtcToDateTime((ulong)para.table_data.start_count_down_time));            
            Log.D(ELogTag.NetMsg, "TOUserSwitchTable bPlayerCount:" + para.table_data.player_count);

            for (int i = 0; i < para.table_data.player_count; i++)
            {
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] dwUin{1}", i, para.table_data.player_list[i].uid));
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] bCardCount{1}", i, para.table_data.player_list[i].card_count));
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] bSeatNum{1}", i, para.table_data.player_list[i].seat_id));
                Log.D(ELogTag.NetMsg, string.Format("Player[{0}] bStatus{1}", i, para.table_data.player_list[i].status));
            }

            Log.D(ELogTag.BlackJack, "换桌返回消息 ");
            // Success syncs the new table into the model and signals views with Event_4001,
            // whereas enter and fetch use Event_4003.
            BJackModel.SyncTableData(para.table_data);
            Messenger.Broadcast("Event_4001");
        }
        else if (para.result == (int)BJChangeRoomResult.BJCHATR_NOTROOM)
        {
            Log.D(ELogTag.BlackJack, "换桌返回消息 ");
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00165_LeaveData"), () => {
                if (Application.loadedLevelName == "BlackJackScene")
                {
                    SceneManager.GetInstance().LoadLevel("HomeScene", false);
                }
            });
        }
        else
        {            
            MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00084_NoChangeTable"));
        }
    }

	// 心跳包（延迟时间）
	void UserHeartBeatHandler(int result,PbBJRoomMsgPara.BJRespParaUserHeartBeat para, int ping)
	{
		Log.D(ELogTag.NetMsg,"BJRespParaUserHeartBeat response.iReuslt:"+result);
		Log.D(ELogTag.NetMsg,"BJRespParaUserHeartBeat response.now_time:"+para.now_time);
		Log.D(ELogTag.NetMsg,"BJRespParaUserHeartBeat ping:"+ping);
		// Uses the same event as the timeout path in OnRecv, so listeners receive a ping both from
		// a reply and from a timeout.
		Messenger<int>.Broadcast("Event_4050", ping);
		
	}

	//桌聊
	void UserChatHandler(int result,PbBJRoomMsgPara.BJRespParaTalkOnTable para)
	{
		Log.D(ELogTag.NetMsg,"CResponseTalkOnTable response.iReuslt:"+result);
		// Only the result code is broadcast; para is not read.
		Messenger<int>.Broadcast("Event_505",result);
	}

	//获取桌子详细信息
	void GameNotifyDetailHandler(int result,PbBJRoomMsgPara.BJNotifyGameNotify para)
	{
		Log.D(ELogTag.NetMsg,"CNotifyTOGameNotify response.iReuslt:"+result);
		Log.D(ELogTag.NetMsg,"CNotifyTOGameNotify bNotifyType:"+para.notify_type);
		Log.D(ELogTag.NetMsg, "CNotifyTOGameNotify loadedLevelName:" + Application.loadedLevelName);
        Debug.Log("GameNotifyDetailHandler result = " + result + "| notify_type = " + para.notify_type);

		// Until the model reports init finished, notifications are appended to the list in arrival
		// order instead of being broadcast.
		if(!BJackModel.BJackInitFinish){
			BJackModel.BJackNotifyList.Add (para);
		}else{
			Messenger<PbBJRoomMsgPara.BJNotifyGameNotify>.Broadcast("Event_4015", para);
		}
    }

    /// <summary>
    /// 处理网络超时。
    /// 每个有自定义收包函数回调的协议都需要增加对协议超时的处理。
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="reqPara"></param>
    /// <param name="extraPara"></param>
    public override void OnTimeout(Delegate callback, object reqPara, object extraPara)
    {
        base.OnTimeout(callback, reqPara, extraPara);
        
    }

    #region Send


    /// <summary>
    /// Sends a login under ID_JOKER_LOGIN_ROOM and restores the default ID once the send call
    /// returns; with the defaults, game_id and game_serid go out as 0.
    /// </summary>
    public void RequestLoginRoom(int tid,int gameID = 0,int gameSerid = 0)
	{
        SetID(ProctolId.ID_JOKER_LOGIN_ROOM);

        // GenRequestParam stores the new request in the base class, and that stored object is what
        // gets encoded, so filling req_main after this call edits the pending request.
        var req_main = GenRequestParam ();
		var login_room_req = new PbBJRoomMsgPara.BJReqParaLoginRoom ();
		
		login_room_req.tid = tid; //桌子编号
		login_room_req.uid = (int)GameInfo.Instance ().Uin; //自己ID
		login_room_req.game_id = gameID; //游戏模式
		login_room_req.game_serid = gameSerid;//房间id

		// 发送用户信息
		login_room_req.strinfo = System.Text.Encoding.UTF8.GetBytes(GameSvrLogic.Instance().GetMainPlayerStringInfo());

		req_main.room_req_data = new PbBJRoomMsgPara.BJRoomReqMsg ();
		req_main.room_req_data.login_room_req = login_room_req;

            GameSvrLogic.SendDefaultProtocol(this, null, null, null);

		// Restoring matters because id is static: a later send that sets no ID itself, such as
		// RequestChat, goes out under the room-message ID.
		SetID (ProctolId.ID_JOKER_ROOM_MESSAGE);
    }
	
	/// <summary>
	/// Follows the same set-ID, build, send, restore pattern as RequestLoginRoom, with lid derived
	/// from the client type and the logout cmd.
	/// </summary>
	public void RequestLeaveRoom()
	{
        SetID(ProctolId.ID_JOKER_LOGOUT_ROOM);

		var room_req = new PbBJRoomMsgPara.BJReqParaLogoutRoom ();
		
		var req_main = GenRequestParam ();
        req_main.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req_main.cmd = (int)BJRoomProtocolType.BJ_ROOM_PROTOCOL_TYPE_LOGOUT;
        req_main.room_req_data = new PbBJRoomMsgPara.BJRoomReqMsg ();
		req_main.room_req_data.logout_room_req = room_req;

        GameSvrLogic.SendDefaultProtocol(this, null, null, null);

        SetID (ProctolId.ID_JOKER_ROOM_MESSAGE);
	}

	/// <summary>
	/// Same pattern as RequestLeaveRoom, with the change-table cmd and an empty change request.
	/// </summary>
	public void RequestSwitchTable()
	{
        SetID(ProctolId.ID_JOKER_CHANGE_ROOM);

		var room_req = new PbBJRoomMsgPara.BJReqParaChangeRoom ();
		
		var req_main = GenRequestParam ();
        req_main.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req_main.cmd = (int)BJRoomProtocolType.BJ_ROOM_PROTOCOL_TYPE_CHANGE;
        req_main.room_req_data = new PbBJRoomMsgPara.BJRoomReqMsg ();
		req_main.room_req_data.change_room_req = room_req;
        
        GameSvrLogic.SendDefaultProtocol(this, null, null, null);

        SetID (ProctolId.ID_JOKER_ROOM_MESSAGE);
	}

	// 桌聊
	public void RequestChat(int iType, int _chat_id, uint dstUin = 0, byte[] _chat_message = null)
	{
		// Chat keeps the current protocol ID instead of switching it, and fills lid twice: once as
		// a short in the chat body and once on the outer request.
		var room_req = new PbBJRoomMsgPara.BJReqParaTalkOnTable ();
		
		room_req.lid = (short)PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
		// Reads tid from the model's current table, so table data must have been synced before
		// chatting.
		room_req.tid = BJackModel.GetTableData().tid;
		room_req.dst_uid = (int)dstUin;
		room_req.chat_type = iType;
		
		room_req.chat_id = _chat_id;
		
		room_req.chat_message = _chat_message;
		
		var req_main = GenRequestParam ();
		req_main.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
		req_main.cmd = (int)BJRoomProtocolType.ChatOnTable;
		req_main.room_req_data = new PbBJRoomMsgPara.BJRoomReqMsg ();
		req_main.room_req_data.chat_on_table_req = room_req;
		
		GameSvrLogic.SendDefaultProtocol(this, null, null, null);
	}
	
	#endregion

	/// <summary>
	/// Routes these requests to the pocket TF server entity type, whereas the find-table and
	/// login-hall handlers target the game server.
	/// </summary>
	protected override byte msgTargetType { get {  return (byte)EntityTypes.FE_POCKET_TFSVR;} }
	
	/// <summary>
	/// Sets only the size of the scratch buffer that EncodeImp allocates before serializing; a
	/// successful encode replaces that buffer with the serialized bytes.
	/// </summary>
	protected override int bufferSize { get { return 1024;}}

	 public BJRoomProtocolHandler()
    {
    }

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    [Inject]
    public IBJackModel BJackModel { get; set; }

    [Inject]
    public com.orange.ixvelin.bgame.LockAllRoomSignal LockAllRoom { get; set; }

    [Inject]
    public com.orange.ixvelin.bgame.FastBuyGoldSignal FastBuySignal { get; set; }

    [Inject]
    public ShowMarketSignal ShowMarket { get; set; }

    /// <summary>
    /// Starts as the room-message ID, the value each ID-switching Request method restores after its
    /// send.
    /// </summary>
    public static int id = ProctolId.ID_JOKER_ROOM_MESSAGE;//默认
}
