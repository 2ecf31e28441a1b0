/*
 * StrangeIoC signal that carries a single int value to its listeners.
 */
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class DisCountSignal : Signal<int>
    {

    }
}
