// Stands in for StrangeIoC, written from the client's calls: an event key and its callbacks.
using strange.framework.api;

namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public interface IEventBinding : IBinding
	{
		EventCallbackType TypeForCallback(EventCallback callback);
	}
}
