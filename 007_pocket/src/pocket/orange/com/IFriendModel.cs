/*
 * Contract for friend data: player base-state lists for friends and received applications,
 * dictionaries of friend and application info keyed by int, and add and remove operations on
 * game-friend, sent-application and received-application lists. It also exposes the maximum
 * game-friend count and today's remaining accept count. ClearCache is the only member that clears
 * data in bulk.
 */
using System.Collections.Generic;
using Pocket;

namespace pocket.orange.com
{
    public interface IFriendModel
    {
        List<CPlayerBaseState> FriendListPlayerBaseStates { get; set; }
        Dictionary<int, FriendInfo> GameFriendList2 { get; set; }
        Dictionary<int, ApplyAddFriendInfo> RecvApplyList2 { get; set; }

        List<CPlayerBaseState> GameFriendListPlayerBaseStates { get; set; }
        List<CPlayerBaseState> RecvApplyListPlayerBaseStates { get; set; }
        /// <summary>
        /// Takes a ulong uin while the add and remove members take uint, so a uint passed here
        /// widens implicitly.
        /// </summary>
        int GetPlayerBaseStateIndex(List<Pocket.CPlayerBaseState> list, ulong uin);
        void ClearCache();
        void RemoveRecvApplyList(uint uin);
        void AddGameFriendList(uint uin);
        void AddSentApplyList(uint uin);
        void AddRecvApplyList(uint uin);
        /// <summary>
        /// The three list kinds each have an overload taking a single uin and an overload taking a
        /// count plus a uint array; how the count is checked against the array length depends on
        /// the implementation.
        /// </summary>
        void AddGameFriendList(int count, uint[] uinList);
        void AddSentApplyList(int count, uint[] uinList);
        void AddRecvApplyList(int count, uint[] uinList);
        /// <summary>
        /// Dictionary-based variants feed the int-keyed GameFriendList2 and RecvApplyList2
        /// properties.
        /// </summary>
        void AddGameFriendList2(Dictionary<int, FriendInfo> dic);
        void AddRecvApplyList2(Dictionary<int, ApplyAddFriendInfo> dic);

        /// <summary>
        /// 获取最大游戏好友数量
        /// </summary>
        /// <returns></returns>
        int GetMaxGameFriendCount();

        /// <summary>
        /// 设置今天获赠好友点赞的剩余次数
        /// </summary>
        /// <param name="nums"></param>
        void SetTodayAcceptLeft(int nums);

        /// <summary>
        /// 获取今天获赠好友点赞的剩余次数
        /// </summary>
        /// <returns></returns>
        int GetTodayAcceptLeft();
    }
}
