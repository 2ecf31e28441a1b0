namespace pocket.orange.com
{
    /// <summary>
    /// A game friend as the interface's friend list gives it (field names are the reply's keys).
    /// isOnline 1 = online; roomid 0 = at no table; canSendMoney 1 = chips may be sent today;
    /// canReceivemoney = chips from this friend waiting to be received; receiveHelp 1 = the friend
    /// asked for help.
    /// </summary>
    public class FriendInfo
    {
        public int fid;
        public string name;
        public int msex;
        public string micon;
        public long money;
        public int exp;
        public int level;
        public int isOnline;
        public int canSendMoney;
        public int receiveHelp;
        public int canReceivemoney;
        public int cannotDelete;
        public int roomid;
        public int gameid;
        public string gameName;
        public int lv;
        public int serverID;
        public long maxmoney;
        public long maxwmoney;
        public int wintimes;
        public int losetimes;
    }

    /// <summary>
    /// A friend request received; gameid is the game the sender is in (-1 when offline).
    /// </summary>
    public class ApplyAddFriendInfo
    {
        public int fid;
        public string name;
        public string micon;
        public int isOnline;
        public int gameid;
    }
}
