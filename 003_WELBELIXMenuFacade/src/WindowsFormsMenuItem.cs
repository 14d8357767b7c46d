using System;
using System.Windows.Forms;

namespace WELBELIX.MenuFacade
{
	/// <summary>
	/// Summary description for MenuItem.
	/// </summary>
	public class WindowsFormsMenuItem	: MenuItem , IMenuItem 
    {

        #region Constructors
        /// <summary>
        /// The handler goes to the MenuItem constructor, which raises it on Click.
        /// </summary>
        public WindowsFormsMenuItem(string label,
            System.EventHandler eventHandler) : 
            base (label, eventHandler)
        {
        }
        #endregion

        #region IMenuItem Members
        
        /// <summary>
        /// Sets the shortcut of the menu item.
        /// </summary>
        public MenuShortcut MenuShortcut
        {
            set
            {
                // Only these three values set a shortcut. Any other value leaves Shortcut
                // unchanged. The property is set-only.
                switch(value)
                {
                    case MenuShortcut.CtrlS:
                        base.Shortcut = Shortcut.CtrlS;
                        break;
                    case MenuShortcut.CtrlO:
                        base.Shortcut = Shortcut.CtrlO;
                        break;
                    case MenuShortcut.AltF4:
                        base.Shortcut = Shortcut.AltF4;
                        break;
 
                }
            }
        }
        #endregion//End Of IMenuItem Members

        #region IMenuItem Members
        /// <summary>
        /// Gets or sets the Text property.
        /// </summary>
        string IMenuItem.Text
        {
            // The explicit IMenuItem members forward straight to the MenuItem properties of the
            // same name.
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the Enabled property.
        /// </summary>
        bool IMenuItem.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the Checked property.
        /// </summary>
        bool IMenuItem.Checked
        {
            get
            {
                return base.Checked;
            }
            set
            {
                base.Checked = value;
            }
        }
        #endregion
    }
}
