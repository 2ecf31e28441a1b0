/*
 * Dispatcher exception categories: null factory or illegal callback handler.
 */
namespace strange.extensions.dispatcher.api
{
	public enum DispatcherExceptionType
	{
		NULL_FACTORY,
		ILLEGAL_CALLBACK_HANDLER
	}
}
