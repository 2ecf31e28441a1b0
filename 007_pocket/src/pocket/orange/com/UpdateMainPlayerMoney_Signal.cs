/*
 * Carries a player balance; MailMediator dispatches it after a reward claim succeeds.
 */
using System;
using strange.extensions.signal.impl;
namespace pocket.orange.com
{
    public class UpdateMainPlayerMoney_Signal : Signal<Int64>
    {
    }
}
