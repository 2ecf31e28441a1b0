/*
 * Two bool signals: one pauses or resumes banner scrolling, the other picks a top or normal banner
 * depth.
 */
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class BroadcastSwitchUISignal : Signal<bool>
    {
        
    }

    public class BroadcastChangeDepthSignal : Signal<bool>
    {
        
    }
}
