// Stands in for StrangeIoC, written from the client's calls: a context that has an injection
// binder.
using strange.extensions.injector.api;

namespace strange.extensions.context.api
{
	public interface ICrossContextCapable
	{
		ICrossContextInjectionBinder injectionBinder { get; set; }
	}
}
