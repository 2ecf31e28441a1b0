// Stands in for StrangeIoC, written from the client's calls: signals with no to four arguments.
// Dispatch calls the listeners (each AddOnce listener once), then the untyped listeners with the
// arguments as an array.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
	public class Signal : BaseSignal
	{
		Action listener;
		Action onceListener;

		public void AddListener(Action callback)
		{
			listener = AddUnique(listener, callback);
		}

		public void AddOnce(Action callback)
		{
			onceListener = AddUnique(onceListener, callback);
		}

		public void RemoveListener(Action callback)
		{
			listener -= callback;
			onceListener -= callback;
		}

		public void Dispatch()
		{
			Action listeners = listener;
			Action once = TakeOnce(ref onceListener);
			if (listeners != null) listeners();
			if (once != null) once();
			base.Dispatch(new object[0]);
		}
	}

	public class Signal<T> : BaseSignal
	{
		Action<T> listener;
		Action<T> onceListener;

		public void AddListener(Action<T> callback)
		{
			listener = AddUnique(listener, callback);
		}

		public void AddOnce(Action<T> callback)
		{
			onceListener = AddUnique(onceListener, callback);
		}

		public void RemoveListener(Action<T> callback)
		{
			listener -= callback;
			onceListener -= callback;
		}

		public void Dispatch(T type1)
		{
			Action<T> listeners = listener;
			Action<T> once = TakeOnce(ref onceListener);
			if (listeners != null) listeners(type1);
			if (once != null) once(type1);
			base.Dispatch(new object[] { type1 });
		}

		public override List<Type> GetTypes()
		{
			return new List<Type> { typeof(T) };
		}
	}

	public class Signal<T, U> : BaseSignal
	{
		Action<T, U> listener;
		Action<T, U> onceListener;

		public void AddListener(Action<T, U> callback)
		{
			listener = AddUnique(listener, callback);
		}

		public void AddOnce(Action<T, U> callback)
		{
			onceListener = AddUnique(onceListener, callback);
		}

		public void RemoveListener(Action<T, U> callback)
		{
			listener -= callback;
			onceListener -= callback;
		}

		public void Dispatch(T type1, U type2)
		{
			Action<T, U> listeners = listener;
			Action<T, U> once = TakeOnce(ref onceListener);
			if (listeners != null) listeners(type1, type2);
			if (once != null) once(type1, type2);
			base.Dispatch(new object[] { type1, type2 });
		}

		public override List<Type> GetTypes()
		{
			return new List<Type> { typeof(T), typeof(U) };
		}
	}

	public class Signal<T, U, V> : BaseSignal
	{
		Action<T, U, V> listener;
		Action<T, U, V> onceListener;

		public void AddListener(Action<T, U, V> callback)
		{
			listener = AddUnique(listener, callback);
		}

		public void AddOnce(Action<T, U, V> callback)
		{
			onceListener = AddUnique(onceListener, callback);
		}

		public void RemoveListener(Action<T, U, V> callback)
		{
			listener -= callback;
			onceListener -= callback;
		}

		public void Dispatch(T type1, U type2, V type3)
		{
			Action<T, U, V> listeners = listener;
			Action<T, U, V> once = TakeOnce(ref onceListener);
			if (listeners != null) listeners(type1, type2, type3);
			if (once != null) once(type1, type2, type3);
			base.Dispatch(new object[] { type1, type2, type3 });
		}

		public override List<Type> GetTypes()
		{
			return new List<Type> { typeof(T), typeof(U), typeof(V) };
		}
	}

	public class Signal<T, U, V, W> : BaseSignal
	{
		Action<T, U, V, W> listener;
		Action<T, U, V, W> onceListener;

		public void AddListener(Action<T, U, V, W> callback)
		{
			listener = AddUnique(listener, callback);
		}

		public void AddOnce(Action<T, U, V, W> callback)
		{
			onceListener = AddUnique(onceListener, callback);
		}

		public void RemoveListener(Action<T, U, V, W> callback)
		{
			listener -= callback;
			onceListener -= callback;
		}

		public void Dispatch(T type1, U type2, V type3, W type4)
		{
			Action<T, U, V, W> listeners = listener;
			Action<T, U, V, W> once = TakeOnce(ref onceListener);
			if (listeners != null) listeners(type1, type2, type3, type4);
			if (once != null) once(type1, type2, type3, type4);
			base.Dispatch(new object[] { type1, type2, type3, type4 });
		}

		public override List<Type> GetTypes()
		{
			return new List<Type> { typeof(T), typeof(U), typeof(V), typeof(W) };
		}
	}

}
