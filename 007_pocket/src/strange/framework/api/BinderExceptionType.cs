namespace strange.framework.api
{
	/// <summary>
	/// Exception types for IBinders
	/// </summary>
	public enum BinderExceptionType
	{
		/// <summary>
		/// The binding's key is already bound
		/// </summary> 
        CONFLICT_IN_BINDER
	}
}
