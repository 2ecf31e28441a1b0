/*
 * Binding kinds: default, singleton or value, with DEFAULT as 0.
 */
namespace strange.extensions.injector.api
{
	public enum InjectionBindingType
	{
		DEFAULT,
		SINGLETON,
		VALUE
	}
}
