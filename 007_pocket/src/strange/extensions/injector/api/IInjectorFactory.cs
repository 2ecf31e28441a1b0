/*
 * Factory contract building an object from a binding, optionally with arguments.
 */
namespace strange.extensions.injector.api
{
	public interface IInjectorFactory
	{
		object Get(IInjectionBinding binding);
		object Get(IInjectionBinding binding, object[] args);
	}
}
