namespace strange.extensions.reflector.api
{
	/// <summary>
	/// Exception types for the Reflector
	/// </summary>
	public enum ReflectionExceptionType
	{
		/// <summary>
		/// Reflector was passed an interface.
		/// </summary>
		CANNOT_REFLECT_INTERFACE,
		/// <summary>
		/// A private or protected setter has been found in a class on which to inject.
		/// </summary>
		CANNOT_INJECT_INTO_NONPUBLIC_SETTER
	}
}
