// Stands in for StrangeIoC, written from the client's calls: a key and the values bound to it.
using strange.framework.api;

namespace strange.framework.impl
{
	public class Binding : IBinding
	{
		readonly SemiBinding _value = new SemiBinding();

		public Binding(object key, BindingConstraintType constraint)
		{
			this.key = key;
			_value.constraint = constraint;
		}

		public object key { get; private set; }

		public ISemiBinding value
		{
			get { return _value; }
		}

		public virtual IBinding To<T>()
		{
			return To(typeof(T));
		}

		public virtual IBinding To(object o)
		{
			_value.Add(o);
			return this;
		}
	}
}
