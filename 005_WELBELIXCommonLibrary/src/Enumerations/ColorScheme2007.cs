namespace WELBELIX.CommonLibrary.Enumerations
{
	/// <summary>
	/// Colour schemes of the Office 2007 look.
	/// </summary>
	public enum ColorScheme2007
	{
		Blue = 0,
		Black = 1,
		Silver = 2
	}
}
