// Stands in for StrangeIoC, written from the client's calls: keeps bindings by key; binding a key
// again adds to its binding.
using System.Collections.Generic;
using strange.framework.api;

namespace strange.framework.impl
{
	public class Binder : IBinder
	{
		readonly Dictionary<object, IBinding> bindings = new Dictionary<object, IBinding>();

		public virtual IBinding Bind<T>()
		{
			return Bind(typeof(T));
		}

		public virtual IBinding Bind(object key)
		{
			IBinding binding;
			if (!bindings.TryGetValue(key, out binding))
			{
				binding = GetRawBinding(key);
				bindings[key] = binding;
			}
			return binding;
		}

		/// <summary>Makes a new binding of the kind this binder keeps.</summary>
		protected virtual IBinding GetRawBinding(object key)
		{
			return new Binding(key, BindingConstraintType.MANY);
		}

		public virtual IBinding GetBinding(object key)
		{
			IBinding binding;
			return bindings.TryGetValue(key, out binding) ? binding : null;
		}

		public virtual void Unbind<T>()
		{
			Unbind(typeof(T));
		}

		public virtual void Unbind(object key)
		{
			bindings.Remove(key);
		}
	}
}
