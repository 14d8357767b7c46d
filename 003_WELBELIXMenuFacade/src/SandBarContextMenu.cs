using System;
using System.Windows.Forms;
using TD.SandBar;
using WELBELIX.CommonLibrary.Enumerations;

namespace WELBELIX.MenuFacade
{
    /// <summary>
    /// Provides an the SandBarContextMenu implementation for the 
    /// SandBar Menu and Toolbar renderer.
    /// </summary>
    public class SandBarContextMenu : IContextMenu
    {
        #region Members

        /// <summary>
        /// The SandBar MenuBar control.
        /// </summary>
        private TD.SandBar.MenuBar m_menuBar = null;

        /// <summary>
        /// The SandBar MenuBarItem control.
        /// </summary>
        private TD.SandBar.MenuBarItem m_menuBarItem = null;

        /// <summary>
        /// The Sandbar menubar's parent.
        /// </summary>
        private Control m_control = null;

        /// <summary>
        /// The popup event handler.
        /// </summary>
        private EventHandler m_popupEventHandler = null;

        /// <summary>
        /// The SandBar Office renderer for this menu.  This is used
        /// to set the appearance of the menu.
        /// </summary>
        TD.SandBar.OfficeRendererBase m_officeRenderer = null;

        /// <summary>
        /// The flag to indicate that the next menu item added
        /// begins a new group.
        /// </summary>
        private bool m_shouldBeginGroup = false;

        /// <summary>
        /// Provides flag to indicate whether this object has been initialized.
        /// </summary>
        private bool m_isInitialized = false;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public SandBarContextMenu()
        {
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// This method handles the SandBar MenuBarItem's BeforePopup event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MenuBarItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
        {
            // The handler passed to InitializeContextMenu is invoked directly, so it must not be
            // null. SandBar's popup arguments are not passed on; the caller gets the SandBar item
            // as sender and an empty EventArgs.
            this.PopupEventHandler(sender, new EventArgs());
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets MenuBar
        /// </summary>
        protected TD.SandBar.MenuBar MenuBar
        {
            get { return m_menuBar; }
            set { m_menuBar = value; }
        }

        /// <summary>
        /// Gets MenuBarItem
        /// </summary>
        protected TD.SandBar.MenuBarItem MenuBarItem
        {
            get { return m_menuBarItem; }
            set { m_menuBarItem = value; }
        }

        /// <summary>
        /// Gets IsInitialized
        /// </summary>
        protected bool IsInitialized
        {
            get { return m_isInitialized; }
            set { m_isInitialized = value; }
        }
        /// <summary>
        /// Gets or sets OfficeRenderer
        /// </summary>
        protected TD.SandBar.OfficeRendererBase OfficeRenderer
        {
            get { return m_officeRenderer; }
            set { m_officeRenderer = value; }
        }
        /// <summary>
        /// Gets Control
        /// </summary>
        private Control Control
        {
            get { return m_control; }
            set { m_control = value; }
        }

        /// <summary>
        /// Gets PopupEventHandler
        /// </summary>
        private EventHandler PopupEventHandler
        {
            get { return m_popupEventHandler; }
            set { m_popupEventHandler = value; }
        }

        /// <summary>
        /// Gets or sets ShouldBeginGroup
        /// </summary>
        private bool ShouldBeginGroup
        {
            get { return m_shouldBeginGroup; }
            set { m_shouldBeginGroup = value; }
        }

        /// <summary>
        /// Gets Count - The count of items in the Items collection.
        /// </summary>
        public int Count
        {
            // Counts only the items of the current MenuBarItem, so it throws before the menu is
            // initialized. In SandBarMainMenu it counts the items of the last top-level item
            // added.
            get { return this.MenuBarItem.Items.Count; }
        }
        #endregion

        #region IContextMenu Members

        /// <summary>
        /// Only the first call takes effect, because IsInitialized is set by InitializeMenuBar.
        /// Later calls with another control or handler are ignored.
        /// </summary>
        public void InitializeContextMenu(
            Control control,
            System.EventHandler popupEventHandler)
        {
            if (this.IsInitialized)
            {
                return;
            }

            // Both values must be stored before Attach, because InitializeMenuBar binds the menu
            // to Control and BeforePopup forwards to PopupEventHandler.
            this.Control = control;
            this.PopupEventHandler = popupEventHandler;

            //Initialize the menu
            this.Attach();
        }

        /// <summary>
        /// The clear method removes all items from the
        /// last parent menu.
        /// </summary>
        virtual public void Clear()
        {
            // Removes items from the current MenuBarItem only. A separator requested before Clear
            // stays pending and is applied to the next item added.
            this.MenuBarItem.Items.Clear();
        }

        /// <summary>
        /// This method detaches the MenuBar's context menu.
        /// </summary>
        virtual public void Detach()
        {
            // Unbinds and disposes the MenuBar and MenuBarItem. IsInitialized stays true, so
            // InitializeContextMenu after this returns at once; only Attach builds the menu again.
            this.FinalizeMenuBar();
        }

        /// <summary>
        /// This method attaches (or re-attaches) the MenuBar's context
        /// menu. The first time this method is called it creates the
        /// MenuBar and associated objects and attaches the context
        /// menu to the control.  Each subsequent call to this method
        /// simply attaches that context menu to the control.
        /// </summary>
        virtual public void Attach()
        {
            // Every call builds a new MenuBar and MenuBarItem. Items added before are not moved
            // onto the new ones.
            this.InitializeMenuBar();
        }

        /// <summary>
        /// Adds a new menu item (see IContextMenu interface)
        /// </summary>
        public IMenuItem AddNewMenuItem(string text)
        {
            return AddNewMenuItem(text, null);
        }

        /// <summary>
        /// Adds a new menu item (see IContextMenu interface)
        /// </summary>
        public IMenuItem AddNewMenuItem(
            string text,
            System.EventHandler eventHandler)
        {
            return AddNewMenuItem(text, eventHandler, false);
        }

        /// <summary>
        /// Adds a new menu item (see IContextMenu interface)
        /// </summary>
        public IMenuItem AddNewMenuItem(
            string text,
            System.EventHandler eventHandler,
            System.Drawing.Icon icon)
        {
            // The cast holds because the chained overload always creates a SandBarMenuItem.
            IMenuItem menuItem = this.AddNewMenuItem(text, eventHandler);
            ((SandBarMenuItem)menuItem).Icon = icon;
            return menuItem;
        }

        /// <summary>
        /// Adds a new menu item (see IContextMenu interface)
        /// </summary>
        public IMenuItem AddNewMenuItem(
            string text,
            System.EventHandler eventHandler,
            System.Drawing.Icon icon,
            MenuShortcut menuShortcut)
        {
            IMenuItem menuItem = this.AddNewMenuItem(text, eventHandler, icon);
            menuItem.MenuShortcut = menuShortcut;
            return menuItem;
        }

        /// <summary>
        /// Adds a new menu item (see IContextMenu interface)
        /// </summary>
        public IMenuItem AddNewMenuItem(
            string text,
            System.EventHandler eventHandler,
            bool isChecked)
        {
            // The item is added first, then given a pending group start, then its check state.
            IMenuItem menuItem = new SandBarMenuItem(text, eventHandler);
            this.MenuBarItem.Items.Add((SandBarMenuItem)menuItem);
            // Uses up any separator requested by AddMenuSeperator, so only this item begins the
            // new group.
            this.StartNewGroupIfNeeded(menuItem);
            menuItem.Checked = isChecked;
            return menuItem;
        }

        /// <summary>
        /// Adds a new menu item (see IContextMenu interface)
        /// </summary>
        public IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text)
        {
            return AddNewMenuItem(menuItemParent, text, null);
        }

        /// <summary>
        /// Adds a new menu item (see IContextMenu interface)
        /// </summary>
        public IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            System.EventHandler eventHandler)
        {
            return AddNewMenuItem(menuItemParent, text, eventHandler, false);
        }

        /// <summary>
        /// Adds a new menu item (see IContextMenu interface)
        /// </summary>
        public IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            System.EventHandler eventHandler,
            System.Drawing.Icon icon)
        {
            IMenuItem menuItem = AddNewMenuItem(menuItemParent, text, eventHandler);
            ((SandBarMenuItem)menuItem).Icon = icon;
            return menuItem;
        }

        /// <summary>
        /// Adds a new menu item (see IContextMenu interface)
        /// </summary>
        public IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            System.EventHandler eventHandler,
            System.Drawing.Icon icon,
            MenuShortcut menuShortcut)
        {
            IMenuItem menuItem = this.AddNewMenuItem(menuItemParent, text, eventHandler, icon);
            menuItem.MenuShortcut = menuShortcut;
            return menuItem;
        }

        /// <summary>
        /// Adds a new menu item (see IContextMenu interface)
        /// </summary>
        public IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            System.EventHandler eventHandler,
            bool isChecked)
        {
            // menuItemParent must be a menu item created by this class or by SandBarMainMenu (a
            // top-level item). Any other IMenuItem type makes the cast throw InvalidCastException.
            IMenuItem menuItem = new SandBarMenuItem(text, eventHandler);
            ((MenuItemBase)menuItemParent).Items.Add((SandBarMenuItem)menuItem);
            StartNewGroupIfNeeded(menuItem);
            menuItem.Checked = isChecked;
            return menuItem;
        }
        /// <summary>
        /// Adds a new tagged menu item (see IContextMenu interface)
        /// </summary>
        public ITaggedMenuItem AddNewTaggedMenuItem(
            string text,
            EventHandler eventHandler,
            object tag)
        {
            // Tagged items without a check argument start unchecked.
            return AddNewTaggedMenuItem(text, eventHandler, false, tag);
        }

        /// <summary>
        /// Adds a new tagged menu item (see IContextMenu interface)
        /// </summary>
        public ITaggedMenuItem AddNewTaggedMenuItem(
            string text,
            EventHandler eventHandler,
            System.Drawing.Icon icon,
            object tag)
        {
            ITaggedMenuItem menuItem = this.AddNewTaggedMenuItem(text, eventHandler, tag);
            ((SandBarMenuItem)menuItem).Icon = icon;
            return menuItem;
        }

        /// <summary>
        /// Adds a new tagged menu item (see IContextMenu interface)
        /// </summary>
        public ITaggedMenuItem AddNewTaggedMenuItem(
            string text,
            EventHandler eventHandler,
            bool isChecked,
            object tag)
        {
            // TaggedSandBarMenuItem derives from SandBarMenuItem, so the casts to SandBarMenuItem
            // here and in the icon overloads always hold.
            ITaggedMenuItem menuItem = new TaggedSandBarMenuItem(text, eventHandler, tag);
            this.MenuBarItem.Items.Add((SandBarMenuItem)menuItem);
            StartNewGroupIfNeeded(menuItem);
            menuItem.Checked = isChecked;
            return menuItem;
        }
        /// <summary>
        /// Adds a new tagged menu item (see IContextMenu interface)
        /// </summary>
        public ITaggedMenuItem AddNewTaggedMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            object tag)
        {
            return AddNewTaggedMenuItem(menuItemParent, text, eventHandler, false, tag);
        }

        /// <summary>
        /// Adds a new tagged menu item (see IContextMenu interface)
        /// </summary>
        public ITaggedMenuItem AddNewTaggedMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            System.Drawing.Icon icon,
            object tag)
        {
            ITaggedMenuItem menuItem = AddNewTaggedMenuItem(
                menuItemParent, text, eventHandler, tag);
            ((SandBarMenuItem)menuItem).Icon = icon;
            return menuItem;
        }

        /// <summary>
        /// Adds a new tagged menu item (see IContextMenu interface)
        /// </summary>
        public ITaggedMenuItem AddNewTaggedMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            bool isChecked,
            object tag)
        {
            ITaggedMenuItem menuItem = new TaggedSandBarMenuItem(text, eventHandler, tag);

            ((MenuItemBase)menuItemParent).Items.Add((SandBarMenuItem)menuItem);
            StartNewGroupIfNeeded(menuItem);
            menuItem.Checked = isChecked;
            return menuItem;
        }

        /// <summary>
        /// Adds a new seperator.
        /// </summary>
        public void AddMenuSeperator()
        {
            // The separator is deferred. It only sets a flag that the next added item turns into
            // BeginGroup, so several calls in a row give one separator, and if no item follows,
            // none shows.
            this.ShouldBeginGroup = true;
        }

        /// <summary>
        /// The parent argument is not used. The flag is shared, so the next item added under any
        /// parent begins the group.
        /// </summary>
        public void AddMenuSeperator(object menuItemParent)
        {
            this.ShouldBeginGroup = true;
        }
        #endregion

        #region IApplicationAppearance Members

        /// <summary>
        /// Sets the custom properties for this MenuBar and ToolBar.
        /// </summary>
        public void SetCustomProperties(object[] properties)
        {
            // properties[0] must be an ApplicationAppearance and properties[1] a ColorScheme. A
            // null array or null entry leaves the appearance unchanged, and an array shorter than
            // two throws IndexOutOfRangeException.
            if (properties == null)
            {
                return;
            }

            if (properties[0] == null || properties[1] == null)
            {
                return;
            }

            ApplicationAppearance applicationAppearance =
                (ApplicationAppearance)properties[0];
            ColorScheme colorScheme = (ColorScheme)properties[1];

            switch (applicationAppearance)
            {
                case ApplicationAppearance.Standard:
                {
                    // Standard appearance is refused with NotSupportedException. Any other
                    // unlisted value keeps the previous renderer.
                    throw new NotSupportedException("ApplicationAppearance.Standard not supported.");
                }
                case ApplicationAppearance.Office2002:
                {
                    // The renderer is copied into the MenuBar only when the bar is built, so this
                    // must run before InitializeContextMenu or Attach to have any effect.
                    m_officeRenderer = new Office2002Renderer();
                    break;
                }
                case ApplicationAppearance.Office2003:
                {
                    m_officeRenderer = new Office2003Renderer();
                    break;
                }
            }//end switch (applicationAppearance)

            // The colour scheme applies only to the Office 2003 look. With Office 2002 the scheme
            // argument is ignored.
            if (m_officeRenderer is Office2003Renderer)
            {
                Office2003Renderer renderer = (Office2003Renderer)m_officeRenderer;

                switch (colorScheme)
                {
                    case ColorScheme.Automatic:
                    {
                        renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.Automatic;
                        break;
                    }
                    case ColorScheme.Blue:
                    {
                        renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.NormalBlue;
                        break;
                    }
                    case ColorScheme.Olive:
                    {
                        renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.NormalOlive;
                        break;
                    }
                    case ColorScheme.Silver:
                    {
                        renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.NormalSilver;
                        break;
                    }
                    case ColorScheme.Standard:
                    {
                        renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.Standard;
                        break;
                    }
                    // Any unlisted scheme falls back to NormalBlue, the same as Blue.
                    default:
                    {
                        renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.NormalBlue;
                        break;
                    }
                }//end switch (colorScheme)
            }//end if (m_officeRenderer is Office2003Renderer)
        }//end SetCustomProperties()

        /// <summary>
        /// Returns the custom properties from the associated ApplicationAppearance.
        /// </summary>
        public object[] GetCustomProperties()
        {
            // Returns a single element holding BackgroundGradientColor2 for the Office 2003 look.
            // Otherwise, including before SetCustomProperties, it returns an empty array. This is
            // not the same shape as the array SetCustomProperties takes.
            if (m_officeRenderer is Office2003Renderer)
            {
                object[] customProperties = new object[1];

                customProperties[0] =
                    ((Office2003Renderer)m_officeRenderer).BackgroundGradientColor2;

                return customProperties;
            }

            return new object[0];
        }
        #endregion

        #region Member Functions

        /// <summary>
        /// This method initializes SandBarContextMenu.
        /// </summary>
        private void InitializeMenuBar()
        {
            this.MenuBar = new MenuBar();
            this.MenuBarItem = new MenuBarItem();

            this.MenuBar.Renderer = this.OfficeRenderer;
            this.MenuBar.MenuAnimation = TD.SandBar.TopLevelMenuItemBase.MenuAnimation.System;
            this.MenuBar.Items.Add(this.MenuBarItem);
            // Binds the MenuBarItem as the context menu of Control. Control must be set before
            // this call.
            this.MenuBar.SetSandBarMenu(this.Control, this.MenuBarItem);//<-- HOOK UP CONTEXT MENU!!!!!
            this.MenuBarItem.BeforePopup += new MenuItemBase.BeforePopupEventHandler(this.MenuBarItem_BeforePopup);

            // This is the only place in this class that sets the flag that stops a second
            // InitializeContextMenu.
            this.IsInitialized = true;
        }

        /// <summary>
        /// This method finalizes SandBarContextMenu.
        /// </summary>
        private void FinalizeMenuBar()
        {
            // Order matters: the menu is unbound from the control before its handler is removed
            // and the objects are disposed.
            this.MenuBar.SetSandBarMenu(this.Control, null);
            // A new delegate removes the old subscription because delegates compare equal by
            // target and method.
            this.MenuBarItem.BeforePopup -= new MenuItemBase.BeforePopupEventHandler(this.MenuBarItem_BeforePopup);
            this.MenuBarItem.Dispose();
            this.MenuBar.Dispose();
        }

        /// <summary>
        /// This method starts a new group if a seperator is
        /// called for.
        /// </summary>
        /// <param name="menuItem"></param>
        private void StartNewGroupIfNeeded(IMenuItem menuItem)
        {
            // The flag is cleared after one use, so a separator affects only one item.
            if (this.ShouldBeginGroup == true)
            {
                ((SandBarMenuItem)menuItem).BeginGroup = true;
                this.ShouldBeginGroup = false;
            }
        }
        #endregion
    }
}
