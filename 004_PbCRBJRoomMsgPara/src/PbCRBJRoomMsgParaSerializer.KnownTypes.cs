/*
 * Gives each message-parameter type of the PbCRBJRoomMsgPara namespace a fixed integer key for a
 * protobuf-net TypeModel. The lookup is filled once, in the static constructor, before any
 * instance or static member of the class is used. The numbered static helpers _1 through _5 each
 * take a boxed value and a ProtoReader, unbox the value to one enum type and pass it to that
 * enum's Read overload. The number in each helper's name equals that enum's key in the table. A
 * null value is replaced by the enum's default, which is its zero value.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using PbCRBJRoomMsgPara;
using System.Collections.Generic;

public sealed partial class PbCRBJRoomMsgParaSerializer : TypeModel
{
    /// <summary>
    /// Maps each type to its integer key. The capacity of 52 matches the 52 entries, keys 0 through
    /// 51, added below, so filling it needs no resize. The key a type gets here must stay in step
    /// with the numbered helpers, such as _1 for BJ_GAME_STATE.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>(52);
    /// <summary>
    /// Runs once, before the class is first used. Dictionary.Add throws on a duplicate type, and
    /// any exception here surfaces as a TypeInitializationException that leaves the whole class
    /// unusable.
    /// </summary>
    static PbCRBJRoomMsgParaSerializer()
    {
        // Key 0 goes to BJ_GAME_NOTIFY, and keys then rise by one per type in the listed order:
        // for example, BJNotifyGameNotify gets 6 and CBJTableData gets 51.
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJ_GAME_NOTIFY), 0);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJ_GAME_STATE), 1);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJ_INTER_MSGID), 2);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON), 3);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJ_PLAYER_STATE), 4);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJ_TALK_TYPE), 5);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyGameNotify), 6);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyGameNotifyDetail), 7);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyParaCountDown), 8);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyParaGameEnd), 9);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyParaGameStart), 10);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyParaMsgOnTable), 11);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerEnter), 12);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerExit), 13);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerNeedOpr), 14);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyParaPlayerOpr), 15);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyParaTalkOnTable), 16);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJNotifyParaUserAttrChange), 17);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJReqParaChangeRoom), 18);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJReqParaFetchRoom), 19);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJReqParaLoginRoom), 20);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJReqParaLogoutRoom), 21);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJReqParaPlayerInfo), 22);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJReqParaSitDown), 23);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJReqParaStand), 24);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJReqParaTalkOnTable), 25);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJReqParaUserHeartBeat), 26);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJReqParaUserOpr), 27);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRespParaChangeRoom), 28);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRespParaFetchRoom), 29);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRespParaLoginRoom), 30);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRespParaLogoutRoom), 31);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRespParaPlayerInfo), 32);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRespParaSitDown), 33);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRespParaStand), 34);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRespParaTalkOnTable), 35);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRespParaUserHeartBeat), 36);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRespParaUserOpr), 37);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRoomReqMsg), 38);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRoomReqProtocol), 39);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRoomRespMsg), 40);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.BJRoomRespProtocol), 41);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.CBJBetInfo), 42);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.CBJCardsInfo), 43);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.CBJCardWinsInfo), 44);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.CBJCardWinsList), 45);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.CBJGameConfig), 46);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.CBJPlayerInfo), 47);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.CBJPlayerOprInfo), 48);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.CBJPlayerPotWinInfo), 49);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.CBJPlayerResInfo), 50);
        knownTypes.Add(typeof(PbCRBJRoomMsgPara.CBJTableData), 51);
    }
    /// <summary>
    /// Sets nothing up itself; the type table is static and is already filled by the static
    /// constructor before this runs.
    /// </summary>
    public PbCRBJRoomMsgParaSerializer()
    {
    }
    /// <summary>
    /// Helper for key 1. A non-null value is unboxed to BJ_GAME_STATE and passed to Read. A null
    /// value becomes default(BJ_GAME_STATE), the zero value, so Read always receives an enum value,
    /// never null. Whatever Read returns is handed back boxed as object.
    /// </summary>
    internal static object _1(object value, ProtoReader reader) { if (value != null) return Read((PbCRBJRoomMsgPara.BJ_GAME_STATE)value, reader);
        return Read(default(PbCRBJRoomMsgPara.BJ_GAME_STATE), reader); }
    /// <summary>
    /// Same pattern for key 2, BJ_INTER_MSGID, with null read as its zero value.
    /// </summary>
    internal static object _2(object value, ProtoReader reader) { if (value != null) return Read((PbCRBJRoomMsgPara.BJ_INTER_MSGID)value, reader);
        return Read(default(PbCRBJRoomMsgPara.BJ_INTER_MSGID), reader); }
    /// <summary>
    /// Same pattern for key 3, BJ_PLAYER_LEAVE_REASON, with null read as its zero value.
    /// </summary>
    internal static object _3(object value, ProtoReader reader) { if (value != null) return Read((PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON)value, reader);
        return Read(default(PbCRBJRoomMsgPara.BJ_PLAYER_LEAVE_REASON), reader); }
    /// <summary>
    /// Same pattern for key 4, BJ_PLAYER_STATE, with null read as its zero value.
    /// </summary>
    internal static object _4(object value, ProtoReader reader) { if (value != null) return Read((PbCRBJRoomMsgPara.BJ_PLAYER_STATE)value, reader);
        return Read(default(PbCRBJRoomMsgPara.BJ_PLAYER_STATE), reader); }
    /// <summary>
    /// Same pattern for key 5, BJ_TALK_TYPE, with null read as its zero value.
    /// </summary>
    internal static object _5(object value, ProtoReader reader) { if (value != null) return Read((PbCRBJRoomMsgPara.BJ_TALK_TYPE)value, reader);
        return Read(default(PbCRBJRoomMsgPara.BJ_TALK_TYPE), reader); }
}
