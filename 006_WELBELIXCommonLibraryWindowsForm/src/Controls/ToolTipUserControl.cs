/*
 * Gates custom tooltip popups for a user control with a flag and a one-shot timer. ShowToolTipFor
 * clears the flag, starts a timer of timeToShow seconds and opens a CustomToolTipForm beside the
 * given control. Either the timer tick or the form closing runs the same cleanup, which disposes
 * the timer and sets the flag again. The tick does not close the form.
 */
using System;
using System.Windows.Forms;
using WELBELIX.CommonLibrary.Windows.Forms.Forms; // CustomToolTipForm
using WELBELIX.CommonLibrary; // Win32Api

namespace WELBELIX.CommonLibrary.Windows.Forms.Controls
{
	public class ToolTipUserControl : UserControl
	{
		private Timer m_tipTimer;
		private bool m_canShowNextTip = true;
		private CustomToolTipForm m_toolTipForm;
		
		public ToolTipUserControl()
		{
		}

		private void TooltipForm_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			TooltipForm.FormClosed -= new FormClosedEventHandler(TooltipForm_FormClosed);
			TooltipForm = null;
			// Reuses the tick cleanup; if the timer already fired and was set to null, this does
			// nothing.
			TipTimer_Tick(sender, new EventArgs());
		}

		private void TipTimer_Tick(System.Object sender, System.EventArgs e)
		{
			if (TipTimer != null)
			{
                TipTimer.Tick -= TipTimer_Tick;
                TipTimer.Stop();
                TipTimer.Dispose();
                TipTimer = null;
				CanShowNextTip = true;
			}
		}

		protected void ShowToolTipFor(Control control, string title, string body, int timeToShow, int height)
		{
			if (CanShowNextTip)
			{
				CanShowNextTip = false;
				TipTimer = new Timer();
				// Seconds to milliseconds, e.g. 3 becomes 3000.
				TipTimer.Interval = timeToShow * 1000;
                TipTimer.Tick += TipTimer_Tick;
				ShowCustomTipFor(control, title, body, timeToShow, height);
				TipTimer.Start();
			}
		}

		private void ShowCustomTipFor(Control control, String title, String body, int timeToDisplayInSecomds, int height)
		{
			// The control's right edge and top are read as this control's client coordinates, then
			// turned into screen coordinates and moved 4 pixels right and 4 up.
			Win32Api.POINT offset; offset.X = control.Right; offset.Y = control.Top;
			Win32Api.ClientToScreen(Handle, ref offset);
            offset.X += 4;
            offset.Y += -4;
            // The control is handed to the form only while it has focus; otherwise null is passed.
            if (control.Focused)
                TooltipForm = new CustomToolTipForm(control, title, body, timeToDisplayInSecomds, offset, height);
            else
                TooltipForm = new CustomToolTipForm(null, title, body, timeToDisplayInSecomds, offset, height);
            TooltipForm.FormClosed += TooltipForm_FormClosed;
			TooltipForm.Show(this);
		}

		private bool CanShowNextTip
		{
			get { return m_canShowNextTip; }
			set { m_canShowNextTip = value; }
		}

		private System.Windows.Forms.Timer TipTimer
		{
			get { return m_tipTimer; }
			set { m_tipTimer = value; }
		}

		private CustomToolTipForm TooltipForm
		{
			get { return m_toolTipForm; }
			set { m_toolTipForm = value; }
		}
	}
}
