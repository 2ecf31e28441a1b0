/*
 * Contract for adding and removing triggerable targets and counting them.
 */
namespace strange.extensions.dispatcher.api
{
	public interface ITriggerProvider
	{
		void AddTriggerable(ITriggerable target);
		void RemoveTriggerable(ITriggerable target);
		int Triggerables {get;}
	}
}
