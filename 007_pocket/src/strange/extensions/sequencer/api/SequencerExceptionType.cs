/*
 * Sequencer exception categories: execute override or command used in sequence.
 */
namespace strange.extensions.sequencer.api
{
	public enum SequencerExceptionType
	{
		EXECUTE_OVERRIDE,
		COMMAND_USED_IN_SEQUENCE
	}
}
