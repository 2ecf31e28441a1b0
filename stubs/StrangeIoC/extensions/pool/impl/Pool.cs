// Stands in for StrangeIoC, written from the client's calls: a pool of T: GetInstance reuses a
// returned instance or makes a new one.
using System;
using System.Collections.Generic;
using strange.extensions.pool.api;
using strange.framework.api;

namespace strange.extensions.pool.impl
{
	public class Pool<T> : IPool<T>
	{
		readonly List<T> free = new List<T>();

		public T GetInstance()
		{
			if (free.Count == 0) return Activator.CreateInstance<T>();
			T instance = free[free.Count - 1];
			free.RemoveAt(free.Count - 1);
			return instance;
		}

		public void ReturnInstance(object value)
		{
			Add(value);
		}

		public int available
		{
			get { return free.Count; }
		}

		public IManagedList Add(object value)
		{
			if (!free.Contains((T)value)) free.Add((T)value);
			return this;
		}

		public IManagedList Remove(object value)
		{
			free.Remove((T)value);
			return this;
		}

		public bool Contains(object value)
		{
			return value is T && free.Contains((T)value);
		}
	}
}
