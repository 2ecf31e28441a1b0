// Stands in for StrangeIoC, written from the client's calls: a command binding whose commands run
// one after another (named only by ISequencer).
using strange.extensions.command.api;

namespace strange.extensions.sequencer.api
{
	public interface ISequenceBinding : ICommandBinding
	{
	}
}
