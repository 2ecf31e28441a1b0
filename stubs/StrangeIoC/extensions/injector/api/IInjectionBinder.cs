// Stands in for StrangeIoC, written from the client's calls: the injection binder binds a type (and
// a name of any type) to a value, a singleton or a type.
using System;

namespace strange.extensions.injector.api
{
	public interface IInjectionBinder
	{
		IInjector injector { get; set; }
		IInjectionBinding Bind<T>();
		IInjectionBinding GetBinding<T>();
		IInjectionBinding GetBinding(Type key, object name);
		T GetInstance<T>(object name);
		object GetInstance(Type key, object name);
		void Unbind<T>();
		void Unbind<T>(object name);
	}
}
