/*
 * Names the three supported menu shortcuts; CtrlO, value 0, is the enum's default.
 */
namespace WELBELIX.MenuFacade
{
	public enum MenuShortcut
	{
        CtrlO = 0,
        CtrlS = 1,
        AltF4 = 2
	}
}
