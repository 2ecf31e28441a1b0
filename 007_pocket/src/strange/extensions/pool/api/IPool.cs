/*
 * Generic pool contract adding typed instance retrieval to the pool and managed-list contracts.
 */
using strange.framework.api;

namespace strange.extensions.pool.api
{
	public interface IPool<T> : IPool, IManagedList
	{
		T GetInstance();
	}
}
