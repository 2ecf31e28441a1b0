// Stands in for StrangeIoC, written from the client's calls: the base of the client's commands; a
// binder makes, injects and runs one per trigger.
using strange.extensions.command.api;

namespace strange.extensions.command.impl
{
	public abstract class Command : ICommand
	{
		public abstract void Execute();
	}
}
