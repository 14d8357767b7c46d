/*
 * A top-level menu bar item that carries only a label. It satisfies IMenuItem but ignores shortcut
 * assignments.
 */
using System.Windows.Forms;

namespace WELBELIX.MenuFacade
{
	public class SandBarTopLevelMenuItem : 
        TD.SandBar.MenuBarItem, IMenuItem
	{
        #region Constructors
        public SandBarTopLevelMenuItem(string label)
        {
            this.Text = label;
        }
        #endregion

        #region IMenuItem Members

        /// <summary>
        /// Sets MenuShortcut
        /// </summary>
        public MenuShortcut MenuShortcut
        {
            // Any shortcut assigned here is accepted and discarded without effect.
            set { }
        }
        #endregion
    }
}
