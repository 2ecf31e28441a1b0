/*
 * Declares a parameterless Strange signal type, told apart from others by its type.
 */
namespace com.orange.ixvelin.bgame
{
    using strange.extensions.signal.impl;

    public class PlayerBrokenSignal : Signal
    {
    }
}
