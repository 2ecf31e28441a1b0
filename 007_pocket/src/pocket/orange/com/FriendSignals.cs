using strange.extensions.signal.impl;
using Pocket;

namespace pocket.orange.com
{
    /// <summary>
    /// Asks for the game friend list (GetFriendsList_Command fetches it into IFriendModel).
    /// </summary>
    public class GetFriendsList_Signal : Signal { }

    /// <summary>
    /// The game friend list in IFriendModel.GameFriendList2 was replaced.
    /// </summary>
    public class GetFriendsListResp_Signal : Signal { }

    /// <summary>
    /// Asks for the friend requests received (ApplyAddFriendsList_Command fetches them).
    /// </summary>
    public class ApplyAddFriendsList_Signal : Signal { }

    /// <summary>
    /// The requests in IFriendModel.RecvApplyList2 were replaced.
    /// </summary>
    public class UpdateAddFriendList_Signal : Signal { }

    /// <summary>
    /// Makes the friend list switch to that tab and load it again.
    /// </summary>
    public class ForceTabSwitch_Signal : Signal<int> { }

    /// <summary>
    /// A list's data changed: which list, and for rank lists the RankType shown.
    /// </summary>
    public class UpdateListUISignal : Signal<ListType, int> { }

    /// <summary>
    /// A friend operation on that player finished, started by this player (active) or another (passive).
    /// </summary>
    public class GameFriendOperSignal : Signal<uint, GameFriendOperType, GameFriendOperMode> { }

    public class RequestFriendInfoSignal : Signal { }

    public class UpdateFriendListViewSignal : Signal { }
}
