// Stands in for StrangeIoC, written from the client's calls: a context holds the bindings of one
// part of the game; views register with it.
namespace strange.extensions.context.api
{
	public interface IContext
	{
		IContext Start();
		void Launch();
		object GetContextView();
		void AddView(object view);
		void RemoveView(object view);
		void OnRemove();
	}
}
