using System.Collections.Generic;

/// <summary>
/// What the queue and the proxy know of one message id: the wire cmd it is sent as, the cmd its
/// reply (and the server's pushes) come back on, its queue type and its timeout in ms.
/// </summary>
public class ProtocolInfo
{
    public int id;
    public int sendCmd;
    public int recvCmd;
    public ProtocolConfig.ProtocolType proType;
    public int timeout;

    public ProtocolInfo(int id, int sendCmd, int recvCmd, ProtocolConfig.ProtocolType proType, int timeout)
    {
        this.id = id;
        this.sendCmd = sendCmd;
        this.recvCmd = recvCmd;
        this.proType = proType;
        this.timeout = timeout;
    }
}

/// <summary>
/// The id table both ends share (the stand-in server compiles this file too). A room handler
/// sends its login/logout/change under their own ids, and every reply comes back on the room's
/// game id, the one the handler is registered with.
/// </summary>
public class ProtocolConfig
{
    /// <summary>
    /// Queue types, as ProInfo.ProType: 1 exclusive queue, 2 non-main queue (locks the screen),
    /// 3 sent at once without queueing. Default takes the type from the table.
    /// </summary>
    public enum ProtocolType
    {
        Default = -1,
        QueueSole = 1,
        QueueNotMain = 2,
        NotQueue = 3,
    }

    private const int DefaultTimeout = 10000;

    private readonly Dictionary<int, ProtocolInfo> _infos = new Dictionary<int, ProtocolInfo>();

    public void LoadCfg()
    {
        _infos.Clear();
        Add(ProctolId.ID_JOKER_HEART_BEAT, ProctolId.ID_JOKER_HEART_BEAT);
        Add(ProctolId.ID_JOKER_PLAYER_LOGIN_HALL, ProctolId.ID_JOKER_PLAYER_LOGIN_HALL);
        Add(ProctolId.ID_JOKER_FIND_TABLE, ProctolId.ID_JOKER_FIND_TABLE);
        Add(ProctolId.ID_LOBBY_NOTIFY, ProctolId.ID_LOBBY_NOTIFY);

        Add(ProctolId.ID_JOKER_ROOM_MESSAGE, ProctolId.ID_JOKER_ROOM_MESSAGE);
        Add(ProctolId.ID_JOKER_LOGIN_ROOM, ProctolId.ID_JOKER_ROOM_MESSAGE);
        Add(ProctolId.ID_JOKER_LOGOUT_ROOM, ProctolId.ID_JOKER_ROOM_MESSAGE);
        Add(ProctolId.ID_JOKER_CHANGE_ROOM, ProctolId.ID_JOKER_ROOM_MESSAGE);

        Add(ProctolId.ID_BJACK_CLASSICAL_MODE_GAME, ProctolId.ID_BJACK_CLASSICAL_MODE_GAME);
        Add(ProctolId.ID_BJACK_CLASSICAL_MODE_LOGIN, ProctolId.ID_BJACK_CLASSICAL_MODE_GAME);
        Add(ProctolId.ID_BJACK_CLASSICAL_MODE_LOGOUT, ProctolId.ID_BJACK_CLASSICAL_MODE_GAME);
        Add(ProctolId.ID_BJACK_CLASSICAL_MODE_CHANGE, ProctolId.ID_BJACK_CLASSICAL_MODE_GAME);

        Add(ProctolId.ID_BJACK_CRAZY_MODE_GAME, ProctolId.ID_BJACK_CRAZY_MODE_GAME);
        Add(ProctolId.ID_BJACK_CRAZY_MODE_LOGIN, ProctolId.ID_BJACK_CRAZY_MODE_GAME);
        Add(ProctolId.ID_BJACK_CRAZY_MODE_LOGOUT, ProctolId.ID_BJACK_CRAZY_MODE_GAME);
        Add(ProctolId.ID_BJACK_CRAZY_MODE_CHANGE, ProctolId.ID_BJACK_CRAZY_MODE_GAME);
    }

    private void Add(int id, int recvCmd)
    {
        _infos[id] = new ProtocolInfo(id, id, recvCmd, ProtocolType.NotQueue, DefaultTimeout);
    }

    /// <summary>Null for an id the table does not hold.</summary>
    public ProtocolInfo GetProInfo(int msgId)
    {
        ProtocolInfo info;
        return _infos.TryGetValue(msgId, out info) ? info : null;
    }
}
