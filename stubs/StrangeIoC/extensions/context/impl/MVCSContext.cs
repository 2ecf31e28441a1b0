// Stands in for StrangeIoC, written from the client's calls: a context with an injection binder, a
// command binder and a mediation binder. The binders are themselves bound in the injector
// (addCoreComponents), so a subclass may rebind them there, and are taken from it when Start runs.
// Views that register before that wait until postBindings.
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
	public class MVCSContext : Context, ICrossContextCapable
	{
		readonly List<IView> waitingViews = new List<IView>();

		public MVCSContext(MonoBehaviour view) : base(view)
		{
		}

		public MVCSContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
		}

		public ICrossContextInjectionBinder injectionBinder { get; set; }

		public ICommandBinder commandBinder { get; set; }

		public IMediationBinder mediationBinder { get; set; }

		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			injectionBinder = new InjectionBinder();
			injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
			injectionBinder.Bind<IContext>().ToValue(this).ToName(ContextKeys.CONTEXT);
			injectionBinder.Bind<GameObject>().ToValue(contextView).ToName(ContextKeys.CONTEXT_VIEW);
			injectionBinder.Bind<ICommandBinder>().To<CommandBinder>().ToSingleton();
			injectionBinder.Bind<IMediationBinder>().To<MediationBinder>().ToSingleton();
		}

		protected override void instantiateCoreComponents()
		{
			base.instantiateCoreComponents();
			commandBinder = injectionBinder.GetInstance<ICommandBinder>();
			mediationBinder = injectionBinder.GetInstance<IMediationBinder>();
		}

		protected override void postBindings()
		{
			base.postBindings();
			foreach (IView view in waitingViews.ToArray())
				mediationBinder.Trigger(MediationEvent.AWAKE, view);
			waitingViews.Clear();
		}

		/// <summary>The bound instance of T, or null if T is not bound.</summary>
		public object GetComponent<T>()
		{
			return GetComponent<T>(null);
		}

		public object GetComponent<T>(object name)
		{
			return injectionBinder.GetBinding(typeof(T), name) == null ? null : injectionBinder.GetInstance(typeof(T), name);
		}

		public override void AddView(object view)
		{
			if (mediationBinder == null) waitingViews.Add((IView)view);
			else mediationBinder.Trigger(MediationEvent.AWAKE, (IView)view);
		}

		public override void RemoveView(object view)
		{
			if (waitingViews.Remove((IView)view) || mediationBinder == null) return;
			mediationBinder.Trigger(MediationEvent.DESTROYED, (IView)view);
		}
	}
}
