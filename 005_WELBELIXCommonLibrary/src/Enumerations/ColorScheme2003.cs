namespace WELBELIX.CommonLibrary.Enumerations
{
	/// <summary>
	/// Colour schemes of the Office 2003 look.
	/// </summary>
	public enum ColorScheme2003
	{
		Automatic = 0,
		Blue = 1,
		Olive = 2,
		Silver = 3,
		Standard = 4
	}
}
