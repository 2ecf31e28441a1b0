// Stands in for StrangeIoC, written from the client's calls: a list of values that a binding or a
// pool holds.
namespace strange.framework.api
{
	public interface IManagedList
	{
		IManagedList Add(object value);
		IManagedList Remove(object value);
		bool Contains(object value);
	}
}
