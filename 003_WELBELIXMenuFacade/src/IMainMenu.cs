/*
 * Extends the context menu contract with a form-level menu bar and its top-level entries.
 */
using System.Windows.Forms;

namespace WELBELIX.MenuFacade
{
	public interface IMainMenu : IContextMenu
	{
        IMenuItem AddTopLevelMenuItem(string text);

        void InitializeMainMenu(Form form);
	}
}
