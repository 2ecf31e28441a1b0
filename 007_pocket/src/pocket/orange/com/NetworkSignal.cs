/*
 * Declares two signals: network init with no payload, and finish carrying a string.
 */
using strange.extensions.signal.impl;


namespace pocket.orange.com
{
    public class NetworkInitSignal : Signal{}

    public class NetworkFinishSignal:Signal<string>{}
}
