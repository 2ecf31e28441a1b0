/*
 * Contract for a blackjack table model that keeps players looked up by seat or by uin, table data,
 * game configuration, end-of-game results and room configurations. Sync methods take server-side
 * message types and store them, while Get methods read them back. Room configurations are held in
 * a dictionary of lists keyed by int, and lookups by ID or tax gold take a blackjack mode that
 * defaults to the normal mode.
 */
using com.orange.ixvelin.bgame;
using System.Collections.Generic;
using PbBJRoomMsgPara;

namespace pocket.orange.com
{
    public interface IBJackModel
    {

        void Init();

        void Reset();

        void Destroy();

        void ClearPlayerInfo();

        void RemovePlayerInfo(uint uid);

        CBJPlayerInfo GetPlayerBySeat(int seatId);

        CBJPlayerInfo GetPlayerByUin(uint uin);

        int GetPlayerPosByUin(uint uin);

        int GetPlayerPosIndx(int seatNum);

        bool IsPlayerInGame(uint uin);

        void SyncPlayerInfo(CBJPlayerInfo playerInfo);

        void SyncTableData(CBJTableData tableData);

        CBJTableData GetTableData();

        void ClearTableData();

        /// <summary>
        /// The default false is compiled into each call site, so changing it means rebuilding
        /// callers that omit the argument.
        /// </summary>
        int GetTotalPointByUin(uint uin, bool IsIgnorePrivateCard = false);

        void SyncPlayerWinData(BJNotifyParaGameEnd endNotify);

        void SyncGameConfigData(CBJGameConfig cfg);

        /// <summary>
        /// Takes an int uid, unlike the uint uin used by the other player lookups, so callers
        /// holding a uint must cast explicitly.
        /// </summary>
        void SyncPlayerMoney(int uid, long money);

        CBJGameConfig GetGameConfigData();

        int RoomId { get; set; }

        Dictionary<int, List<RoomShow>> RoomListDic { get; set; }

        RoomShow RoomCfg { get; set; }

        List<RoomShow> GetRoomListCfg(GameInfo.BlackJackMode mode);

        /// <summary>
        /// Both config lookups default the mode to BlackJack_Normal, so a caller passing only the
        /// ID or tax gold searches that mode.
        /// </summary>
        RoomShow GetRoomCfgByID(int Id, GameInfo.BlackJackMode mode = GameInfo.BlackJackMode.BlackJack_Normal);

        RoomShow GetRoomCfgByTaxGold(int taxGold, GameInfo.BlackJackMode mode = GameInfo.BlackJackMode.BlackJack_Normal);

        bool Initialized { get; set; }

        int TableId { get; set; }

        int TableStatus { get; set; }

        int RoundIdx { get; set; }

        uint StartTime { get; set; }

        int SeadId { get; set; }

        bool Offline { get; set; }

        /// <summary>
        /// Getter only, so callers can add to or clear the list but cannot replace it.
        /// </summary>
        List<BJNotifyGameNotify> BJackNotifyList { get; }

        bool BJackInitFinish { get; set; }

        bool IsBanker(uint uin);

        BJNotifyParaGameEnd GameEndData { get; set; }
    }
}
