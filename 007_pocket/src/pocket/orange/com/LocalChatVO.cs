/*
 * Local chat record type holding sender uin, name, date and content, plus an enum choosing rank or
 * friend list.
 */
using System;

namespace pocket.orange.com
{

    public enum ListType
    {
        RankList = 0,   // 排行榜
		FriendList= 1,	// 好友
    }

    public struct LocalChatVO
    {
        public ulong Uin;
        public string Name;
        public int Index;
        public DateTime Date;
        public string Content;
        public int msex;
    }
}
