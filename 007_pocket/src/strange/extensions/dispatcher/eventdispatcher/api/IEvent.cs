namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// <summary>
	/// A generic event.
	/// </summary>
	public interface IEvent
	{
		/// <summary>
		/// The key under which this event was dispatched.
		/// </summary>
		object type{get;set;}

		/// <summary>
		/// The originator of this IEvent.
		/// </summary>
		IEventDispatcher target{get;set;}

		/// <summary>
		/// The optional data passed with the event.
		/// </summary>
		object data{get;set;}
	}
}
