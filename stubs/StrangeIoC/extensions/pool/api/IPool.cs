// Stands in for StrangeIoC, written from the client's calls: the untyped side of a pool (IPool<T>
// is in the client's tree).
namespace strange.extensions.pool.api
{
	public interface IPool
	{
		void ReturnInstance(object value);
		int available { get; }
	}
}
