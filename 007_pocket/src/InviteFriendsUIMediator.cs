/*
 * Runs the invite-friends flow. ShowInviteFriendSignal(entryFee, maxMoney) stores the values and
 * asks for the friend list. The list-ready GetFriendsListSignal then filters the friends and fills
 * InviteFriendsUI. An InviteFriendPlaySignal from a row sends a "Room.inviteToPlay" HTTP request,
 * and OnReciev passes the result to the view. Ids invited with success are kept in
 * _gameFriendInfoList and left out of later lists until ClearFriendInfoListSignal empties it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using pocket.orange.com;

/// <summary>
/// Plain field holder for an invite record; RspInviteFriendSignal carries it as its payload.
/// </summary>
public class PlayerLogMes
{
    public Int32 Tid;
    public Int32 GameId;
    public Int32 GameSerid;
    public Int32 Fid;
    public Int32 RoomLevel;
    public String FName;
}
public class InviteFriendsUIMediator : Mediator
{
    [Inject]
    public InviteFriendsUI View { get; set; }

    [Inject]
    public ShowInviteFriendSignal ShowInviteFriendSignal { get; set; }

    [Inject]
    public GetFriendsList_Signal GetFriendsList { get; set; }

    [Inject]
    public InviteFriendPlaySignal InviteFriendSignal { get; set; }

    [Inject]
    public IFriendModel FriendModel { get; set; }

    [Inject]
    public GetFriendsListSignal GetFriendsListRespSignal { get; set; }

    [Inject]
    public ClearFriendInfoListSignal ClearFriendInfoListSignal { get; set; }

    [Inject]
    public IBJackModel BjackModel{get;set;}

    /// <summary>
    /// These two values are set by ResInviteFriends and read by ShowInviteFriends.
    /// </summary>
    private Int32 _entryFee;
    private Int64 _maxMoney;
    private Dictionary<int, FriendInfo> _gameFriendList = new Dictionary<int, FriendInfo>();
    /// <summary>
    /// Holds only keys: ids of friends already invited with success, each mapped to an empty
    /// FriendInfo.
    /// </summary>
    private Dictionary<int, FriendInfo> _gameFriendInfoList = new Dictionary<int, FriendInfo>();

    public override void OnRegister()
    {
        base.OnRegister();

        GetFriendsListRespSignal.AddListener(ShowInviteFriends);
        ShowInviteFriendSignal.AddListener(ResInviteFriends);
        InviteFriendSignal.AddListener(SendInvite);
        ClearFriendInfoListSignal.AddListener(ClearFriendInfoList);
    }

    /// <summary>
    /// GameInfo's lid is converted to Int32 and sent as the request's "lid" field.
    /// </summary>
    void SendInvite(int id)
    {
        InviteFriend(id, Convert.ToInt32(GameInfo.Instance().lid), OnReciev);
    }

    /// <summary>
    /// Builds the panel if needed, hooks its close handlers, filters the friends, then shows them.
    /// </summary>
    private void ShowInviteFriends()
    {
        View.Initialize();
        View.Inti();
        AddGameFriendList(_entryFee, _maxMoney);
        View.RefreshInviteFriendInfo(_gameFriendList);
    }

    private void ResInviteFriends(Int32 entryFee, Int64 Maxmoney)
    {
        GetFriendsList.Dispatch();
        _entryFee = entryFee;
        _maxMoney = Maxmoney;
    }

    /// <summary>
    /// 响应服务器的返回
    /// </summary>
    /// <param name="playerid"></param>
    /// <param name="defeatCase"></param>
    private void OnReciev(Int32 playerid, Int32 defeatCase)
    {
        // On success the id is recorded so the next list rebuild leaves that friend out.
        if (playerid != 0)//邀请成功
        {
            if (!_gameFriendInfoList.ContainsKey(playerid))
            {
                _gameFriendInfoList.Add(playerid, new FriendInfo());
            }

            View.OnReciev(playerid, defeatCase);
        }
        else
        {
            View.OnReciev(0, defeatCase);
        }
    }

    public override void OnRemove()
    {
        base.OnRemove();
        ShowInviteFriendSignal.RemoveListener(ResInviteFriends);
        GetFriendsListRespSignal.RemoveListener(ShowInviteFriends);
        InviteFriendSignal.RemoveListener(SendInvite);
        ClearFriendInfoListSignal.RemoveListener(ClearFriendInfoList);
    }

    /// <summary>
    /// The inner game_param holds the invited friend and the current blackjack table, mode, room
    /// level and game serial. The outer map holds lid, the method name and the session key. The
    /// callback runs only when the reply is non-null JSON that contains "code".
    /// </summary>
    internal void InviteFriend(Int32 fid, Int32 type, Action<Int32, Int32> callBack)
    {
        Dictionary<string, object> gameParam = new Dictionary<string, object>();
        Dictionary<string, object> dic = new Dictionary<string, object>();      
        dic.Add("fid", fid);
        dic.Add("tid", GameInfo.Instance().CurBlackJackTid);
        dic.Add("game_id", (Int32)GameInfo.Instance().CurBlackJackMode);
        dic.Add("room_level", GameInfo.Instance().CurBlackJackRoomLevel);
        dic.Add("game_serid", GameInfo.Instance().CurBlackJackGameSerid);
        gameParam.Add("game_param", dic);
        gameParam.Add("lid", type);
        gameParam.Add("method", "Room.inviteToPlay");
        gameParam.Add("sesskey", GameInfo.Instance().SessKey);

        string url = GameInfo.Instance().ReqInterfaceUrl;
        HttpHelper.RequestSend(url, gameParam, delegate(string result, Dictionary<string, object> jsonObjects)
        {
            if (jsonObjects != null)
            {
                string jsonStr = MiniJSON.Json.Serialize(jsonObjects);
                if (jsonObjects.ContainsKey("code"))
                {
                    Int32 state = Convert.ToInt32(jsonObjects["code"]);
                    // For code 1 the callback gets the friend id and 1. Any other code is passed
                    // as the failure case, with id 0.
                    if (state == 1)
                    {
                        if (callBack != null)
                        {
                            callBack(fid, state);
                        }
                    }
                    else
                    {
                        callBack(0, state);
                    }
                }
            }
        });
    }

    /// <summary>
    /// Rebuilds _gameFriendList from FriendModel.GameFriendList2, then drops ids already invited.
    /// </summary>
    private void AddGameFriendList(Int32 entryFee, Int64 maxMoney)
    {
        _gameFriendList.Clear();
        if (FriendModel.GameFriendList2 != null)
        {
            foreach (var item in FriendModel.GameFriendList2)
            {
                Log.D(ELogTag.UnityLog, "可以邀请的好友的列表: ID: " + item.Value.fid + " Money: " + item.Value.money + " item.Value.isOnline " + item.Value.isOnline + " tem.Value.roomid " + item.Value.roomid);
                // A friend is kept only if isOnline is 1, roomid is 0 and money is strictly above
                // the entry fee. With entryFee 500, money 500 is left out and 501 is kept.
                if (item.Value.isOnline == 1 && item.Value.roomid == 0 && item.Value.money > entryFee)
                {
                    _gameFriendList.Add(item.Key, item.Value);
                }
            }
        }

        if (_gameFriendInfoList != null)
        {
            foreach (var item in _gameFriendInfoList)
            {
                if (_gameFriendList.ContainsKey(item.Key))
                {
                    _gameFriendList.Remove(item.Key);
                }
            }
        }
    }

    /// <summary>
    /// Lets earlier invited friends appear in the invite list again.
    /// </summary>
    private void ClearFriendInfoList()
    {
        _gameFriendInfoList.Clear();
    }
}
