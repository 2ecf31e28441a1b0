/*
 * Signal exception categories for command value conflicts, missing values and null injection.
 */
namespace strange.extensions.signal.api
{
	public enum SignalExceptionType
	{
		COMMAND_VALUE_CONFLICT,
		COMMAND_VALUE_NOT_FOUND,
		COMMAND_NULL_INJECTION
	}
}
