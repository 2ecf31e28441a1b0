// Stands in for StrangeIoC, written from the client's calls: an event dispatcher (named only by
// IEvent; the client uses signals instead).
using strange.extensions.dispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public interface IEventDispatcher : IDispatcher
	{
		IEventBinding Bind(object key);
		void AddListener(object evt, EventCallback callback);
		void RemoveListener(object evt, EventCallback callback);
	}
}
