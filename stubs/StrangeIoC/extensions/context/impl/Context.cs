// Stands in for StrangeIoC, written from the client's calls: the start of a context: the first one
// made is Context.firstContext; the constructor adds the core parts, then (unless MANUAL_MAPPING)
// Start maps the bindings and (unless MANUAL_LAUNCH) launches.
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl
{
	public class Context : IContext
	{
		/// <summary>The context that views with no context above them register with.</summary>
		public static IContext firstContext;

		protected ContextStartupFlags startupFlags;

		public Context(object view, ContextStartupFlags flags)
		{
			if (firstContext == null || firstContext.GetContextView() as Object == null)
				firstContext = this;
			startupFlags = flags;
			contextView = ((Component)view).gameObject;
			addCoreComponents();
			if ((flags & ContextStartupFlags.MANUAL_MAPPING) == 0)
				Start();
		}

		public Context(object view) : this(view, ContextStartupFlags.AUTOMATIC)
		{
		}

		/// <summary>The GameObject of the ContextView that made this context.</summary>
		public GameObject contextView { get; set; }

		public object GetContextView()
		{
			return contextView;
		}

		protected virtual void addCoreComponents()
		{
		}

		protected virtual void instantiateCoreComponents()
		{
		}

		public virtual IContext Start()
		{
			instantiateCoreComponents();
			mapBindings();
			postBindings();
			if ((startupFlags & ContextStartupFlags.MANUAL_LAUNCH) == 0)
				Launch();
			return this;
		}

		/// <summary>Hook after the bindings are ready; the game starts itself by a signal in Start.</summary>
		public virtual void Launch()
		{
		}

		protected virtual void mapBindings()
		{
		}

		protected virtual void postBindings()
		{
		}

		public virtual void AddView(object view)
		{
		}

		public virtual void RemoveView(object view)
		{
		}

		/// <summary>The context view is gone: views no longer fall back to this context.</summary>
		public virtual void OnRemove()
		{
			if (firstContext == this) firstContext = null;
		}
	}
}
