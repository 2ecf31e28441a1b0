/*
 * Mediation exception categories, including stack overflow and null implicit-binding types.
 */
namespace strange.extensions.mediation.api
{
	public enum MediationExceptionType
	{
		NO_CONTEXT,
		MEDIATOR_VIEW_STACK_OVERFLOW,
		NULL_MEDIATOR,
		IMPLICIT_BINDING_MEDIATOR_TYPE_IS_NULL,
		IMPLICIT_BINDING_VIEW_TYPE_IS_NULL
	}
}
