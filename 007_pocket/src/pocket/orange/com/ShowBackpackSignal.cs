/*
 * Int signal carrying a backpack tab id, handled by BackpackMediator.OnShowPanel.
 */
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class ShowBackpackSignal : Signal<int>
    {
        
    }
}
