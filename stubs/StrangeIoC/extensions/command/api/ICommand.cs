// Stands in for StrangeIoC, written from the client's calls: a command does one job when its
// trigger fires.
namespace strange.extensions.command.api
{
	public interface ICommand
	{
		void Execute();
	}
}
