/*
 * Keeps the player's friend data in memory behind IFriendModel. It holds game friends and received
 * friend requests keyed by int id, cached CPlayerBaseState lists, and a daily accept counter. The
 * dictionary fill methods replace contents in place, so the same dictionary instance stays in use
 * after the first fill. Requests are removed one at a time by uin. ClearCache drops only the
 * cached state lists.
 */
using System.Collections.Generic;
using Pocket;

namespace pocket.orange.com
{
    internal class FriendModel : IFriendModel
    {
        private const int MAX_GAME_FRIEND_COUNT = 100;

        private const int GIFT_SEND_MAX_COUNT = 4;

        //当日还可接收到好友个数
        private int _todayAcceptLeft;

        // / <summary>
        // / 大厅好友，个数 fridendAmout
        // / </summary>
        public List<CPlayerBaseState> FriendListPlayerBaseStates { get; set; }

        // / <summary>
        // / 游戏好友，非大厅好友，个数 gameFriendsList
        // / </summary>
        public Dictionary<int,FriendInfo> GameFriendList2 { get; set; }

        // / <summary>
        // / 接收到的好友申请列表
        // / </summary>
        public Dictionary<int,ApplyAddFriendInfo> RecvApplyList2 { get; set; }



        public List<CPlayerBaseState> GameFriendListPlayerBaseStates { get; set; }
        public List<CPlayerBaseState> RecvApplyListPlayerBaseStates { get; set; }

        /// <summary>
        /// Linear search that returns the index of the first entry with this uin, or -1 for a null
        /// list or no match.
        /// </summary>
        public int GetPlayerBaseStateIndex(List<CPlayerBaseState> list, ulong uin)
        {
            if (list == null)
            {
                return -1;
            }
            int n = list.Count;
            for (int i = 0; i < n; i++)
            {
                if (list[i].ullUin == uin)
                {
                    return i;
                }
            }
            return -1;
        }

        public void ClearCache()
        {
            FriendListPlayerBaseStates = null;
            GameFriendListPlayerBaseStates = null;
            RecvApplyListPlayerBaseStates = null;
        }

        public void RemoveRecvApplyList(uint uin)
        {
            if (RecvApplyList2 != null)
            {
                // The uint is cast to an int key. In an unchecked context, values above
                // int.MaxValue wrap; for example, 3000000000 becomes -1294967296.
                // Dictionary.Remove ignores a missing key.
                RecvApplyList2.Remove((int)uin);
            }
        }

        public void AddGameFriendList(uint uin)
        {
           
        }

        public void AddGameFriendList(int count, uint[] uinList)
        {
           

        }

        public void AddSentApplyList(uint uin)
        {
           
        }

        public void AddSentApplyList(int count, uint[] uinList)
        {
           
        }

        /// <summary>
        /// Replaces the contents with dic's entries. dic must not be null, because foreach over
        /// null throws. Passing an empty dictionary leaves the list empty.
        /// </summary>
        public void AddGameFriendList2(Dictionary<int, FriendInfo> dic)
        {
            if (GameFriendList2 == null)
            {
                GameFriendList2 = new Dictionary<int, FriendInfo>();
            }
            // Calling Clear instead of creating a new dictionary keeps the instance already
            // returned by GameFriendList2 current.
            GameFriendList2.Clear();
            foreach (var item in dic)
            {
                if (!GameFriendList2.ContainsKey(item.Key))
                {
                    GameFriendList2.Add(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// Follows the same replace-in-place rule as AddGameFriendList2. The mediator passes an
        /// empty dictionary here to empty the request list.
        /// </summary>
        public void AddRecvApplyList2(Dictionary<int, ApplyAddFriendInfo> dic)
        {
            if (RecvApplyList2 == null)
            {
                RecvApplyList2 = new Dictionary<int, ApplyAddFriendInfo>();
            }
            RecvApplyList2.Clear();
            foreach (var item in dic)
            {
                if (!RecvApplyList2.ContainsKey(item.Key))
                {
                    RecvApplyList2.Add(item.Key, item.Value);
                }
            }
        }

        public void AddRecvApplyList(uint uin)
        {
           
        }

        public void AddRecvApplyList(int count, uint[] uinList)
        {
            // count must not exceed uinList.Length, or the loop throws IndexOutOfRangeException.
            for (int i = 0; i < count; i++)
            {
                AddRecvApplyList(uinList[i]);
            }
        }

        public int GetMaxGameFriendCount()
        {
            return MAX_GAME_FRIEND_COUNT;
        }

        public void SetTodayAcceptLeft(int nums)
        {
            _todayAcceptLeft = nums;
        }

        public int GetTodayAcceptLeft()
        {
            return _todayAcceptLeft;
        }
    }
}
