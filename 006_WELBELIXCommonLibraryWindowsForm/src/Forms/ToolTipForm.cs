#region Using directives

using WELBELIX.CommonLibrary;
using System;
using System.Windows.Forms;

#endregion

// **************************************
// Namespace Declarations
// **************************************

namespace WELBELIX.CommonLibrary.Windows.Forms.Forms
{
	/// <summary>
	/// <para>A form that implements helper functions for custom tool tips.</para>
	/// </summary>
	/// <history>
	/// 	<revision number="1.1.0.0" date="2005-11-26">Creation.</revision>
	/// </history>
	public class ToolTipForm : Form
	{
		private System.Windows.Forms.Timer m_tipTimer;
		private CustomToolTipForm m_toolTipForm;
		/// <summary>
		/// Starts true so the first call to ShowToolTipFor can show a tip; it stays false while a
		/// tip's timer is running.
		/// </summary>
		private bool m_canShowNextTip = true;

		/// <summary>
		/// <para>Constructor.</para>
		/// </summary>
		/// <history>
		/// 	<revision number="1.1.0.0" date="2005-11-26">Documentation.</revision>
		/// </history>
		public ToolTipForm():base()
		{
		}

		private void TooltipForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Unhooks before dropping the reference so the closed form keeps no handler pointing
			// back at this form.
			TooltipForm.FormClosed -= new FormClosedEventHandler (TooltipForm_FormClosed);

			TooltipForm = null;

			// Closing the tip by hand ends the wait at once, so the next tip may be shown without
			// waiting for the timer.
			TipTimer_Tick(sender, new EventArgs());
		}

		private void TipTimer_Tick(object sender, EventArgs e)
		{
			// The timer may already be gone when the tip closes after the timer fired, so a second
			// call does nothing.
			if (TipTimer != null)
			{
				// The timer is only unhooked and dropped, never stopped or disposed, so it is
				// never reused for the next tip.
				TipTimer.Tick -= new EventHandler(TipTimer_Tick);
				TipTimer = null;

				CanShowNextTip = true;
			}
		}

		/// <summary>
		/// <para>Shows a tool tip for a given control.</para>
		/// </summary>
		/// <param name="control">The control to show the tool tip for.</param>
		/// <param name="container">The container of the tool tip.</param>
		/// <param name="title">The title of the tool tip.</param>
		/// <param name="body">The body of the tool tip.</param>
		/// <param name="timeToShow">The time the tool tip should be shown.</param>
		/// <param name="height">The height of the tool tip.</param>
		/// <history>
		/// 	<revision number="1.1.0.0" date="2005-11-26">Creation.</revision>
		/// </history>
		protected void ShowToolTipFor (Control control, Control container, string title, string body, int timeToShow, int height)
		{
			// Only one tip at a time; calls made while a tip is pending are dropped, not queued.
			if (CanShowNextTip)
			{
				CanShowNextTip = false;
				TipTimer = new System.Windows.Forms.Timer();
				// Seconds to milliseconds, for example 5 becomes 5000; zero or less makes the
				// timer throw when started.
				TipTimer.Interval = timeToShow * 1000;
				TipTimer.Tick += new EventHandler(TipTimer_Tick);
				ShowCustomTipFor(control, container, title, body, timeToShow, height);
				TipTimer.Start();
			}
		}

		private void ShowCustomTipFor(Control control, Control container, string title, string body, int timeToDisplayInSecomds, int height)
		{
			Win32Api.POINT topLeftPoint;
			topLeftPoint = new Win32Api.POINT();
			// Anchors the tip at the control's top right corner, which is in the container's
			// client coordinates.
			topLeftPoint.X = control.Right;
			topLeftPoint.Y = control.Top;
			Win32Api.ClientToScreen(container.Handle, ref topLeftPoint);
			// Shifts the tip 4 pixels right and 4 up from that corner.
			topLeftPoint.X += 4;
			topLeftPoint.Y += -4;
	
			// Only a focused control is handed over, so the tip gives focus back only to a control
			// that had it.
			if (control.Focused)
			{
				TooltipForm = new CustomToolTipForm(control, title, body, timeToDisplayInSecomds, topLeftPoint, height);
			}
			else
			{
				TooltipForm = new CustomToolTipForm(null, title, body, timeToDisplayInSecomds, topLeftPoint, height);
			}
			
			TooltipForm.FormClosed += new FormClosedEventHandler(TooltipForm_FormClosed);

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
