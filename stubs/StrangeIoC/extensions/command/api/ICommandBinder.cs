// Stands in for StrangeIoC, written from the client's calls: binds a trigger (a signal type) to the
// commands it runs.
using strange.framework.api;

namespace strange.extensions.command.api
{
	public interface ICommandBinder : IBinder
	{
		new ICommandBinding Bind<T>();
	}
}
