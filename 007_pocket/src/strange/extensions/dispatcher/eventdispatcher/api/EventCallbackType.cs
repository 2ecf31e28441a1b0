/*
 * Callback arity kinds: none, one argument, or not found.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public enum EventCallbackType
	{
		NO_ARGUMENTS,
		ONE_ARGUMENT,
		NOT_FOUND
	}
}
