// Stands in for StrangeIoC, written from the client's calls: why an injection failed.
namespace strange.extensions.injector.api
{
	public enum InjectionExceptionType
	{
		NULL_BINDING,
		NOT_INSTANTIABLE
	}
}
