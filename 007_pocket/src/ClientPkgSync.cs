using System.Collections.Generic;
using com.orange.ixvelin.bgame;
using pocket.orange.com;

/// <summary>
/// What the client has synced of the rooms: a room (scene id) is open to the player once it is in
/// a room list the server gave (GameSvrLogic.GetRoomConfig).
/// </summary>
public class ClientPkgSync
{
    private static ClientPkgSync _instance;

    public static ClientPkgSync Instance()
    {
        if (_instance == null)
        {
            _instance = new ClientPkgSync();
        }
        return _instance;
    }

    public bool IsInRoomInfo(int sceneId)
    {
        BJackModel model = DataReader.GetInstance().GetBJackModel();
        if (model == null)
        {
            return false;
        }
        foreach (List<RoomShow> rooms in model.RoomListDic.Values)
        {
            if (rooms != null && rooms.Exists(r => r.SceneId == sceneId))
            {
                return true;
            }
        }
        return false;
    }
}
