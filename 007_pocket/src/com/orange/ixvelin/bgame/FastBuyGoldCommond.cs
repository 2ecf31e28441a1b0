/*
 * A StrangeIoC command that asks the player to confirm an entry fee. Confirming opens the market
 * with the injected callback, and declining reports false to that callback at once.
 */
using strange.extensions.command.impl;
using pocket.orange.com;

namespace com.orange.ixvelin.bgame
{
    public class FastBuyGoldCommond : Command
    {
        public FastBuyGoldCommond()
        {
        }

        [Inject]
        public int EntryFee { get; set; }

        [Inject]
        public OnBuyGoldCallback Callback { get; set; }

        [Inject]
        public ShowMarketSignal ShowMarket { get; set; }

        public override void Execute()
        {
            MessageManager.GetInstance().Dialog(
                string.Format(LauguageMgr.GetInstance().ShowText("00026_DescLabel"), EntryFee),
                delegate()
                {
                    // MarketMediator keeps this callback and calls it with true when the market
                    // view closes.
                    ShowMarket.Dispatch(Callback);
                },
                delegate()
                {
                    Callback(false);
                },
                DialogMessage.CloseBtnCB.None, true);
        }
    }
}
