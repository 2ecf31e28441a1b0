/*
 * A signal that carries one string to each listener when dispatched.
 */
using strange.extensions.signal.impl;

public class GameSettingCtrSignal : Signal<string>
{
}
