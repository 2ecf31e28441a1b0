// Stands in for StrangeIoC, written from the client's calls: the MonoBehaviour at the top of a
// context's objects; views below it find its context.
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl
{
	public class ContextView : MonoBehaviour, IContextView
	{
		public IContext context { get; set; }

		public bool requiresContext { get; set; }

		public bool registeredWithContext { get; set; }

		public bool autoRegisterWithContext
		{
			get { return false; }
		}

		protected virtual void OnDestroy()
		{
			if (context != null) context.OnRemove();
		}
	}
}
