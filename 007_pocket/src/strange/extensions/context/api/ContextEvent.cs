/*
 * Context event enum with one member, START, at value 0.
 */
namespace strange.extensions.context.api
{
	public enum ContextEvent
	{
		START
	}
}
