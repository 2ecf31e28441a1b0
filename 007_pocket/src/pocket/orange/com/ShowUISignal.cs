/*
 * Asks the view whose type matches the argument to show itself.
 */
using System;
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
	public class ShowUISignal : Signal<Type> {}
}
