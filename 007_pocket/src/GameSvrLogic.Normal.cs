using System;
using System.Collections.Generic;
using PbRoomMsgPara;

/// <summary>
/// The normal (grab-banker) room's requests: socket requests through BJRoomProtocolHandler (replies
/// and game notifies arrive in its OnRecv), the tutorial reward over HTTP, and the player's money
/// refresh after a round.
/// </summary>
public partial class GameSvrLogic
{
    private static BJRoomProtocolHandler NormalRoom()
    {
        return ProtocolManager.Instance().GetProtocol<BJRoomProtocolHandler>();
    }

    /// <summary>Sends one room request on the room channel, its body filled by fill.</summary>
    private static void SendNormalRoom(BJRoomProtocolType cmd, Action<PbBJRoomMsgPara.BJRoomReqMsg> fill)
    {
        BJRoomProtocolHandler pro = NormalRoom();
        if (pro == null)
        {
            return;
        }
        PbBJRoomMsgPara.BJRoomReqProtocol req = pro.GenRequestParam();
        req.lid = PlayerDataUtil.ClientTypeToPlatId((int)GameInfo.Instance().ClinetType);
        req.cmd = (int)cmd;
        req.room_req_data = new PbBJRoomMsgPara.BJRoomReqMsg();
        fill(req.room_req_data);
        SendDefaultProtocol(pro);
    }

    public void ReqTOUserLeaveRoom()
    {
        BJRoomProtocolHandler pro = NormalRoom();
        if (pro != null)
        {
            pro.RequestLeaveRoom();
        }
    }

    public void ReqTOUserSwitchTable()
    {
        BJRoomProtocolHandler pro = NormalRoom();
        if (pro != null)
        {
            pro.RequestSwitchTable();
        }
    }

    /// <summary>Asks for the table the player sits at (reply: FetchRoomHandler).</summary>
    public void ReqTOUserFetchRoom()
    {
        SendNormalRoom(BJRoomProtocolType.BJ_ROOM_PROTOCOL_TYPE_FETCH, m => m.fetch_room_req = new PbBJRoomMsgPara.BJReqParaFetchRoom());
    }

    /// <summary>Bids for the banker with that multiple (0: no bid).</summary>
    public void ReqTOUserQiangZhuang(int multi)
    {
        SendNormalRoom(BJRoomProtocolType.BJ_ROOM_PROTOCOL_TYPE_QIANGZHUANG, m =>
        {
            m.upbanker_req = new PbBJRoomMsgPara.BJReqParaUpBanker();
            m.upbanker_req.upbanker_multi = multi;
        });
    }

    /// <summary>Bets that multiple of the base score.</summary>
    public void ReqTOUserXiazhu(int multi)
    {
        SendNormalRoom(BJRoomProtocolType.BJ_ROOM_PROTOCOL_TYPE_XIAZHU, m =>
        {
            m.bet_req = new PbBJRoomMsgPara.BJReqParaBet();
            m.bet_req.bet_multi = multi;
        });
    }

    /// <summary>1: one more card; 0: no more cards.</summary>
    public void ReqTOUserRequestCard(int getType)
    {
        SendNormalRoom(BJRoomProtocolType.BJ_ROOM_PROTOCOL_TYPE_REQUESTCARD, m =>
        {
            m.get_card_req = new PbBJRoomMsgPara.BJReqParaGetCard();
            m.get_card_req.get_type = getType;
        });
    }

    /// <summary>
    /// Player.get: the player's current coins and experience from the server into the pocket
    /// info and GameInfo (after a round or a treasure).
    /// </summary>
    public void PlayerGet()
    {
        Call("Player.get", new Dictionary<string, object>(), delegate(Dictionary<string, object> data)
        {
            if (data == null)
            {
                return;
            }
            long money = Long(data, "money");
            GameInfo.Instance().money = money;
            Pocket.CPocketPlayerInfo info = DataReader.GetInstance().GetPocketPlayerInfo();
            if (info != null)
            {
                info.llCoin64 = money;
                info.iExp = Int(data, "exp");
            }
            if (data.ContainsKey("status"))
            {
                // The treasure box's state {status, remainTime, rewardChip} (TreasurePanel).
                Messenger<int, Dictionary<string, object>>.Broadcast("Event_4031", Int(data, "status"), data);
            }
        });
    }

    /// <summary>
    /// Tutorial.reward: the reward for finishing the tutorial questions: (given, how many times the
    /// player has asked, coins added, new balance).
    /// </summary>
    public void TutorialReward(Action<bool, int, long, long> callback)
    {
        Call("Tutorial.reward", new Dictionary<string, object>(), delegate(Dictionary<string, object> data)
        {
            if (callback != null && data != null)
            {
                callback(Int(data, "is_get_reward") != 0, Int(data, "ctn"), Long(data, "add_money"), Long(data, "money"));
            }
        });
    }
}
