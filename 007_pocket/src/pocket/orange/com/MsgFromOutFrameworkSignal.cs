/*
 * Declares four signal types: two carry a string key with a Hashtable payload, and two carry no
 * arguments.
 */
using System.Collections;
using strange.extensions.signal.impl;
using strange.extensions.command.impl;





namespace pocket.orange.com
{
    public class MsgFromOutFrameworkSignal : Signal<string, Hashtable>
    {

    }
    public class MsgGameAndUserInfoSignal : Signal
    {

    }
    public class SendSignalToCommandOutFrame : Signal<string, Hashtable>
    {

    }
    public class HideShareButtonSignal : Signal
    {

    }
}
