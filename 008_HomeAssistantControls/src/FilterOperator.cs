using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	#region FilterOperator enumeration
	/// <summary>
	/// Enumeration specifying operators to use for filtering
	/// </summary>
	public enum FilterOperator
	{
		/// <summary>
		/// Members run from strict comparisons through equality to the text tests; the order is
		/// kept so the numeric values stay stable.
		/// </summary>
		LessThan,
		LessThanOrEqual,
		Equal,
		NotEqual,
		GreaterThanOrEqual,
		GreaterThan,
		StartsWith,
		EndsWith,
		Contains,
		DoesntContain
	}
	#endregion 
}
