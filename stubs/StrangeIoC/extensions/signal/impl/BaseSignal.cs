// Stands in for StrangeIoC, written from the client's calls: the untyped side of a signal:
// listeners that get the signal and its arguments as an array (the signal command binder listens
// this way). A listener is added once; AddOnce listeners are dropped when they have run.
using System;
using System.Collections.Generic;
using strange.extensions.signal.api;

namespace strange.extensions.signal.impl
{
	public class BaseSignal : IBaseSignal
	{
		Action<IBaseSignal, object[]> baseListener;
		Action<IBaseSignal, object[]> onceBaseListener;

		public void Dispatch(object[] args)
		{
			Action<IBaseSignal, object[]> listeners = baseListener;
			Action<IBaseSignal, object[]> once = TakeOnce(ref onceBaseListener);
			if (listeners != null) listeners(this, args);
			if (once != null) once(this, args);
		}

		public void AddListener(Action<IBaseSignal, object[]> callback)
		{
			baseListener = AddUnique(baseListener, callback);
		}

		public void AddOnce(Action<IBaseSignal, object[]> callback)
		{
			onceBaseListener = AddUnique(onceBaseListener, callback);
		}

		public void RemoveListener(Action<IBaseSignal, object[]> callback)
		{
			baseListener -= callback;
			onceBaseListener -= callback;
		}

		/// <summary>The types of the arguments, in order.</summary>
		public virtual List<Type> GetTypes()
		{
			return new List<Type>();
		}

		protected static T AddUnique<T>(T listeners, T callback) where T : Delegate
		{
			if (listeners != null && Array.IndexOf(listeners.GetInvocationList(), callback) >= 0) return listeners;
			return (T)Delegate.Combine(listeners, callback);
		}

		protected static T TakeOnce<T>(ref T once) where T : Delegate
		{
			T taken = once;
			once = null;
			return taken;
		}
	}
}
