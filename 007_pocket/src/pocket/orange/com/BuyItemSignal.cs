/*
 * Carries a goods id that MarketMediator resolves and then buys.
 */
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class BuyItemSignal : Signal<long>
    {
    }
}
