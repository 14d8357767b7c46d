/*
 * Lists the named color schemes, each with an explicit value; Automatic, value 0, is the enum's
 * default.
 */
namespace WELBELIX.MenuFacade
{
	public enum ColorScheme
	{
        Automatic = 0,
        Blue = 1,
        Olive = 2,
        Silver = 3,
        Standard = 4
	}
}
