/*
 * Binder contract exposing a typed pool per command type and a pooling switch.
 */
using strange.extensions.pool.impl;

namespace strange.extensions.command.api
{
	public interface IPooledCommandBinder
	{
		Pool<T> GetPool<T>();
		bool usePooling {get;set;}
	}
}
