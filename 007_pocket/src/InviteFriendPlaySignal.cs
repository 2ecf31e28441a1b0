/*
 * Carries the friend id to invite, from FriendInfoUIMediator to InviteFriendsUIMediator.
 */
using strange.extensions.signal.impl;

public class InviteFriendPlaySignal : Signal<int>
{

}
