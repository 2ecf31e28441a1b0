/*
 * A signal type with no parameters and no members of its own.
 */
using strange.extensions.signal.impl;

public class LevelUpSignal : Signal
{
}
