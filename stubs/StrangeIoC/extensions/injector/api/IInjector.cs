// Stands in for StrangeIoC, written from the client's calls: fills the [Inject] properties of an
// object from the bindings.
namespace strange.extensions.injector.api
{
	public interface IInjector
	{
		void Inject(object target);
		void Inject(object target, bool attemptConstructorInjection);
	}
}
