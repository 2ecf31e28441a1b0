using strange.extensions.command.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// Fetches the game friends into IFriendModel, then tells the friend list
    /// (GetFriendsListResp_Signal) and the invite panel (GetFriendsListSignal).
    /// </summary>
    public class GetFriendsList_Command : Command
    {
        [Inject]
        public IFriendModel FriendModel { get; set; }
        [Inject]
        public GetFriendsListResp_Signal GetFriendsListResp_Signal { get; set; }
        [Inject]
        public GetFriendsListSignal GetFriendsListSignal { get; set; }

        public override void Execute()
        {
            GameSvrLogic.Instance().GetFriendsList(friends =>
            {
                FriendModel.AddGameFriendList2(friends);
                GetFriendsListResp_Signal.Dispatch();
                GetFriendsListSignal.Dispatch();
            });
        }
    }

    /// <summary>
    /// Fetches the friend requests received into IFriendModel, then UpdateAddFriendList_Signal.
    /// </summary>
    public class ApplyAddFriendsList_Command : Command
    {
        [Inject]
        public IFriendModel FriendModel { get; set; }
        [Inject]
        public UpdateAddFriendList_Signal UpdateAddFriendList_Signal { get; set; }

        public override void Execute()
        {
            GameSvrLogic.Instance().GetApplyFriendsList(requests =>
            {
                FriendModel.AddRecvApplyList2(requests);
                UpdateAddFriendList_Signal.Dispatch();
            });
        }
    }
}
