/*
 * StrangeIoC signal whose listeners receive a single Boolean argument.
 */
using System;
using strange.extensions.signal.impl;

namespace com.orange.ixvelin.bgame
{
    public class LockAllRoomSignal : Signal<Boolean>
    {
    }
}
