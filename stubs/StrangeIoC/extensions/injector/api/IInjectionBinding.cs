// Stands in for StrangeIoC, written from the client's calls: Bind<T>().To<U>().ToSingleton() /
// .ToValue(x) / .ToName(n).
using System;

namespace strange.extensions.injector.api
{
	public interface IInjectionBinding
	{
		Type key { get; }
		object name { get; }
		InjectionBindingType type { get; }
		IInjectionBinding To<T>();
		IInjectionBinding ToSingleton();
		IInjectionBinding ToValue(object o);
		IInjectionBinding ToName(object name);
	}
}
