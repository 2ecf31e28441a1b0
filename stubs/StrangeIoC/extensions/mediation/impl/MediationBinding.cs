// Stands in for StrangeIoC, written from the client's calls: a view type and its mediator types.
using strange.extensions.mediation.api;
using strange.framework.api;
using strange.framework.impl;

namespace strange.extensions.mediation.impl
{
	public class MediationBinding : Binding, IMediationBinding
	{
		public MediationBinding(object key) : base(key, BindingConstraintType.MANY)
		{
		}

		public IMediationBinding ToMediator<T>()
		{
			To(typeof(T));
			return this;
		}
	}
}
