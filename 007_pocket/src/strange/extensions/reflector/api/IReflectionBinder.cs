/*
 * Contract returning reflected class data by Type or by generic parameter.
 */
using System;

namespace strange.extensions.reflector.api
{
	public interface IReflectionBinder
	{
		IReflectedClass Get(Type type);
		IReflectedClass Get<T>();
	}
}
