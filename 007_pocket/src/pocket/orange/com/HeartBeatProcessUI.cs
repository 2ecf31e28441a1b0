/*
 * A view whose methods are all empty; the heartbeat mediator binds to it.
 */
using strange.extensions.mediation.impl;

namespace pocket.orange.com
{
    public class HeartBeatProcessUI : View
    {
        public void Init()
        {
        }

        protected override void OnDestroy()
        {
        }

        public void SayHello()
        {
        }
    }
}
