/*
 * Adds an arbitrary Tag object, readable and writable, to a menu item.
 */
namespace WELBELIX.MenuFacade
{
	public interface ITaggedMenuItem : IMenuItem
	{
        object Tag
        {
            get;
            set;
        }
	}
}
