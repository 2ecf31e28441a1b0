namespace strange.extensions.pool.api
{
	/// <summary>
	/// EXCEPTION is 0, which matches its noted default.
	/// </summary>
	public enum PoolOverflowBehavior
	{
		/// <summary>
		/// Overflowing the Pool will thrown an exception (default)
		/// </summary>
		EXCEPTION,
		/// <summary>
		/// Overflowing the Pool will throw a warning
		/// </summary>
		WARNING,
		/// <summary>
		/// Overflowing the Pool will be ignored
		/// </summary>
		IGNORE
	}
}
