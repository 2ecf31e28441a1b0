// Stands in for StrangeIoC, written from the client's calls: a binding ties a key to one or more
// values.
namespace strange.framework.api
{
	public interface IBinding
	{
		object key { get; }
		ISemiBinding value { get; }
		IBinding To<T>();
		IBinding To(object o);
	}
}
