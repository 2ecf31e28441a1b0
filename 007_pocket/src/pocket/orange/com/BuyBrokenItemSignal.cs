using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// Buys the goods offered by the bankruptcy (gold broken) panel; MarketMediator takes it as
    /// if the player had picked it in the market.
    /// </summary>
    public class BuyBrokenItemSignal : Signal<AllPayListInfo.PayGoodsInfo> { }
}
