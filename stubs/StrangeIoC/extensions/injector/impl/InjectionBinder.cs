// Stands in for StrangeIoC, written from the client's calls: keeps one injection binding per type
// and name and hands out their instances.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	public class InjectionBinder : ICrossContextInjectionBinder
	{
		readonly Dictionary<(Type, object), InjectionBinding> bindings = new Dictionary<(Type, object), InjectionBinding>();

		public InjectionBinder()
		{
			injector = new Injector(this);
		}

		public IInjector injector { get; set; }

		public IInjectionBinder CrossContextBinder { get; set; }

		/// <summary>A new binding of T (unnamed until ToName); it replaces an earlier one.</summary>
		public IInjectionBinding Bind<T>()
		{
			InjectionBinding binding = new InjectionBinding(this, typeof(T));
			bindings[(binding.key, null)] = binding;
			return binding;
		}

		internal void Rename(InjectionBinding binding, object oldName)
		{
			InjectionBinding old;
			if (bindings.TryGetValue((binding.key, oldName), out old) && old == binding)
				bindings.Remove((binding.key, oldName));
			bindings[(binding.key, binding.name)] = binding;
		}

		public IInjectionBinding GetBinding<T>()
		{
			return GetBinding(typeof(T), null);
		}

		public IInjectionBinding GetBinding(Type key, object name)
		{
			InjectionBinding binding;
			// Only this binder's own bindings are searched and CrossContextBinder is never asked,
			// unlike StrangeIoC's cross-context binder, which falls back to it when nothing is
			// bound locally.
			return bindings.TryGetValue((key, name), out binding) ? binding : null;
		}

		public T GetInstance<T>()
		{
			return (T)GetInstance(typeof(T), null);
		}

		public T GetInstance<T>(object name)
		{
			return (T)GetInstance(typeof(T), name);
		}

		public object GetInstance(Type key)
		{
			return GetInstance(key, null);
		}

		public object GetInstance(Type key, object name)
		{
			InjectionBinding binding;
			if (!bindings.TryGetValue((key, name), out binding))
				throw new InjectionException("Nothing is bound to " + key + (name == null ? "" : " named " + name), InjectionExceptionType.NULL_BINDING);
			return binding.GetValue();
		}

		public void Unbind<T>()
		{
			Unbind<T>(null);
		}

		public void Unbind<T>(object name)
		{
			bindings.Remove((typeof(T), name));
		}
	}
}
