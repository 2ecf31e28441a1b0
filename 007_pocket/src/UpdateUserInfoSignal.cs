/*
 * Parameterless strange signal that exposes an injected player model to whoever holds it.
 */
using strange.extensions.signal.impl;

public class UpdateUserInfoSignal : Signal
{
    [Inject]
    public pocket.orange.com.IPlayerModel PlayMode { get; set; }
}
