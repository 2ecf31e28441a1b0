// Stands in for StrangeIoC, written from the client's calls: something that hands out instances by
// type.
using System;

namespace strange.framework.api
{
	public interface IInstanceProvider
	{
		T GetInstance<T>();
		object GetInstance(Type key);
	}
}
