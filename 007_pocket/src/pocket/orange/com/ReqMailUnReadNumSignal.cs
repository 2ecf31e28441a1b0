/*
 * Parameterless StrangeIoC signal with no payload.
 */
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class ReqMailUnReadNumSignal : Signal
    {
    }
}
