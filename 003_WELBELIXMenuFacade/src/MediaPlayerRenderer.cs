/*
 * Overrides Office 2003 renderer drawing so that menu and button highlights become translucent
 * fills of the system highlight color, and plain toolbars get a five-stop gradient. Menu bars and
 * container bars go back to the base renderer unchanged. Each brush and pen is created per call
 * and disposed before the method returns.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TD.SandBar;

namespace WELBELIX.MenuFacade
{
	public class MediaPlayerRenderer : Office2003Renderer 
	{
		public MediaPlayerRenderer () : base ()
		{
		}

		public override void DrawMenuItemHighlight (Graphics graphics, MenuButtonItem item, Rectangle bounds)
		{
			// Disabled items get no highlight at all. Enabled ones get the highlight color at
			// alpha 80 of 255 over the whole bounds.
			if (item.Enabled)
			{
				SolidBrush briHighlight = new SolidBrush (Color.FromArgb (80, SystemColors.Highlight));
				graphics.FillRectangle (briHighlight, bounds);
				briHighlight.Dispose ();
			}
		}

        public override void DrawButtonHighlight(
            System.Drawing.Graphics graphics,
            Rectangle bounds,DrawItemState state,
            bool dropDown)
		{
			// The default state paints nothing. Selected is tested before HotLight, so a state
			// with both flags uses alpha 120, hot-light alone uses 80, and any other non-default
			// state uses 50.
			if (state != DrawItemState.Default)
			{
				SolidBrush briHighlight;

                if ((state & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    briHighlight = new SolidBrush(Color.FromArgb(120, SystemColors.Highlight));
                }
                else if ((state & DrawItemState.HotLight) == DrawItemState.HotLight)
                {
                    briHighlight = new SolidBrush(Color.FromArgb(80, SystemColors.Highlight));
                }
                else
                {
                    briHighlight = new SolidBrush(Color.FromArgb(50, SystemColors.Highlight));
                }

				graphics.FillRectangle (briHighlight, bounds);
				briHighlight.Dispose ();
			}
		}

        public override void DrawToolBarBackground(
            TD.SandBar.ToolBar toolbar,
            Graphics graphics,
            Rectangle bounds,
            bool vertical)
		{

			// These bar types keep the base look and never get the border line drawn below.
			if(toolbar is MenuBar || toolbar is ContainerBar) 
            {
				base.DrawToolBarBackground (toolbar, graphics, bounds, vertical);
				return;
			}
			else
			{
				// Draw gradient background
				Color colorTop = ToolBarGradientColor1;
				Color colorBottom = ToolBarGradientColor2;

				Color color34 = Office2002Renderer.InterpolateColors (colorTop, colorBottom, (float)0.4);
				Color color74 = Office2002Renderer.InterpolateColors (colorTop, colorBottom, (float)0.8);

				// For vertical toolbars the gradient runs left to right, across the bar's width
				// instead of down its length.
				LinearGradientMode gradientMode = vertical ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;

				using (LinearGradientBrush briBackground = new LinearGradientBrush (
						   bounds, colorTop, colorBottom, gradientMode))
				{
					ColorBlend blend = new ColorBlend (5);
					blend.Colors = new Color[] 
					{
						colorTop,
						colorBottom,
						colorBottom, 
						color34, 
						color74 
					};
					// Both arrays must have five entries, and the positions must start at 0 and
					// end at 1, or GDI+ rejects the blend. The fill reaches the bottom color at
					// 0.47, holds it until 0.53, then moves through the two mixed colors at 0.75
					// and 1.0.
					blend.Positions = new float[]{0.0f, 0.47f, 0.53f, 0.75f, 1.0f};
					briBackground.InterpolationColors = blend;
					graphics.FillRectangle (briBackground, bounds);
				}

				// Vertical bars get a line on the right edge, inset 3 pixels at each end.
				// Horizontal bars get one along the last row, from X+2 to Right-3.
				if (toolbar.DrawActionsButton)
				{
					Pen penBorder = new Pen (BorderColor);

					if (vertical)
					{
						graphics.DrawLine (
							penBorder, 
							bounds.Right, 
							bounds.Top + 3,  
							bounds.Right, 
							bounds.Bottom - 3);
					}
					else
					{
						graphics.DrawLine (
							penBorder,
							bounds.X + 2,
							bounds.Bottom - 1,
							bounds.Right - 3,
							bounds.Bottom - 1);
					}
					penBorder.Dispose ();
				}
			}
		}
	}
}
