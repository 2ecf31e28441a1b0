/*
 * Signal whose payload is a PlayerLogMes invite record.
 */
using strange.extensions.signal.impl;

public class RspInviteFriendSignal : Signal<PlayerLogMes>
{
    
}
