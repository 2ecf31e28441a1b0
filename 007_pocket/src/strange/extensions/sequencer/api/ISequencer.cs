/*
 * Sequencer contract combining command binding and binding, with sequence-specific Bind overloads
 * and command release.
 */
using strange.extensions.command.api;
using strange.framework.api;

namespace strange.extensions.sequencer.api
{
	public interface ISequencer : ICommandBinder, IBinder
	{
		void ReleaseCommand(ISequenceCommand command);
		ISequenceBinding Bind<T>();
		ISequenceBinding Bind(object value);
	}
}
