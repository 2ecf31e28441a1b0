// Stands in for StrangeIoC, written from the client's calls: Bind<S>().To<C>(), and .Once() to drop
// the binding after its first run.
using strange.framework.api;

namespace strange.extensions.command.api
{
	public interface ICommandBinding : IBinding
	{
		new ICommandBinding To<T>();
		ICommandBinding Once();
		bool isOneOff { get; }
	}
}
