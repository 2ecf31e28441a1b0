/*
 * Signal carrying a uin and a flag; the Dispatch overload defaults the flag to true.
 */
namespace pocket.orange.com
{
    using strange.extensions.signal.impl;

    public class ShowGameProfileSignal : Signal<uint, bool>
    {
        public void Dispatch(uint uin, bool cannotDelete = true)
        {
            base.Dispatch(uin, cannotDelete);
        }
    }
}
