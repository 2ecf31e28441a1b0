// Stands in for StrangeIoC, written from the client's calls: the error of a view that finds no
// context.
using System;
using strange.extensions.mediation.api;

namespace strange.extensions.mediation.impl
{
	public class MediationException : Exception
	{
		public MediationException(string message, MediationExceptionType exceptionType) : base(message)
		{
			type = exceptionType;
		}

		public MediationExceptionType type { get; private set; }
	}
}
