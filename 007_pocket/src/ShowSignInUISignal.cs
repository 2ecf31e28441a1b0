/*
 * Parameterless signal that DayLoginMediator answers by showing the sign-in panel.
 */
using strange.extensions.signal.impl;

public class ShowSignInUISignal : Signal
{
}
