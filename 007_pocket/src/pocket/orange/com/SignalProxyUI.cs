/*
 * A view with an empty Initialize method, which the proxy mediator calls.
 */
using strange.extensions.mediation.impl;

namespace pocket.orange.com
{
    public class SignalProxyUI : View
    {
        public void Initialize()
        {

        }
    }
}
