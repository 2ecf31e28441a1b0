// Stands in for StrangeIoC, written from the client's calls: the value side of a binding; the
// constraint says whether it keeps one value or many.
namespace strange.framework.api
{
	public interface ISemiBinding : IManagedList
	{
		BindingConstraintType constraint { get; set; }
		object[] values { get; }
	}
}
