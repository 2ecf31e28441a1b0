using strange.extensions.signal.impl;
using com.orange.ixvelin.bgame;

namespace pocket.orange.com
{
    /// <summary>
    /// Opens the market; the callback (null from the lobby) is told whether coins were bought.
    /// </summary>
    public class ShowMarketSignal : Signal<OnBuyGoldCallback> { }

    /// <summary>
    /// true: a friend request or gift waits (lobby badge on); false: the friend list was seen.
    /// </summary>
    public class UpdateFriendGiftIconSignal : Signal<bool> { }

    /// <summary>
    /// The activities' rewards changed; the lobby badge follows GameInfo.HaveRewardActivity.
    /// </summary>
    public class UpdateActivityRedIconSignal : Signal { }

    /// <summary>
    /// The activity panel was closed.
    /// </summary>
    public class CloseActivityPanel_Signal : Signal { }
}
