/*
 * Declares a toolbar contract. InitializeToolBar places the toolbar in a parent control with an
 * image list, a position and sizes. Buttons are then added by image index, tooltip and string tag,
 * and can later be looked up by position or by tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace WELBELIX.MenuFacade
{
	public interface IToolBar
	{
		void InitializeToolBar(
            Control parent,
            ImageList imageList,
            Point location,
            Size size,
            Size buttonSize);

        IToolBarItem AddNewToolBarItem(int imageIndex, string toolTipText, string tag, EventHandler eventHandler);
        /// <summary>
        /// In the Windows Forms implementation, separators also take up indexes.
        /// </summary>
        IToolBarItem GetToolBarItem(int index);
        IToolBarItem GetToolBarItem(string tag);

        ImageList ImageList
        {
            get;
            set;
        }

        Size ButtonSize
        {
            get;
            set;
        }

        Point Location
        {
            get;
            set;
        }

        Size Size
        {
            get;
            set;
        }

        void AddToolBarSeperator();

        void SetCustomProperties(params object[] properties);
        object[] GetCustomProperties();
    }
}
