/*
 * Lists the application look options; Standard, value 0, is the enum's default.
 */
namespace WELBELIX.CommonLibrary.Enumerations
{
	public enum ApplicationAppearance
	{
        Standard = 0,
        Office2002 = 1,
        Office2003 = 2,
        Office2007 = 3
	}
}
