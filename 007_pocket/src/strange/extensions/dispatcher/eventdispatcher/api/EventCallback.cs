namespace strange.extensions.dispatcher.eventdispatcher.api
{
	//Client delegates wrap their own functions in a way that conforms to one of these delegates.
	public delegate void EmptyCallback();
	/// <summary>
	/// Receives the full IEvent, unlike EmptyCallback, which gets no payload.
	/// </summary>
	public delegate void EventCallback(IEvent payload);
}
