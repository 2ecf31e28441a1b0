/*
 * Carries the entry fee and max money that open the invite-friends flow.
 */
using strange.extensions.signal.impl;
using System;

public class ShowInviteFriendSignal : Signal<Int32,Int64>
{
    
}
