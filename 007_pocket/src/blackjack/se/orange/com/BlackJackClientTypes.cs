/*
 * Internal types for client packages and messages: package kinds, room entries, per-mode config,
 * and message kinds from request through internal.
 */
namespace blackjack.se.orange.com
{
    internal enum ClientPkgType
    {
        ROOM_INFO = 1,
        GAME_MODE = 3,
    }

    internal struct GameModeConfig
    {
        /// <summary>
        /// Each of five modes has one state byte and one order byte; the states are listed first,
        /// then the orders in the same mode sequence.
        /// </summary>
        public byte byClassicModeState;
        public byte byRelaxModeState;
        public byte byBlackJackModeState;
        public byte byHundrenModeState;
        public byte byStuffyBrandModeState;
        public byte byClassicModeOrder;
        public byte byRelaxModeOrder;
        public byte byBlackJackModeOrder;
        public byte byHundrenModeOrder;
        public byte byStuffyBrandModeOrder;
    }

    internal struct RoomItem
    {
        public short shSvrID;
        public short shRoomID;
        public int nSceneID;
    }

    internal enum enMsgType
    {
        Request = 0,
        Response = 1,
        Notify = 2,
        Ack = 3,
        Internal = 4,
    }
}
