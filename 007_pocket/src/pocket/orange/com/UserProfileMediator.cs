using pocket.orange.com;
using strange.extensions.mediation.impl;

// 头像名片
namespace pocket.orange.com
{
    /// <summary>
    /// Mediates the user profile card view. It subscribes to ShowUserProfileSignal on register and
    /// unsubscribes on removal. For each dispatched uin it builds a PlayerInfo from the local
    /// player's GameInfo, from the friend list, or from the friend rank tab, in that order of
    /// preference. It hands the result to the view with a flag saying whether the player may be
    /// deleted.
    /// </summary>
    public class UserProfileMediator : Mediator
    {
        [Inject]
        public UserProfileUI View
        {
            get;
            set;
        }
        [Inject]
        public IFriendModel FriendModel
        {
            get;
            set;
        }
        [Inject]
        public IRankModel RankModel
        {
            get;
            set;
        }
        [Inject]
        public ShowUserProfileSignal ShowUserProfileSignal
        {
            get;
            set;
        }

        public override void OnRegister()
        {
            ShowUserProfileSignal.AddListener(OnShowUserProfile);
            this.View.Init();
        }

        public override void OnRemove()
        {
            // Unsubscribes before the view is torn down, so a later dispatch does not reach a
            // destroyed view.
            ShowUserProfileSignal.RemoveListener(OnShowUserProfile);
            this.View.DestoryView();
        }

        void OnShowUserProfile(uint uin)
        {
            // Stays null when uin belongs to neither the friend list nor the friend rank tab; in
            // that case null is passed to the view.
            PlayerInfo playerinfo = null;
            // 0 means deletable. The local player's branch never sets it, so that card is always
            // shown as deletable.
            int cannotDelete = 0;
            if (uin != GameInfo.Instance().Uin)
            {
                // Keys are the uin cast to int, so a uin above int.MaxValue wraps, e.g. 3000000000
                // becomes -1294967296, and the stored keys must use the same cast to match.
                if (FriendModel.GameFriendList2 != null && FriendModel.GameFriendList2.ContainsKey((int)uin))
                {
                    playerinfo = new PlayerInfo();
                    FriendInfo friend = FriendModel.GameFriendList2[(int)uin];
                    playerinfo.UserID = (uint)friend.fid;
                    playerinfo.NickName = friend.name;
                    playerinfo.msex = friend.msex;
                    playerinfo.micon = friend.micon;
                    playerinfo.Exp = (uint)friend.exp;
                    playerinfo.money = friend.money;
                    playerinfo.level = friend.level;
                    playerinfo.maxmoney = friend.maxmoney;
                    playerinfo.maxwmoney = friend.maxwmoney;
                    playerinfo.wintimes = (uint)friend.wintimes;
                    playerinfo.losetimes = (uint)friend.losetimes;
                    cannotDelete = friend.cannotDelete;
                }
                else
                {
                    // Fallback for non-friends: the friend rank tab dictionary, keyed the same
                    // way.
                    var dict = RankModel.GetRankNodes_2(RankTab.friend);
                    if (dict != null && dict.ContainsKey((int)uin))
                    {
                        playerinfo = new PlayerInfo();
                        Pocket.TRankNode friend = dict[(int)uin];
                        playerinfo.UserID = (uint)friend.fid;
                        playerinfo.NickName = friend.name;
                        playerinfo.msex = friend.msex;
                        playerinfo.micon = friend.micon;
                        playerinfo.Exp = (uint)friend.exp;
                        playerinfo.money = friend.money;
                        playerinfo.level = friend.level;
                        playerinfo.maxmoney = friend.maxmoney;
                        playerinfo.maxwmoney = friend.maxwmoney;
                        playerinfo.wintimes = (uint)friend.wintimes;
                        playerinfo.losetimes = (uint)friend.losetimes;
                        cannotDelete = friend.cannotDelete;
                    }
                }
            }
            else
            {
                playerinfo = new PlayerInfo();
                playerinfo.UserID = GameInfo.Instance().Uin;
                playerinfo.NickName = GameInfo.Instance().NickName;
                playerinfo.msex = GameInfo.Instance().msex;
                playerinfo.micon = GameInfo.Instance().micon;
                playerinfo.Exp = GameInfo.Instance().Exp;
                playerinfo.money = GameInfo.Instance().money;
                playerinfo.level = GameInfo.Instance().level;
                playerinfo.maxmoney = GameInfo.Instance().maxmoney;
                playerinfo.maxwmoney = GameInfo.Instance().maxwmoney;
                playerinfo.wintimes = GameInfo.Instance().wintimes;
                playerinfo.losetimes = GameInfo.Instance().losetimes;
            }

            // Passes true when cannotDelete is 0 and false for any other value, e.g. 1 gives
            // false.
            View.ShowView(playerinfo, cannotDelete == 0 ? true : false);
        }
    }
}
