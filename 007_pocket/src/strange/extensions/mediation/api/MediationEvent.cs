/*
 * Lifecycle events for mediation: awake, destroyed, enabled and disabled.
 */
namespace strange.extensions.mediation.api
{
	public enum MediationEvent
	{
		AWAKE,
		DESTROYED,
		ENABLED,
		DISABLED
	}
}
