namespace HomeAssistantControls
{
	#region TaskFilter enumeration
	/// <summary>
	/// Enumeration specifying task view filters
	/// </summary>
	public enum TaskFilter
	{
		/// <summary>
		/// None means no filter; Composite combines several filters rather than naming one.
		/// </summary>
		None,
		CompletedTasks,
		IncompleteTasks,
		UberAlles,
		High,
		Normal,
		Low,
		Category,
		Composite
	}
}
#endregion
