// Stands in for StrangeIoC, written from the client's calls: a view registers with a context: in
// Awake with the context of the nearest ContextView at or above it, else in Start with that or
// Context.firstContext; it unregisters when destroyed.
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
	public class View : MonoBehaviour, IView
	{
		IContext registeredContext;

		public bool requiresContext { get; set; } = true;

		public bool registeredWithContext { get; set; }

		public virtual bool autoRegisterWithContext
		{
			get { return true; }
		}

		protected virtual void Awake()
		{
			if (autoRegisterWithContext && !registeredWithContext) RegisterWithContext(false);
		}

		protected virtual void Start()
		{
			if (autoRegisterWithContext && !registeredWithContext) RegisterWithContext(true);
		}

		protected virtual void OnDestroy()
		{
			if (registeredContext == null) return;
			IContext context = registeredContext;
			registeredContext = null;
			registeredWithContext = false;
			context.RemoveView(this);
		}

		void RegisterWithContext(bool finalTry)
		{
			IContext context = null;
			for (Transform t = transform; t != null && context == null; t = t.parent)
				foreach (IContextView contextView in t.GetComponents<IContextView>())
					if (contextView.context != null)
					{
						context = contextView.context;
						break;
					}
			if (context == null && finalTry) context = Context.firstContext;
			if (context == null)
			{
				if (finalTry && requiresContext)
					throw new MediationException("View " + name + " (" + GetType().Name + ") found no context to register with", MediationExceptionType.NO_CONTEXT);
				return;
			}
			registeredContext = context;
			registeredWithContext = true;
			context.AddView(this);
		}
	}
}
