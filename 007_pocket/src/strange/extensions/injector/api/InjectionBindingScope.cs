/*
 * Binding scope: single context (default 0) or cross context.
 */
namespace strange.extensions.injector.api
{
	public enum InjectionBindingScope
	{
        SINGLE_CONTEXT,
        CROSS_CONTEXT
	}
}
