namespace strange.extensions.pool.api
{
	/// <summary>
	/// Exception types for Pooling
	/// </summary>
	public enum PoolExceptionType
	{
		/// <summary>
		/// Pool size exceeded
		/// </summary>
		OVERFLOW,
		/// <summary>
		/// Type in Pool doesn't match the type attempting to get, or add to, the pool
		/// </summary>
		TYPE_MISMATCH,
		/// <summary>
		/// Pool instance provider has not been set
		/// </summary>
		NO_INSTANCE_PROVIDER
	}
}
