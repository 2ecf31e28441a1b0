namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// <summary>
	/// Exception types for EventDispatchers
	/// </summary>
	public enum EventDispatcherExceptionType
	{
		/// <summary>
		/// The binding's key is null.
		/// </summary>
		EVENT_KEY_NULL,
		/// <summary>
		/// More than one event callback on an added object
		/// </summary>
		EVENT_TYPE_MISMATCH,
		/// <summary>
		/// The callback has thrown a target invocation exception
		/// </summary>
		TARGET_INVOCATION
	}
}
