// Stands in for StrangeIoC, written from the client's calls: the base of the client's mediators;
// the mediation binder adds one to its view's GameObject, injects it and calls OnRegister, and
// calls OnRemove when the view goes.
using strange.extensions.context.api;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
	public class Mediator : MonoBehaviour, IMediator
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		public virtual void PreRegister()
		{
		}

		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}
}
