/*
 * Parameterless StrangeIoC signal that InviteFriendsUIMediator handles by emptying its set of
 * already-invited friend ids.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class ClearFriendInfoListSignal : Signal
{
	
}
