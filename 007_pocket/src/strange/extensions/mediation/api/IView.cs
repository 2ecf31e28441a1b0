/*
 * View contract with context flags; auto registration is read-only.
 */
namespace strange.extensions.mediation.api
{
	public interface IView
	{
		bool requiresContext{get;set;}
		bool registeredWithContext{get;set;}
		bool autoRegisterWithContext{get;}
	}
}
