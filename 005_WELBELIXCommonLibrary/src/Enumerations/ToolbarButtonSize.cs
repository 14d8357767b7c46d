namespace WELBELIX.CommonLibrary.Enumerations
{
	/// <summary>
	/// Sizes of toolbar buttons.
	/// </summary>
	public enum ToolbarButtonSize
	{
		Small = 0,
		Medium = 1,
		Large = 2
	}
}
