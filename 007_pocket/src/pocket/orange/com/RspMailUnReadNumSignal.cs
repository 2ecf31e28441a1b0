/*
 * Carries the unread mail count; the mail screens dispatch 0 when mail is viewed.
 */
using System;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class RspMailUnReadNumSignal : Signal<Byte>
    {
    }
}
