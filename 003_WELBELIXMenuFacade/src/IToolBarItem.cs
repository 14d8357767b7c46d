/*
 * Exposes a toolbar button's image index, tooltip, tag, enabled state and visible state through an
 * interface. It is disposable, so a button can release its event subscription.
 */
using System;

namespace WELBELIX.MenuFacade
{
	public interface IToolBarItem : IDisposable
	{
		
        int ImageIndex
        {
            get;
            set;
        }

        string ToolTipText
        {
            get;
            set;
        }

        object Tag
        {
            get;
            set;
        }

        bool Enabled
        {
            get;
            set;
        }

        bool Visible
        {
            get;
            set;
        }
	}
}
