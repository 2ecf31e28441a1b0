namespace Pocket
{
    /// <summary>
    /// The signed-in player's account data from the login reply.
    /// </summary>
    public class CPocketPlayerInfo
    {
        public ulong ullUin;
        public int iExp;
        public long llCoin64;
        public long llLastLoginTime;
    }

    /// <summary>
    /// A friend as the friend list shows it.
    /// </summary>
    public class CPlayerBaseState
    {
        public ulong ullUin;
        public int iState;
        public string nickName;
        public int iExp;
        public int level;
        public long money;
        public int canSendMoney;
        public int receiveHelp;
        public int canReceivemoney;
        public int cannotDelete;
        public int iGender;
        public byte[] szHeadUrl;
        public bool isOnline;
        public int roomID;
        public int gameID;
        public string gameName;
        public int serverLv;
        public int serverID;
    }

    /// <summary>
    /// One line of a rank board. The lower-case fields come from the interface's rank lists; the
    /// prefixed ones are the board's own record of the player (index 9999 = not ranked).
    /// </summary>
    public class TRankNode
    {
        public int fid;
        public int uid;
        public string name;
        public int level;
        public long money;
        public string micon;
        public int msex;
        public RankTab rankTab;
        public int sendHelp;
        public int okCount;
        public int exp;
        public long maxmoney;
        public long maxwmoney;
        public int wintimes;
        public int losetimes;
        public int cannotDelete;

        public uint dwUin;
        public int iRankIndex;
        public long llRankKeyVal;
        public short nNickLen;
        public byte[] szNick;
        public byte[] szAlbumURL;
        public int[] RankParamList;
    }

    /// <summary>
    /// One prize of an award: the item, its count, and for timed items the duration in seconds.
    /// </summary>
    public class CPrizeItem
    {
        public int iID;
        public int iPara;
        public int iDuration;
    }

    /// <summary>
    /// The player's sex as the server sends it in msex (1 male, 2 female, as EnumGender).
    /// </summary>
    public enum Platform
    {
        eMale = 1,
        eFemale = 2,
    }
}
