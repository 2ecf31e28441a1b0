namespace com.orange.ixvelin.bgame
{
    /// <summary>
    /// One room of a game's room list, as the server's room config gives it (GameSvrLogic.GetRoomConfig).
    /// ID is the room's id, SceneId the level a table is asked for; an EntryMaxGold of 0 means no cap.
    /// </summary>
    public class RoomShow
    {
        public int ID;
        public int SceneId;
        public string Name;
        public int TaxGold;
        public int EntryFee;
        public long EntryMaxGold;
        public int EntryMinLev;
        public int ExpressionGoldCost;
        public long MinJumpGold;
        public long MaxJumpGold;
        public int OnlineNum;
    }
}
