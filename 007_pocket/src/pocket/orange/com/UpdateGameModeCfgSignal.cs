/*
 * Signal with no payload; listeners are simply notified.
 */
using strange.extensions.signal.impl;


namespace pocket.orange.com
{
    public class UpdateGameModeCfgSignal : Signal
    {

    }
}
