// Stands in for StrangeIoC, written from the client's calls: a trigger and its command types.
using strange.extensions.command.api;
using strange.framework.api;
using strange.framework.impl;

namespace strange.extensions.command.impl
{
	public class CommandBinding : Binding, ICommandBinding
	{
		public CommandBinding(object key) : base(key, BindingConstraintType.MANY)
		{
		}

		public new ICommandBinding To<T>()
		{
			To(typeof(T));
			return this;
		}

		public ICommandBinding Once()
		{
			isOneOff = true;
			return this;
		}

		public bool isOneOff { get; private set; }
	}
}
