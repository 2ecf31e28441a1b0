// Stands in for StrangeIoC, written from the client's calls: a command run as a step of a sequence
// (named only by ISequencer).
using strange.extensions.command.api;

namespace strange.extensions.sequencer.api
{
	public interface ISequenceCommand : ICommand
	{
	}
}
