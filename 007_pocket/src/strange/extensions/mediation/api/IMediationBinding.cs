/*
 * Mediation binding contract chaining a mediator type onto a view binding.
 */
using strange.framework.api;

namespace strange.extensions.mediation.api
{
	public interface IMediationBinding : IBinding
	{
		IMediationBinding ToMediator<T>();
	}
}
