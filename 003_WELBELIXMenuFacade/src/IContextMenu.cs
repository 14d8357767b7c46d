/*
 * Declares a popup menu contract that does not depend on one UI toolkit. A caller initializes it
 * against a control, then adds items either at the root or under a parent item returned earlier.
 * Each item can take a handler, icon, shortcut, checked state or tag. The returned IMenuItem or
 * ITaggedMenuItem is the handle for nesting further items and for changing an item's state later.
 * Detach and Attach unhook and rehook the menu without rebuilding its items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace WELBELIX.MenuFacade
{
	public interface IContextMenu
	{
        int Count { get; }

        /// <summary>
        /// In WindowsFormsContextMenu this call creates the underlying menu, so it must come before
        /// any add, count or clear call.
        /// </summary>
        void InitializeContextMenu(
            Control control,
            EventHandler popupEventHandler);

        void Clear();

        void Detach();

        void Attach();

        IMenuItem AddNewMenuItem(string text);

        IMenuItem AddNewMenuItem(string text, EventHandler eventHandler);

        IMenuItem AddNewMenuItem(
            string text,
            EventHandler eventHandler,
            Icon icon);

        IMenuItem AddNewMenuItem(
            string text,
            EventHandler eventHandler,
            Icon icon,
            MenuShortcut menuShortcut);

        IMenuItem AddNewMenuItem(string text, EventHandler eventHandler, bool isChecked);

        /// <summary>
        /// The parent overloads nest the new item under an item returned by an earlier add call.
        /// </summary>
        IMenuItem AddNewMenuItem(IMenuItem menuItemParent, string text);

        IMenuItem AddNewMenuItem(IMenuItem menuItemParent, string text, EventHandler eventHandler);

        IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            Icon icon);

        IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            Icon icon,
            MenuShortcut menuShortcut);

        IMenuItem AddNewMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            bool isChecked);

        ITaggedMenuItem AddNewTaggedMenuItem(
            string text,
            EventHandler eventHandler,
            object tag);

        ITaggedMenuItem AddNewTaggedMenuItem(
            string text,
            EventHandler eventHandler,
            Icon icon,
            object tag);

        ITaggedMenuItem AddNewTaggedMenuItem(
            string text,
            EventHandler eventHandler,
            bool isChecked,
            object tag);

        ITaggedMenuItem AddNewTaggedMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            object tag);

        ITaggedMenuItem AddNewTaggedMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            Icon icon,
            object tag);

        ITaggedMenuItem AddNewTaggedMenuItem(
            IMenuItem menuItemParent,
            string text,
            EventHandler eventHandler,
            bool isChecked,
            object tag);

        void AddMenuSeperator();

        /// <summary>
        /// Takes the parent as object; the Windows Forms implementation casts it to IMenuItem and
        /// then to a menu item.
        /// </summary>
        void AddMenuSeperator(object menuItemParent);

        /// <summary>
        /// The Windows Forms implementations throw NotSupportedException for both calls, whatever
        /// the arguments.
        /// </summary>
        void SetCustomProperties(params object[] properties);
        object[] GetCustomProperties();
    }
}
