/*
 * Signal that passes an int and a string-keyed data dictionary to its listeners.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;


public class ActivityGoingToSignal : strange.extensions.signal.impl.Signal<int,Dictionary<string,object>>
{

}
