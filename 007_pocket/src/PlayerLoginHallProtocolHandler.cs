/*
 * Handles the hall-login reply and decides where the player goes next, based on the reply's tid
 * and the active scene. A positive tid means the player still has a blackjack table. From the
 * login scene, the table is remembered in GameInfo and home loads once room config arrives. From
 * home, the player is asked before rejoining, and from a game scene the table is rejoined at once.
 * Without a tid, room configs are requested, or a game scene is left for home.
 */
using System;
using System.Net.Sockets;
using ProtoBuf;
using UnityEngine;
using PbHallMsgPara;
using pocket.orange.com;

class PlayerLoginHallProtocolHandler:SimpleProtobufProtocol<PbHallMsgPara.ReqParaLoginHall, PbHallMsgPara.RespParaLoginHall,PbHallMsgParaSerializer>
{
    [Inject]
    public IBJackModel BJackModel { get; set; }

    protected override byte msgTargetType { get { return (byte)EntityTypes.FE_GAME_SERVER;} }

    protected override int bufferSize { get { return 1024;}}

    public static int id = ProctolId.ID_JOKER_PLAYER_LOGIN_HALL;//默认

       public override int GetID()
    {
        return id;
    }
    
	protected override void OnRecv(RespParaLoginHall respone)
	{
        Debug.Log(String.Format("PlayerLoginHallProtocolHandler OnRecv)"));
        // Cleared before the null check, so even an empty reply ends the forced-logout state.
        GameInfo.Instance().IsForceLogout = false;
        if (null == respone)
        {
            Debug.Log(String.Format("PlayerLoginHallProtocolHandler respone == null)"));
            return;
        }

        // Cancels the timer registered under this name once a reply arrives.
        GameTimer.GetInstance().UnRegister("PlayerReqLoginHall");

        // GoToBJ and Tid are reset on every non-null reply, so values from an earlier login never
        // carry over; they are set again only in the login scene with a positive tid.
        GameInfo.Instance().GoToBJ = false;
        GameInfo.Instance().Tid = 0;

        UnityEngine.Debug.Log("66: " + UnityEngine.Time.time.ToString());

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "LoginScene")
        {
            if (respone.tid > 0)
            {
                GameInfo.Instance().GoToBJ = true;
                GameInfo.Instance().Tid = respone.tid;
                GameInfo.Instance().CurBlackJackMode = (GameInfo.BlackJackMode)respone.game_id;

                // Config is fetched for the reply's mode, but the lookup below always uses
                // BlackJack_Normal with server_level; if no config matches, RoomId is left
                // unchanged and home still loads.
                GameSvrLogic.Instance().GetRoomConfig((int)GameInfo.Instance().CurBlackJackMode, () =>
                {

                    if (BJackModel.GetRoomCfgByID(respone.server_level, GameInfo.BlackJackMode.BlackJack_Normal) != null)
                    {
                        UnityEngine.Debug.Log("FUZHI....................");
                        GameState.GetInstance().CurGameMode = HOME_GAME_MODE.HOMEMODE_BLACKJACK;
                        BJackModel.RoomId = BJackModel.GetRoomCfgByID(respone.server_level, GameInfo.BlackJackMode.BlackJack_Normal).SceneId;
                    }

                    SceneManager.GetInstance().LoadLevel("HomeScene", false);
                });
            }
            else
            {
                // HomeScene is loaded only from the callback of the last of the three config
                // requests.
                GameSvrLogic.Instance().GetRoomConfig(1007);
                GameSvrLogic.Instance().GetRoomConfig(1009);
                GameSvrLogic.Instance().GetRoomConfig(1006, () => {
                    SceneManager.GetInstance().LoadLevel("HomeScene", false);
                });
            }         
        }        
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "HomeScene")
        {
            if (respone.tid > 0)
            {
                //弹出框询问重连且重连
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00116_GameStillIng"), () =>
                {
                    // Rejoining needs a config for server_level; without one, confirming the
                    // dialog does nothing.
                    if (BJackModel.GetRoomCfgByID(respone.server_level, GameInfo.BlackJackMode.BlackJack_Normal) != null)
                    {
                        GameState.GetInstance().CurGameMode = HOME_GAME_MODE.HOMEMODE_BLACKJACK;
                        BJackModel.RoomId = BJackModel.GetRoomCfgByID(respone.server_level, GameInfo.BlackJackMode.BlackJack_Normal).SceneId;
                        GameSvrLogic.Instance().ReqBJLoginRoom(respone.tid);
                    }
                }, () =>
                {
                    return;
                }, DialogMessage.CloseBtnCB.Callback2);
            }
            else
            {
                GameSvrLogic.Instance().GetRoomConfig(1006);
                GameSvrLogic.Instance().GetRoomConfig(1007);
                GameSvrLogic.Instance().GetRoomConfig(1009);
            }
        }
        else if (SceneManager.GetInstance().IsGameScene())
        {
            if (respone.tid > 0)
            {
                // Inside a game scene the table is rejoined without asking.
                GameSvrLogic.Instance().ReqBJLoginRoom(respone.tid);
            }
            else
            {
                //弹框提示玩家已被踢出,回到大厅
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00117_LeaveRoom"), () =>
                {
                    // The dialog's close button maps to its first callback, so closing it also
                    // returns home.
                    if (Application.loadedLevelName != "HomeScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                }, null, DialogMessage.CloseBtnCB.CallBack1);
            }            
        }
    }
}
