// Stands in for StrangeIoC, written from the client's calls: the values of a binding (one, or many
// without repeats).
using System.Collections.Generic;
using strange.framework.api;

namespace strange.framework.impl
{
	public class SemiBinding : ISemiBinding
	{
		readonly List<object> list = new List<object>();

		public BindingConstraintType constraint { get; set; }

		public object[] values
		{
			get { return list.ToArray(); }
		}

		public IManagedList Add(object value)
		{
			if (constraint == BindingConstraintType.ONE) list.Clear();
			if (!list.Contains(value)) list.Add(value);
			return this;
		}

		public IManagedList Remove(object value)
		{
			list.Remove(value);
			return this;
		}

		public bool Contains(object value)
		{
			return list.Contains(value);
		}
	}
}
