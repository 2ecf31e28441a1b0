using strange.extensions.signal.impl;

namespace pocket.orange.com
{
	// Bound in Pocket3DContext as singletons; no code dispatches or listens to them yet.
	public class CloseSlotsSignal : Signal {}

	public class ActivityOfflineSignal : Signal {}

	public class CfgActivitySignal : Signal {}

	public class UpdateItemsSignal : Signal {}

	public class SignalOpenUI : Signal {}

	public class StopLoginSignal : Signal {}
}
