// Stands in for StrangeIoC, written from the client's calls: the error of a failed injection.
using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	public class InjectionException : Exception
	{
		public InjectionException(string message, InjectionExceptionType exceptionType) : base(message)
		{
			type = exceptionType;
		}

		public InjectionExceptionType type { get; private set; }
	}
}
