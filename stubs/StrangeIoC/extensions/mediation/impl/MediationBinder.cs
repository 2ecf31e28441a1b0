// Stands in for StrangeIoC, written from the client's calls: when a view registers, it is injected,
// and each mediator bound to its exact type is added to its GameObject, injected (the view given by
// its type) and registered at once; when the view is destroyed its mediators get OnRemove and are
// destroyed.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.framework.api;
using strange.framework.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
	public class MediationBinder : Binder, IMediationBinder
	{
		readonly Dictionary<IView, List<IMediator>> mediators = new Dictionary<IView, List<IMediator>>();

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		protected override IBinding GetRawBinding(object key)
		{
			return new MediationBinding(key);
		}

		public IMediationBinding BindView<T>() where T : MonoBehaviour
		{
			return (IMediationBinding)Bind<T>();
		}

		public void Trigger(MediationEvent evt, IView view)
		{
			if (evt == MediationEvent.AWAKE) Mediate(view);
			else if (evt == MediationEvent.DESTROYED) Unmediate(view);
		}

		void Mediate(IView view)
		{
			Injector injector = (Injector)injectionBinder.injector;
			injector.Inject(view, null);
			IBinding binding = GetBinding(view.GetType());
			if (binding == null) return;
			Dictionary<Type, object> given = new Dictionary<Type, object> { { view.GetType(), view } };
			List<IMediator> list = new List<IMediator>();
			mediators[view] = list;
			GameObject go = ((Component)view).gameObject;
			foreach (object mediatorType in binding.value.values)
			{
				IMediator mediator = (IMediator)go.AddComponent((Type)mediatorType);
				list.Add(mediator);
				injector.Inject(mediator, given);
				mediator.PreRegister();
				mediator.OnRegister();
			}
		}

		void Unmediate(IView view)
		{
			List<IMediator> list;
			if (!mediators.TryGetValue(view, out list)) return;
			mediators.Remove(view);
			foreach (IMediator mediator in list)
			{
				mediator.OnRemove();
				UnityEngine.Object.Destroy((UnityEngine.Object)mediator);
			}
		}
	}
}
