/*
 * Shows a borderless tooltip window with a title, body text and a live countdown, then closes it
 * on its own. The constructor fills the labels, places and sizes the form, then starts two timers
 * that share the remaining-seconds count. One timer ticks every second to lower that count and
 * redraw the countdown label. The other fires once after the whole display time and closes the
 * form. Closing, by timer or by the Close button, unhooks and disposes both timers.
 */
#region Using directives

using WELBELIX.CommonLibrary;
using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

// **************************************
// Namespace Declarations
// **************************************

namespace WELBELIX.CommonLibrary.Windows.Forms.Forms
{
	/// <summary>
	/// A borderless form that shows a tool tip and closes itself after a given time.
	/// </summary>
	public class CustomToolTipForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Control m_controlToRestoreFocusTo;
		private bool m_hasBeenActivated;
		private int m_timeToDisplayInSeconds;
		private System.Windows.Forms.Timer m_closeTimer;
		private System.Windows.Forms.Timer m_countDownTimer;
		#region Instance Variables

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitleText;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelBodyText;
		private System.Windows.Forms.Panel panelBorder;
		private System.Windows.Forms.Label labelTimeToClose;
		#endregion

		#region Construction, Destruction, Initialization

		/// <summary>
		/// <para>Constructor.</para>
		/// </summary>
		/// <history>
		/// 	<revision number="1.3.0.0" date="2005-08-14">Accepts parameters.</revision>
		/// </history>
		/// <param name="controlToRestoreFocusTo">The control that gets the focus back when the tooltip is activated.</param>
		/// <param name="titleText">The title text.</param>
		/// <param name="bodyText">The body text.</param>
		/// <param name="timeToDisplayInSeconds">The length of time to display the tooltip.</param>
		/// <param name="topLeftPosition">The top left position of the tooltip in screen coordinates.</param>
		/// <param name="height">The height of the tooltip.</param>
		public CustomToolTipForm(System.Windows.Forms.Control controlToRestoreFocusTo, string titleText, string bodyText, int timeToDisplayInSeconds, Win32Api.POINT topLeftPosition, int height):base()
		{
			InitializeComponent();
			
			//
			// Save passed parameters
			//
			ControlToRestoreFocusTo = controlToRestoreFocusTo;
			// Labels are filled only after InitializeComponent has created them; called earlier,
			// these lines would throw.
			labelTitleText.Text = titleText;
			labelBodyText.Text = bodyText;
			TimeToDisplayInSeconds = timeToDisplayInSeconds;
			// Fills the countdown label with the starting value so the first second shows the full
			// time before any tick.
			UpdateAutoCloseText();

			//
			// Offset the tooltip form
			//
			Win32Api.ScreenToClient(this.Handle, ref topLeftPosition);
			// The point passes through ScreenToClient with this form's handle before it becomes
			// Left and Top.
			this.Left = topLeftPosition.X;
			this.Top = topLeftPosition.Y;

			//
			// Suspend layout while we update the size
			//
			this.SuspendLayout();
			// Width is fixed at 467 to match the designer layout; only the height comes from the
			// caller.
			this.ClientSize = new Size(467, height);
			//
			// Done updating the size
			//
			this.ResumeLayout();

			// Timers start at construction, so the countdown runs from here, not from when the
			// form is shown.
			InitializeTimers();

			HasBeenActivated = false;
			this.Activated += new System.EventHandler(CustomToolTipForm_Activated);
		}

		private void CustomToolTipForm_Activated(object sender, EventArgs e)
		{
			// Focus is handed back to the given control on the first activation only, so the tip
			// stays put without holding the keyboard. With a null control the flag never becomes
			// true and later activations still do nothing.
			if (HasBeenActivated == false)
			{
				if (ControlToRestoreFocusTo != null)
				{
					ControlToRestoreFocusTo.Focus();
					HasBeenActivated = true;
				}
			}
		}

		private void CountDownTimer_Tick(object sender, EventArgs e)
		{
			// Runs once a second. With 5 seconds the label reads 5, then 4, 3, 2 and 1. At about
			// the fifth tick the close timer fires too, and which of the two runs first is not
			// fixed.
			TimeToDisplayInSeconds -= 1; 
			UpdateAutoCloseText();
			// Refresh repaints the label at once instead of waiting for the next paint message.
			labelTimeToClose.Refresh();
		}

		private void CloseTimer_Tick(object sender, EventArgs e)
		{
			Close();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void CustomToolTipForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Unhooks the handlers so a tick already in the message queue cannot act on the
			// closing form, then stops and releases the timers.
			this.Activated -= new EventHandler(CustomToolTipForm_Activated);
			CloseTimer.Tick -= new EventHandler(CloseTimer_Tick);
			CountDownTimer.Tick -= new EventHandler(CountDownTimer_Tick);
			CloseTimer.Stop();
			CountDownTimer.Stop();
			CloseTimer.Dispose();
			CountDownTimer.Dispose();
		}

		#endregion

		#region Private Methods

		private void InitializeTimers()
		{
			CloseTimer = new System.Windows.Forms.Timer();
			// Seconds become milliseconds, so 5 gives 5000. A value below 1 second makes Interval
			// below 1 ms, which Timer.Interval rejects with an exception.
			CloseTimer.Interval = TimeToDisplayInSeconds * 1000;
			CloseTimer.Tick += new EventHandler(CloseTimer_Tick);

			CountDownTimer = new System.Windows.Forms.Timer();
			CountDownTimer.Interval = 1000;
			CountDownTimer.Tick += new EventHandler(CountDownTimer_Tick);
			
			CloseTimer.Start();
			CountDownTimer.Start();
		}

		private void UpdateAutoCloseText()
		{
			// Invariant culture keeps the number's format independent of the user's regional
			// settings.
			labelTimeToClose.Text = "Tip will automatically close in " + TimeToDisplayInSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture) + " seconds.";
		}

		#endregion

		#region Accessors And Mutators

		private System.Windows.Forms.Timer CountDownTimer
		{
			get { return m_countDownTimer; }
			set { m_countDownTimer = value; }
		}

		private System.Windows.Forms.Timer CloseTimer
		{
			get { return m_closeTimer; }
			set { m_closeTimer = value; }
		}

		private System.Windows.Forms.Control ControlToRestoreFocusTo
		{
			get { return m_controlToRestoreFocusTo; }
			set { m_controlToRestoreFocusTo = value; }
		}

		private bool HasBeenActivated
		{
			get { return m_hasBeenActivated; }
			set { m_hasBeenActivated = value; }
		}

		private int TimeToDisplayInSeconds
		{
			get { return m_timeToDisplayInSeconds; }
			set { m_timeToDisplayInSeconds = value; }
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && ( components != null ))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTitleText = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelBodyText = new System.Windows.Forms.Label();
			this.panelBorder = new System.Windows.Forms.Panel();
			this.labelTimeToClose = new System.Windows.Forms.Label();
			this.panelBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTitleText
			// 
			this.labelTitleText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelTitleText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTitleText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitleText.Location = new System.Drawing.Point(11, 8);
			this.labelTitleText.Name = "labelTitleText";
			this.labelTitleText.Size = new System.Drawing.Size(379, 23);
			this.labelTitleText.TabIndex = 0;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonClose.Location = new System.Drawing.Point(396, 11);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(58, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "&Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelBodyText
			// 
			this.labelBodyText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelBodyText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelBodyText.Location = new System.Drawing.Point(11, 31);
			this.labelBodyText.Name = "labelBodyText";
			this.labelBodyText.Size = new System.Drawing.Size(379, 90);
			this.labelBodyText.TabIndex = 2;
			// 
			// panelBorder
			// 
			this.panelBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBorder.Controls.Add(this.labelTimeToClose);
			this.panelBorder.Controls.Add(this.buttonClose);
			this.panelBorder.Controls.Add(this.labelTitleText);
			this.panelBorder.Controls.Add(this.labelBodyText);
			this.panelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBorder.Location = new System.Drawing.Point(0, 0);
			this.panelBorder.Name = "panelBorder";
			this.panelBorder.Size = new System.Drawing.Size(467, 148);
			this.panelBorder.TabIndex = 3;
			// 
			// labelTimeToClose
			// 
			this.labelTimeToClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelTimeToClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTimeToClose.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelTimeToClose.Location = new System.Drawing.Point(-1, 121);
			this.labelTimeToClose.Name = "labelTimeToClose";
			this.labelTimeToClose.Size = new System.Drawing.Size(467, 25);
			this.labelTimeToClose.TabIndex = 3;
			this.labelTimeToClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// CustomToolTipForm
			// 
			this.AutoScale = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(467, 148);
			this.Controls.Add(this.panelBorder);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "CustomToolTipForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomToolTipForm_FormClosing);
			this.panelBorder.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
