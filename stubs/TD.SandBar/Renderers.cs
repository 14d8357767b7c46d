// Stand-in for TD.SandBar's Office renderers (a third-party library served by no registry): they
// draw the tool strips of this stand-in with their colour scheme's colours.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TD.SandBar
{
	/// <summary>
	/// Draws bar backgrounds, button and menu highlights in the renderer's colours; subclasses
	/// override the Draw methods.
	/// </summary>
	public abstract class OfficeRendererBase : ToolStripProfessionalRenderer
	{
		public abstract Color ToolBarGradientColor1 { get; }

		public abstract Color ToolBarGradientColor2 { get; }

		public abstract Color BackgroundGradientColor2 { get; }

		public abstract Color BorderColor { get; }

		public abstract Color HighlightColor { get; }

		public virtual void DrawToolBarBackground(ToolBar toolbar, Graphics graphics, Rectangle bounds, bool vertical)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}
			LinearGradientMode mode = vertical ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
			using (LinearGradientBrush brush = new LinearGradientBrush(bounds, ToolBarGradientColor1, ToolBarGradientColor2, mode))
			{
				graphics.FillRectangle(brush, bounds);
			}
		}

		public virtual void DrawButtonHighlight(Graphics graphics, Rectangle bounds, DrawItemState state, bool dropDown)
		{
			if (state == DrawItemState.Default)
			{
				return;
			}
			using (SolidBrush brush = new SolidBrush(HighlightColor))
			using (Pen pen = new Pen(BorderColor))
			{
				graphics.FillRectangle(brush, bounds);
				graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			}
		}

		public virtual void DrawMenuItemHighlight(Graphics graphics, MenuButtonItem item, Rectangle bounds)
		{
			DrawButtonHighlight(graphics, bounds, DrawItemState.HotLight, false);
		}

		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			ToolBar toolBar = e.ToolStrip as ToolBar;
			if (toolBar == null)
			{
				base.OnRenderToolStripBackground(e);
				return;
			}
			DrawToolBarBackground(toolBar, e.Graphics, e.AffectedBounds, toolBar.Orientation == Orientation.Vertical);
		}

		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			ToolStripButton button = (ToolStripButton)e.Item;
			DrawItemState state = DrawItemState.Default;
			if (button.Pressed)
			{
				state = DrawItemState.Selected;
			}
			else if (button.Selected)
			{
				state = DrawItemState.HotLight;
			}
			else if (button.Checked)
			{
				state = DrawItemState.Checked;
			}
			DrawButtonHighlight(e.Graphics, new Rectangle(Point.Empty, e.Item.Size), state, false);
		}

		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			MenuButtonItem item = e.Item as MenuButtonItem;
			if (item != null && item.Selected)
			{
				DrawMenuItemHighlight(e.Graphics, item, new Rectangle(Point.Empty, e.Item.Size));
				return;
			}
			base.OnRenderMenuItemBackground(e);
		}
	}

	/// <summary>
	/// The Office 2002 look: flat bars in the system colours.
	/// </summary>
	public class Office2002Renderer : OfficeRendererBase
	{
		public static Color InterpolateColors(Color color1, Color color2, float fraction)
		{
			return Color.FromArgb(
				(int)(color1.R + (color2.R - color1.R) * fraction),
				(int)(color1.G + (color2.G - color1.G) * fraction),
				(int)(color1.B + (color2.B - color1.B) * fraction));
		}

		public override Color ToolBarGradientColor1 { get { return SystemColors.Control; } }

		public override Color ToolBarGradientColor2 { get { return SystemColors.Control; } }

		public override Color BackgroundGradientColor2 { get { return SystemColors.Control; } }

		public override Color BorderColor { get { return SystemColors.Highlight; } }

		public override Color HighlightColor { get { return InterpolateColors(SystemColors.Highlight, SystemColors.Window, 0.7f); } }
	}

	/// <summary>
	/// The Office 2003 look: gradient bars in the colours of its ColorScheme.
	/// </summary>
	public class Office2003Renderer : OfficeRendererBase
	{
		public enum Office2003ColorScheme
		{
			Automatic,
			NormalBlue,
			NormalOlive,
			NormalSilver,
			Standard
		}

		public Office2003ColorScheme ColorScheme { get; set; }

		public override Color ToolBarGradientColor1
		{
			get { return Pick(Color.FromArgb(221, 236, 254), Color.FromArgb(244, 247, 222), Color.FromArgb(243, 244, 250), SystemColors.ControlLightLight); }
		}

		public override Color ToolBarGradientColor2
		{
			get { return Pick(Color.FromArgb(129, 169, 226), Color.FromArgb(183, 198, 145), Color.FromArgb(153, 151, 181), SystemColors.Control); }
		}

		public override Color BackgroundGradientColor2
		{
			get { return Pick(Color.FromArgb(196, 218, 250), Color.FromArgb(242, 241, 228), Color.FromArgb(243, 243, 247), SystemColors.Control); }
		}

		public override Color BorderColor
		{
			get { return Pick(Color.FromArgb(59, 97, 156), Color.FromArgb(96, 128, 88), Color.FromArgb(124, 124, 148), SystemColors.ControlDark); }
		}

		public override Color HighlightColor
		{
			get { return Pick(Color.FromArgb(255, 238, 194), Color.FromArgb(255, 238, 194), Color.FromArgb(255, 238, 194), Office2002Renderer.InterpolateColors(SystemColors.Highlight, SystemColors.Window, 0.7f)); }
		}

		/// <summary>
		/// Automatic follows the system colours, as Standard does.
		/// </summary>
		private Color Pick(Color blue, Color olive, Color silver, Color system)
		{
			switch (ColorScheme)
			{
				case Office2003ColorScheme.NormalBlue:
					return blue;
				case Office2003ColorScheme.NormalOlive:
					return olive;
				case Office2003ColorScheme.NormalSilver:
					return silver;
				default:
					return system;
			}
		}
	}
}
