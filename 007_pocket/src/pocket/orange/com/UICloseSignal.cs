/*
 * Signal that carries a single int payload to its listeners.
 */
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class UICloseSignal : Signal<int>
    {

    }
}
