using System;
using System.Windows.Forms;
using SandBar = TD.SandBar;

namespace WELBELIX.MenuFacade
{
	/// <summary>
	/// This class encapsulates a Sandbar Menu Item.
	/// </summary>
	public class SandBarMenuItem : 
        SandBar.MenuButtonItem,
        IMenuItem,
        System.IDisposable
    {
        #region Members
        /// <summary>
        /// The handler is kept so that it can be unsubscribed again on disposal.
        /// </summary>
        private EventHandler m_eventHandler = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor to create an instance of class SandBarMenuItem.
        /// </summary>
        public SandBarMenuItem(
            string label,
            System.EventHandler eventHandler
            )
        {
            this.Text = label;
            this.EventHandler = eventHandler;
            // A null handler adds no subscription, so the item then does nothing when activated.
            this.Activate += this.EventHandler;
        }
        #endregion//End Constructors

        #region Destructor
        /// <summary>
        /// Only forwards to the base class. Handler removal lives in the explicit
        /// IDisposable.Dispose, which runs when disposing through the interface or a using block,
        /// and that path does not call base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion//End Destructor

        #region IMenuItem Members

        /// <summary>
        /// Gets or sets the MenuShortcut.
        /// </summary>
        public MenuShortcut MenuShortcut
        {
            set
            {
                // Only these three values set a shortcut. Any other value leaves PrimaryShortcut
                // unchanged. The property is set-only.
                switch (value)
                {
                    case MenuShortcut.CtrlS:
                        this.PrimaryShortcut = Keys.Control | Keys.S;
                        break;
                    case MenuShortcut.CtrlO:
                        this.PrimaryShortcut = Keys.Control | Keys.O;
                        break;
                    case MenuShortcut.AltF4:
                        this.PrimaryShortcut = Keys.Alt | Keys.F4;
                        break;
                }
            }
        }

        /// <summary>
        /// Removes the event handler from the menu item.
        /// </summary>
        void IDisposable.Dispose()
        {
            // After this the item no longer calls the handler when activated.
            this.Activate -= this.EventHandler;
            this.EventHandler = null;
        }

        #endregion//End Of IMenuItem Members

        #region Properties
        /// <summary>
        /// Gets or sets EventHandler.
        /// </summary>
        private EventHandler EventHandler
        {
            get { return this.m_eventHandler; }
            set { this.m_eventHandler = value; }
        }
        #endregion//Properties
    }//End of class

    /// <summary>
    /// This class encapsulates a Sandbar Tagged Menu Item.
    /// </summary>
    public class TaggedSandBarMenuItem : SandBarMenuItem, ITaggedMenuItem
    {
        //Constructors
        public TaggedSandBarMenuItem(
            string label,
            System.EventHandler eventHandler,
            object tag)
            : base(label, eventHandler)
        {
            // Stored in SandBar's own Tag, which the explicit ITaggedMenuItem.Tag reads and
            // writes, so both views see one value.
            this.Tag = tag;
        }

        #region ITaggedMenuItem Members

        /// <summary>
        /// Attached an object to the menu item.
        /// </summary>
        object ITaggedMenuItem.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }
        #endregion
    }//End of class
}
