/*
 * Signal carrying one player uin; Dispatchs just forwards it to Dispatch.
 */
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class ShowUserProfileSignal : Signal<uint>
    {
        public void Dispatchs(uint uin)
        {
            Dispatch(uin);
        }
    }
}
