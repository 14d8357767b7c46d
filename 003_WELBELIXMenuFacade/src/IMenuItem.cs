/*
 * Describes a menu entry's text, enabled and checked state, and a write-only keyboard shortcut;
 * items are disposable.
 */
using System;
using System.Windows.Forms;

namespace WELBELIX.MenuFacade
{
	public interface IMenuItem : IDisposable
	{
		string Text
		{
			get;
			set;
		}

		bool Enabled
		{
			get;
			set;
		}

		bool Checked
		{
			get;
			set;
		}

        MenuShortcut MenuShortcut
        {
            set;
        }
	}
}
