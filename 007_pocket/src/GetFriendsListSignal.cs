/*
 * Parameterless signal; when it fires, InviteFriendsUIMediator builds and shows the invite list.
 */
using strange.extensions.signal.impl;

public class GetFriendsListSignal : Signal
{
}
