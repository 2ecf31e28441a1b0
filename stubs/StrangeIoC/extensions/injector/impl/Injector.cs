// Stands in for StrangeIoC, written from the client's calls: sets each public [Inject] property of
// an object from the binder. Values given by type (a signal's arguments, a view for its mediator)
// go before the bindings for unnamed properties.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	public class Injector : IInjector
	{
		readonly IInjectionBinder binder;

		public Injector(IInjectionBinder binder)
		{
			this.binder = binder;
		}

		public void Inject(object target)
		{
			Inject(target, null);
		}

		/// <summary>The object exists already, so no constructor runs either way.</summary>
		public void Inject(object target, bool attemptConstructorInjection)
		{
			Inject(target, null);
		}

		public void Inject(object target, IDictionary<Type, object> given)
		{
			foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				Inject attr = (Inject)Attribute.GetCustomAttribute(p, typeof(Inject), true);
				if (attr == null || !p.CanWrite) continue;
				object value;
				if (attr.name != null || given == null || !given.TryGetValue(p.PropertyType, out value))
				{
					if (binder.GetBinding(p.PropertyType, attr.name) == null)
						throw new InjectionException("Cannot inject " + target.GetType().Name + "." + p.Name + ": nothing is bound to " + p.PropertyType
							+ (attr.name == null ? "" : " named " + attr.name), InjectionExceptionType.NULL_BINDING);
					value = binder.GetInstance(p.PropertyType, attr.name);
				}
				p.SetValue(target, value, null);
			}
		}
	}
}
