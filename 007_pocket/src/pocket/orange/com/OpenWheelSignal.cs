/*
 * Parameterless signal that BigWheelMediator listens to for opening the lucky wheel.
 */
using strange.extensions.mediation.impl;
using pocket.orange.com;

namespace pocket.orange.com
{
    public class OpenWheelSignal : strange.extensions.signal.impl.Signal
    {

    }

}
