/*
 * Two int signals; UseItemRspSignal is the one BackpackMediator listens to for item-use responses.
 */
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class UseItemRspSignal : Signal<int>
    {
        
    }

    public class SynUseItemRspSignal : Signal<int>
    {

    }
}
