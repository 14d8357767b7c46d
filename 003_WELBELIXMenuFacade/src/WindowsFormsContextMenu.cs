/*
 * Implements IContextMenu over a Windows Forms ContextMenu. InitializeContextMenu must run first:
 * it creates the menu, stores the target control and popup handler, and attaches the menu to the
 * control. Until then Menu and Control are null, and the add, count, clear and attach members
 * throw NullReferenceException. The AddNewMenuItem and AddNewTaggedMenuItem overloads all chain
 * into worker overloads. A worker creates the item, appends it to the root collection or to a
 * parent's collection, then sets Checked. The protected Menu and IsInitialized members let
 * WindowsFormsMainMenu reuse the same add logic over a MainMenu.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WELBELIX.MenuFacade
{
	public class WindowsFormsContextMenu : IContextMenu
	{
        #region Class Level Variables
        /// <summary>
        /// Holds a ContextMenu set here, or the MainMenu that WindowsFormsMainMenu stores; the
        /// private ContextMenu property casts it back.
        /// </summary>
        private Menu m_menu = null;
        /// <summary>
        /// The control whose ContextMenu property Attach sets and Detach clears.
        /// </summary>
        private Control m_control = null;
        /// <summary>
        /// The handler that InitializeContextMenu subscribes to the menu's Popup event.
        /// </summary>
        private EventHandler m_popupEventHandler = null;
        /// <summary>
        /// Shared with WindowsFormsMainMenu through IsInitialized, so whichever initialize method
        /// runs first makes the other return without doing anything.
        /// </summary>
        private bool m_isInitialized = false;
        #endregion

        #region Constructors
		public WindowsFormsContextMenu()
		{
		}
		#endregion

        #region IContextMenu Implementation
        /// <summary>
        /// Counts only root-level items; items nested under a parent live in that parent's own
        /// collection and are not counted.
        /// </summary>
        public int Count
        {
            get
            {
                return Menu.MenuItems.Count; 
            }
        }

        public void InitializeContextMenu(
            Control control,
            EventHandler popupEventHandler)
        {
            // A repeated call returns at once and keeps the first control and handler; the new
            // arguments are ignored.
            if (IsInitialized)
            {
                return;
            }

            this.Menu = new ContextMenu();
            this.Control = control;
            this.PopupEventHandler = popupEventHandler;
            // Popup is raised just before the menu is shown, so the handler runs on every opening.
            this.ContextMenu.Popup += this.PopupEventHandler;
            // Attach is virtual, so this dispatches to the most derived override.
            Attach();
            // Set last, so if a step above throws, the instance stays uninitialized and a later
            // call starts over with a new menu.
            IsInitialized = true;
        }

        public void Clear()
        {
            // Removing the root items also drops every item nested beneath them; the menu itself
            // stays attached to the control.
            Menu.MenuItems.Clear();
        }
        #endregion

        #region Attach-Detach
        public virtual void Detach()
        {
            // The menu and its items stay intact, so Attach can restore them without rebuilding.
            this.Control.ContextMenu = null;
        }

        public virtual void Attach()
        {
            this.Control.ContextMenu = this.ContextMenu;
        }
        #endregion

        #region Add New Menu Items
        public IMenuItem AddNewMenuItem(
            string text)
        {
            // Chains through the handler overload to the worker, giving a null handler and Checked
            // false.
            return AddNewMenuItem(text, null);
        }

        public IMenuItem AddNewMenuItem(
            string text,
            EventHandler eventHandler)
        {
            return AddNewMenuItem(text, eventHandler, false);
        }

        public IMenuItem AddNewMenuItem(
            string text,
            EventHandler eventHandler,
            Icon icon)
        {
            // Forwards only the text and the handler, so the item is created unchecked and no
            // image is set here.
            return AddNewMenuItem(text, eventHandler, false);
        }

        public IMenuItem AddNewMenuItem(
            string text,
            EventHandler eventHandler,
            Icon icon,
            MenuShortcut menuShortcut)
        {
            // The shortcut is applied after the item has been added, through the item's write-only
            // MenuShortcut property.
            IMenuItem mi = AddNewMenuItem(text, eventHandler, false);
            mi.MenuShortcut = menuShortcut;
            return mi;
        }

        public IMenuItem AddNewMenuItem(
            string text,
            EventHandler eventHandler,
            bool isChecked)
        {
            // Worker for root items: it creates the item, appends it to the end of the root
            // collection, then sets Checked, so items appear in call order.
            IMenuItem mi = new WindowsFormsMenuItem(text, eventHandler);
            this.Menu.MenuItems.Add(((WindowsFormsMenuItem)mi));
            mi.Checked = isChecked;
            return mi;
        }

        public IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text)
        {
            return AddNewMenuItem(menuItemParent, text, null);
        }

        public IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler)
        {
            return AddNewMenuItem(menuItemParent, text, eventHandler, false);
        }

        public IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            Icon icon)
        {
            // Forwards to the three-argument parent overload, so the item ends up unchecked.
            return AddNewMenuItem(menuItemParent, text, eventHandler);
        }

        public IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            Icon icon,
            MenuShortcut menuShortcut)
        {
            IMenuItem mi = AddNewMenuItem(menuItemParent, text, eventHandler);
            mi.MenuShortcut = menuShortcut;
            return mi;
        }

        public IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            bool isChecked)
        {
            // Worker for nested items. menuItemParent must be a Windows Forms MenuItem, such as an
            // item returned by these methods; anything else makes the cast throw
            // InvalidCastException, and null gives NullReferenceException. A parent that gains
            // children is shown as a submenu.
            IMenuItem mi = new WindowsFormsMenuItem(text, eventHandler);
            ((MenuItem)menuItemParent).MenuItems.Add(((WindowsFormsMenuItem)mi));
            mi.Checked = isChecked;
            return mi;
        }
        #endregion

        #region Add New Tagged Menu Items
        public ITaggedMenuItem AddNewTaggedMenuItem(
            string text,
            EventHandler eventHandler,
            object tag)
        {
            // Defaults Checked to false and passes the tag through unchanged.
            return AddNewTaggedMenuItem(text, eventHandler, false, tag);
        }

        public ITaggedMenuItem AddNewTaggedMenuItem(
            string text,
            EventHandler eventHandler,
            Icon icon,
            object tag)
        {
            // Delegates to the three-argument tagged overload, which continues to the worker with
            // Checked false.
            return AddNewTaggedMenuItem(text, eventHandler, tag);                          
        }

        public ITaggedMenuItem AddNewTaggedMenuItem(
            string text,
            EventHandler eventHandler,
            bool isChecked,
            object tag)
        {
            // Same flow as the untagged root worker, but it builds a TaggedWindowsFormsMenuItem
            // that carries the tag.
            IMenuItem mi = new TaggedWindowsFormsMenuItem(text, eventHandler, tag);
            this.Menu.MenuItems.Add(((TaggedWindowsFormsMenuItem)mi));
            mi.Checked = isChecked;
            return (ITaggedMenuItem)mi;
        }

        public ITaggedMenuItem AddNewTaggedMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            object tag)
        {
            return AddNewTaggedMenuItem(menuItemParent, text, eventHandler, false, tag);
        }

        public ITaggedMenuItem AddNewTaggedMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            Icon icon,
            object tag)
        {
            // Goes through the four-argument parent overload and ends in the worker below with
            // Checked false.
            return AddNewTaggedMenuItem(menuItemParent, text, eventHandler, tag);
        }

        public ITaggedMenuItem AddNewTaggedMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            bool isChecked,
            object tag)
        {
            // The parent follows the same rule as in the untagged nested worker: it must be a
            // MenuItem, or the cast throws.
            IMenuItem mi = new TaggedWindowsFormsMenuItem(text, eventHandler, tag);
            ((MenuItem)menuItemParent).MenuItems.Add(((TaggedWindowsFormsMenuItem)mi));
            mi.Checked = isChecked;
            return (ITaggedMenuItem)mi;
        }
        #endregion

        #region Add Menu Seperator
        public void AddMenuSeperator()
        {
            // Windows Forms draws a menu item whose text is a single hyphen as a separator line. A
            // separator is therefore an ordinary item, appended in order and counted by Count.
            AddNewMenuItem("-");
        }

        public void AddMenuSeperator(object menuItemParent)
        {
            // The parent arrives as object and is cast to IMenuItem and then to MenuItem, so it
            // must be a MenuItem implementing IMenuItem, such as an item returned above.
            AddNewMenuItem((IMenuItem)menuItemParent, "-");
        }
        #endregion

        #region Custom Properties
        public void SetCustomProperties(object[] properties)
        {
            throw new NotSupportedException("Custom properties not supported by this context menu implementation.");
        }

        public object[] GetCustomProperties()
        {
            throw new NotSupportedException("Custom properties not supported by this context menu implementation.");
        }
        #endregion

        #region Property Accessor Methods
        /// <summary>
        /// Protected so that WindowsFormsMainMenu can store its MainMenu here and reuse every add
        /// method, Count and Clear against the menu bar.
        /// </summary>
        protected Menu Menu
        {
            get
            {
                return m_menu;
            }
            set
            {
                m_menu = value;
            }
        }
        protected bool IsInitialized
        {
            get
            {
                return m_isInitialized;
            }
            set
            {
                m_isInitialized = value;
            }
        }
        /// <summary>
        /// Hard cast: it succeeds only while Menu holds a ContextMenu, and throws
        /// InvalidCastException when Menu holds the MainMenu set by WindowsFormsMainMenu.
        /// </summary>
        private ContextMenu ContextMenu
        {
            get
            {
                return (ContextMenu)Menu;
            }
        }
        private Control Control
        {
            get
            {
                return m_control;
            }
            set
            {
                m_control = value;
            }
        }
        private EventHandler PopupEventHandler
        {
            get
            {
                return m_popupEventHandler;
            }
            set
            {
                m_popupEventHandler = value;
            }
        }
        #endregion
	}
}
