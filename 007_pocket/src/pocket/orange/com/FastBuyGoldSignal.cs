/*
 * Carries an int and an OnBuyGoldCallback, the same types FastBuyGoldCommond takes injected.
 */
using strange.extensions.signal.impl;
using com.orange.ixvelin.bgame;

namespace com.orange.ixvelin.bgame
{
    public class FastBuyGoldSignal : Signal<int, OnBuyGoldCallback>
    {

    }
}
