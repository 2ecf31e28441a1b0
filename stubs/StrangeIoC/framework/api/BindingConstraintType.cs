// Stands in for StrangeIoC, written from the client's calls: how many values a binding keeps.
namespace strange.framework.api
{
	public enum BindingConstraintType
	{
		ONE,
		MANY
	}
}
