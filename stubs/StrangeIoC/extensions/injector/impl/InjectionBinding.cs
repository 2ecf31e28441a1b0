// Stands in for StrangeIoC, written from the client's calls: a type (and name) bound to a type that
// is made anew each time, made once (singleton), or to a value.
using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	public class InjectionBinding : IInjectionBinding
	{
		readonly InjectionBinder binder;
		Type valueType;
		object value;

		public InjectionBinding(InjectionBinder binder, Type key)
		{
			this.binder = binder;
			this.key = key;
			valueType = key;
		}

		public Type key { get; private set; }

		public object name { get; private set; }

		public InjectionBindingType type { get; private set; }

		public IInjectionBinding To<T>()
		{
			valueType = typeof(T);
			return this;
		}

		public IInjectionBinding ToSingleton()
		{
			type = InjectionBindingType.SINGLETON;
			return this;
		}

		public IInjectionBinding ToValue(object o)
		{
			type = InjectionBindingType.VALUE;
			value = o;
			return this;
		}

		public IInjectionBinding ToName(object n)
		{
			object oldName = name;
			name = n;
			binder.Rename(this, oldName);
			return this;
		}

		/// <summary>The value, the singleton (made and injected on first use) or a new injected instance.</summary>
		public object GetValue()
		{
			if (type == InjectionBindingType.VALUE || (type == InjectionBindingType.SINGLETON && value != null))
				return value;
			if (valueType.IsAbstract || valueType.IsInterface)
				throw new InjectionException("Cannot make an instance of " + valueType + ", bound to " + key + ": bind it To<a class>()", InjectionExceptionType.NOT_INSTANTIABLE);
			object o = Activator.CreateInstance(valueType, true);
			// A singleton is kept before it is injected, so bindings that need each other resolve.
			if (type == InjectionBindingType.SINGLETON) value = o;
			binder.injector.Inject(o);
			return o;
		}
	}
}
