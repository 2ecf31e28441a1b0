namespace strange.framework.api
{
	/// <summary>
	/// Constants used in binding
	/// </summary>
	public enum BindingConst
	{
		/// <summary>
		/// A constant to bind null to a value
		/// </summary>
        NULLOID
	}
}
