/*
 * Declares a Strange signal carrying one int, told apart from others by its type.
 */
namespace com.orange.ixvelin.bgame
{
    using strange.extensions.signal.impl;

    public class TFHeartBeatSignal : Signal<int>
    {
    }
}
