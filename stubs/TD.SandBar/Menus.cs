// Stand-in for TD.SandBar's menus (a third-party library served by no registry), built on
// System.Windows.Forms tool strips: only the types and members that WELBELIX.MenuFacade uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	public class MenuPopupEventArgs : EventArgs
	{
	}

	/// <summary>
	/// A menu entry whose Items drop down under it; BeforePopup is raised before they show.
	/// </summary>
	public class MenuItemBase : ToolStripMenuItem
	{
		public delegate void BeforePopupEventHandler(object sender, MenuPopupEventArgs e);

		public event BeforePopupEventHandler BeforePopup;

		private bool m_beginGroup;

		public MenuItemBase()
		{
			DropDownOpening += delegate { OnBeforePopup(); };
		}

		public ToolStripItemCollection Items
		{
			get { return DropDownItems; }
		}

		/// <summary>
		/// Draws a separator line above the item.
		/// </summary>
		public bool BeginGroup
		{
			get { return m_beginGroup; }
			set { m_beginGroup = value; Invalidate(); }
		}

		internal void OnBeforePopup()
		{
			if (Owner != null)
			{
				DropDown.Renderer = Owner.Renderer;
			}
			if (BeforePopup != null)
			{
				BeforePopup(this, new MenuPopupEventArgs());
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (BeginGroup)
			{
				e.Graphics.DrawLine(SystemPens.ControlDark, 25, 0, Width, 0);
			}
		}
	}

	public abstract class TopLevelMenuItemBase : MenuItemBase
	{
		public enum MenuAnimation
		{
			System,
			None
		}
	}

	/// <summary>
	/// A top-level entry of a MenuBar, or the root of a context menu.
	/// </summary>
	public class MenuBarItem : TopLevelMenuItemBase
	{
	}

	/// <summary>
	/// A menu command: Activate is raised when it is clicked or its shortcut is pressed.
	/// </summary>
	public class MenuButtonItem : MenuItemBase
	{
		public event EventHandler Activate;

		public Icon Icon
		{
			set { Image = value == null ? null : value.ToBitmap(); }
		}

		public Keys PrimaryShortcut
		{
			get { return ShortcutKeys; }
			set { ShortcutKeys = value; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (!HasDropDownItems && Activate != null)
			{
				Activate(this, e);
			}
		}
	}

	/// <summary>
	/// The bar that holds top-level menus; it also pops up context menus set with SetSandBarMenu.
	/// </summary>
	public class MenuBar : ToolBar
	{
		private readonly Dictionary<Control, MenuBarItem> m_contextMenus = new Dictionary<Control, MenuBarItem>();

		public TopLevelMenuItemBase.MenuAnimation MenuAnimation { get; set; }

		/// <summary>
		/// Makes the item's entries the context menu of the control; null takes it away.
		/// </summary>
		public void SetSandBarMenu(Control control, MenuBarItem menu)
		{
			if (m_contextMenus.ContainsKey(control))
			{
				control.MouseUp -= Control_MouseUp;
				m_contextMenus.Remove(control);
			}
			if (menu != null)
			{
				m_contextMenus[control] = menu;
				// An empty menu of its own keeps a control (e.g. mono's MonthCalendar) from
				// showing its built-in one instead.
				control.ContextMenu = new ContextMenu();
				control.MouseUp += Control_MouseUp;
			}
		}

		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
			MenuBarItem menu;
			// A click that closed its window leaves nothing to show the menu on.
			if (e.Button == MouseButtons.Right && !((Control)sender).IsDisposed && m_contextMenus.TryGetValue((Control)sender, out menu))
			{
				menu.OnBeforePopup();
				// Lays the items out, so that the drop-down finds its (never shown) owner bar.
				PerformLayout();
				menu.DropDown.Show((Control)sender, e.Location);
			}
		}
	}
}
