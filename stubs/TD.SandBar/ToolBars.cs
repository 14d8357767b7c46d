// Stand-in for TD.SandBar's toolbars (a third-party library served by no registry), built on
// System.Windows.Forms tool strips: only the types and members that WELBELIX.MenuFacade uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	/// <summary>
	/// A bar of items drawn by an Office renderer; without one it keeps the system look.
	/// </summary>
	public class ToolBar : ToolStrip
	{
		private OfficeRendererBase m_renderer;

		public ToolBar()
		{
			DrawActionsButton = true;
		}

		public bool DrawActionsButton { get; set; }

		public new OfficeRendererBase Renderer
		{
			get { return m_renderer; }
			set
			{
				m_renderer = value;
				if (value != null)
				{
					base.Renderer = value;
				}
				else
				{
					RenderMode = ToolStripRenderMode.System;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			foreach (ToolStripItem item in Items)
			{
				ButtonItem button = item as ButtonItem;
				if (button != null && button.BeginGroup && button.Visible)
				{
					int x = button.Bounds.Left - 3;
					e.Graphics.DrawLine(SystemPens.ControlDark, x, button.Bounds.Top + 2, x, button.Bounds.Bottom - 2);
				}
			}
		}
	}

	public class ContainerBar : ToolBar
	{
	}

	/// <summary>
	/// A toolbar button that shows its ImageList image and tooltip; Activate is raised on a click.
	/// </summary>
	public class ButtonItem : ToolStripButton
	{
		private bool m_beginGroup;

		public event EventHandler Activate;

		public ButtonItem()
		{
			DisplayStyle = ToolStripItemDisplayStyle.Image;
		}

		/// <summary>
		/// Leaves room for a separator line before the button.
		/// </summary>
		public bool BeginGroup
		{
			get { return m_beginGroup; }
			set
			{
				m_beginGroup = value;
				Margin = new Padding(value ? 7 : 0, 1, 0, 2);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (Activate != null)
			{
				Activate(this, e);
			}
		}
	}

	/// <summary>
	/// Docks its bars one under another and gives them its manager's renderer.
	/// </summary>
	public class ToolBarContainer : Panel
	{
		private SandBarManager m_manager;

		public SandBarManager Manager
		{
			get { return m_manager; }
			set
			{
				m_manager = value;
				foreach (Control control in Controls)
				{
					ApplyRenderer(control);
				}
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			e.Control.Dock = DockStyle.Top;
			ApplyRenderer(e.Control);
			base.OnControlAdded(e);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int height = 0;
			foreach (Control control in Controls)
			{
				height += control.Height;
			}
			if (Height != height)
			{
				Height = height;
			}
		}

		private void ApplyRenderer(Control control)
		{
			ToolBar toolBar = control as ToolBar;
			if (toolBar != null && toolBar.Renderer == null && Manager != null && Manager.Renderer != null)
			{
				toolBar.Renderer = Manager.Renderer;
			}
		}
	}

	/// <summary>
	/// Holds the renderer that the bars of its containers are drawn with.
	/// </summary>
	public class SandBarManager : Component
	{
		public Form OwnerForm { get; set; }

		public OfficeRendererBase Renderer { get; set; }
	}
}
