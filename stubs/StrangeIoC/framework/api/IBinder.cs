// Stands in for StrangeIoC, written from the client's calls: a binder keeps one binding per key.
namespace strange.framework.api
{
	public interface IBinder
	{
		IBinding Bind<T>();
		IBinding Bind(object key);
		IBinding GetBinding(object key);
		void Unbind<T>();
		void Unbind(object key);
	}
}
