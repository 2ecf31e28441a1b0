// Stands in for StrangeIoC, written from the client's calls: binds a signal type to commands: the
// signal is taken from the injector (bound as a singleton if it is not bound yet), and each of its
// dispatches runs the commands with its arguments.
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.signal.api;

namespace strange.extensions.command.impl
{
	public class SignalCommandBinder : CommandBinder
	{
		readonly HashSet<IBaseSignal> heard = new HashSet<IBaseSignal>();

		public override ICommandBinding Bind<T>()
		{
			if (injectionBinder.GetBinding<T>() == null) injectionBinder.Bind<T>().ToSingleton();
			IBaseSignal signal = (IBaseSignal)injectionBinder.GetInstance(typeof(T), null);
			if (heard.Add(signal))
			{
				object key = typeof(T);
				signal.AddListener((s, args) => ReactTo(key, args, s.GetTypes()));
			}
			return base.Bind<T>();
		}
	}
}
