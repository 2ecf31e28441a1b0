/*
 * Signal type dispatched with a single string argument.
 */
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class ShowRechargeExchangeSignal : Signal<string> { }
}
