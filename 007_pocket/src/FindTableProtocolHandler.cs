/*
 * Handles the game server's reply to a find-table request and decides whether to enter the found
 * table directly. A missing table releases the room lock. A table the player already sits at in a
 * different mode or level brings up a confirm dialog. Every other case stores the found level and
 * mode and logs into that table.
 */
using System;
using System.Net.Sockets;
using ProtoBuf;
using PbHallMsgPara;
using pocket.orange.com;

class FindTableProtocolHandler:SimpleProtobufProtocol<ReqParaFindTable, RespParaFindTable,PbHallMsgParaSerializer>
{
    [Inject]
    public com.orange.ixvelin.bgame.LockAllRoomSignal LockAllRoom { get; set; }

     [Inject]
     public IBJackModel BJackModel { get; set; }

     public override int GetID()
    {
        return id;
    }

    protected override void OnRecv(RespParaFindTable respone)
    {
        Log.D(ELogTag.NetMsg, String.Format("FindTableProtocolHandler OnRecv tid:{0}  is_in_table:{1}  game_level:{2}  game_id:{3}",
            respone.tid, respone.is_in_table, respone.game_level, respone.game_id));
        // A tid of zero or less means no table was found; a toast is shown and nothing else
        // changes except that the room lock is released.
        if (respone.tid <= 0)
        {
            Log.E(ELogTag.NetMsg, String.Format("FindTableProtocolHandler OnRecv Find Table 0)"));
            MessageManager.GetInstance().Toast("Find Table 0");
            LockAllRoom.Dispatch(false);
            return;
        }
        // The dialog is shown only when the player is already seated and the game mode or the room
        // level differs from the current one; when both match, the code falls through to a direct
        // login.
        if (respone.is_in_table > 0)
        {
            if (GameInfo.Instance().CurBlackJackMode != (GameInfo.BlackJackMode)respone.game_id ||
                respone.game_level != GameInfo.Instance().CurBlackJackRoomLevel)
            {
                //弹窗提示
                DialogMessage dm = new DialogMessage();
                dm.Content = LauguageMgr.GetInstance().ShowText("00513_FindRoome");
                dm.Title = string.Empty;
                dm.ButtonText1 = LauguageMgr.GetInstance().ShowText("00514_FindRoome");
                dm.ButtonText2 = LauguageMgr.GetInstance().ShowText("00080_ButtonText");
                // Confirming switches RoomId and mode and sends an enter-room request by level,
                // not a login by tid.
                dm.CallBack1 = new EventDelegate.Callback(() =>
                {
                    BJackModel.RoomId = respone.game_level;
                    GameInfo.Instance().CurBlackJackMode = (GameInfo.BlackJackMode)respone.game_id;
                    GameSvrLogic.Instance().ReqTOUserEnterRoom(respone.game_level, GameInfo.Instance().CurBlackJackMode);
                });
                dm.CallBack2 = new EventDelegate.Callback(() =>
                {
                    LockAllRoom.Dispatch(false);
                });
                // Closing the dialog acts like the second button, so the room lock is released on
                // cancel.
                dm.MCloseBtnCB = DialogMessage.CloseBtnCB.Callback2;
                MessageManager.GetInstance().Dialog(dm);

                return;
            }           
        }
        // Example: tid 12, is_in_table 0 and game_level 3 set RoomId and the room level to 3, then
        // log into table 12 with the response's game_id.
        BJackModel.RoomId = respone.game_level;
        GameInfo.Instance().CurBlackJackRoomLevel = respone.game_level;
        GameInfo.Instance().CurBlackJackMode = (GameInfo.BlackJackMode)respone.game_id;
        GameSvrLogic.Instance().ReqBJLoginRoom(respone.tid, respone.game_id);
    }

    protected override byte msgTargetType { get { return (byte)EntityTypes.FE_GAME_SERVER;} }

    protected override int bufferSize { get { return 1024;}}

    public static int id = ProctolId.ID_JOKER_FIND_TABLE;//默认
}
