/*
 * A signal carrying one bool, which the effect mediator dispatches when effects change.
 */
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class EffectSignal : Signal<bool>
    {
    }
}
