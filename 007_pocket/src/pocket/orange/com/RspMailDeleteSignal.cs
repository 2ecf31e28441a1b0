/*
 * Carries a mail delete result; MailMediator re-requests the mail index on it.
 */
using System;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class RspMailDeleteSignal : Signal<Int32>
    {
    }
}
