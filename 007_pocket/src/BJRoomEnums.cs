// The normal room's request commands and result codes, as BJRoomProtocolHandler compares and sends
// them (it imports this namespace). The commands equal PbBJRoomMsgPara.BJ_INTER_MSGID.
namespace PbRoomMsgPara
{
    /// <summary>The cmd of a room request (= BJ_INTER_MSGID).</summary>
    public enum BJRoomProtocolType
    {
        BJ_ROOM_PROTOCOL_TYPE_FETCH = 100,
        BJ_ROOM_PROTOCOL_TYPE_LOGOUT = 102,
        BJ_ROOM_PROTOCOL_TYPE_CHANGE = 103,
        BJ_ROOM_PROTOCOL_TYPE_QIANGZHUANG = 106,
        BJ_ROOM_PROTOCOL_TYPE_XIAZHU = 107,
        BJ_ROOM_PROTOCOL_TYPE_REQUESTCARD = 108,
        ChatOnTable = 110,
    }

    /// <summary>BJRoomRespProtocol.result.</summary>
    public enum BJRoomResultCode
    {
        BJRESULT_SUCCESS = 0,
    }

    /// <summary>BJRespParaLoginRoom.result: 0 entered (2 and 8: cannot join, 7: too little money).</summary>
    public enum BJEnterRoomResult
    {
        BJENTERR_SUCCEE = 0,
    }

    /// <summary>BJRespParaChangeRoom.result: 0 switched; NOTROOM: the player sits at no table.</summary>
    public enum BJChangeRoomResult
    {
        BJCHATR_SUCCEE = 0,
        BJCHATR_NOTROOM = 1,
    }
}
