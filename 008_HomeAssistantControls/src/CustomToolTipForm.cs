/*
 * Shows a borderless tip window with a title, a body and a line counting down the seconds until it
 * closes itself. The constructor fills the labels, converts the given point with ScreenToClient
 * against the form's own handle and uses the result as Left and Top, then starts two timers: a
 * one-second timer that lowers the remaining count and redraws its label, and a timer whose
 * interval is the whole display time and whose tick closes the form. The first activation hands
 * focus back to the given control. Closing, by timer or by the Close button, unhooks the handlers
 * and stops and disposes both timers.
 */
#region NameSpaces
using System;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using WELBELIX.CommonLibrary;
#endregion
namespace HomeAssistantControls
{
	#region Class: CustomToolTipForm
	public class CustomToolTipForm : Form
	{
		#region Constructor
		public CustomToolTipForm(Control controlToRestoreFocusTo, String titleText, String bodyText, int timeToDisplayInSeconds, WELBELIX.CommonLibrary.Libraries.Win32Api.POINT topLeftPosition)
		{
			// Must run first, since it creates the labels the next lines write to.
			this.InitializeComponent();
			this.ControlToRestoreFocusTo = controlToRestoreFocusTo;
			this.labelTitleText.Text = titleText;
			this.labelBodyText.Text = bodyText;
			this.TimeToDisplayInSeconds = timeToDisplayInSeconds;
			// Needs TimeToDisplayInSeconds to be set already, because the label text is built from
			// it.
			this.UpdateAutoCloseText();
			//
			// convert the position to client coordinates, and then place the form by setting left and top to it
			//
			WELBELIX.CommonLibrary.Libraries.Win32Api.ScreenToClient(this.Handle, ref topLeftPosition);
			this.Left = topLeftPosition.X;
			this.Top = topLeftPosition.Y;
			// Starts both timers; timeToDisplayInSeconds should be at least 1, because a WinForms
			// timer interval below 1 ms throws.
			InitializeTimers();
			// Cleared here so that the first Activated event can restore focus.
			this.HasBeenActivated = false;
			this.Activated += CustomToolTipForm_Activated;
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// Only the first activation with a non-null control moves focus back to it, so showing the
		/// tip does not take focus from that control; later activations do nothing.
		/// </summary>
		private void CustomToolTipForm_Activated(Object sender, System.EventArgs e)
		{
			if (this.HasBeenActivated == false && this.ControlToRestoreFocusTo != null)
			{
				this.ControlToRestoreFocusTo.Focus();
				this.HasBeenActivated = true;
			}
		}
		/// <summary>
		/// Runs every second: for a 5-second tip the label reads 5, then 4, 3 and so on, while the
		/// close timer closes the form after 5000 ms.
		/// </summary>
		void CountDownTimer_Tick(Object sender, System.EventArgs e)
		{
			this.TimeToDisplayInSeconds -= 1;
			this.UpdateAutoCloseText();
			// Repaints the label at once instead of waiting for the next paint message.
			this.labelTimeToClose.Refresh();
		}
		void CloseTimer_Tick(Object sender, System.EventArgs e)
		{
			Close();
		}
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void CustomToolTipForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Unhooks the handlers so a timer tick that fires during or after closing does not
			// call Close again, then stops and releases the timers.
			this.Activated -= CustomToolTipForm_Activated;
			this.CloseTimer.Tick -= CloseTimer_Tick;
			this.CountDownTimer.Tick -= CountDownTimer_Tick;
			this.CloseTimer.Stop();
			this.CountDownTimer.Stop();
			this.CloseTimer.Dispose();
			this.CountDownTimer.Dispose();
		}
		#endregion
		#region Private Methods
		private void InitializeTimers()
		{
			this.CloseTimer = new System.Windows.Forms.Timer();
			this.CloseTimer.Interval = (this.TimeToDisplayInSeconds * 1000);
			CloseTimer.Tick += CloseTimer_Tick;
			this.CountDownTimer = new System.Windows.Forms.Timer();
			this.CountDownTimer.Interval = 1000;
			this.CountDownTimer.Tick += CountDownTimer_Tick;
			this.CloseTimer.Start();
			this.CountDownTimer.Start();
		}
		private void UpdateAutoCloseText()
		{
			// Invariant culture keeps the number free of culture-specific formatting.
			this.labelTimeToClose.Text = "Tip will automatically close in " + TimeToDisplayInSeconds.ToString(CultureInfo.InvariantCulture) + " seconds.";
		}
		#endregion
		#region Properties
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
		#region Fields
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelTitleText;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelBodyText;
		private System.Windows.Forms.Panel panelBorder;
		private System.Windows.Forms.Label labelTimeToClose;
		private System.Windows.Forms.Control m_controlToRestoreFocusTo;
		private bool m_hasBeenActivated;
		private int m_timeToDisplayInSeconds;
		private System.Windows.Forms.Timer m_closeTimer;
		private System.Windows.Forms.Timer m_countDownTimer;
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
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
			this.labelTitleText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.labelBodyText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
    | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.labelBodyText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelBodyText.Location = new System.Drawing.Point(11, 31);
			this.labelBodyText.Name = "labelBodyText";
			this.labelBodyText.Size = new System.Drawing.Size(379, 76);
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
			this.panelBorder.Size = new System.Drawing.Size(467, 134);
			this.panelBorder.TabIndex = 3;
			// 
			// labelTimeToClose
			// 
			this.labelTimeToClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
    | System.Windows.Forms.AnchorStyles.Right)));
			this.labelTimeToClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTimeToClose.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelTimeToClose.Location = new System.Drawing.Point(-1, 107);
			this.labelTimeToClose.Name = "labelTimeToClose";
			this.labelTimeToClose.Size = new System.Drawing.Size(467, 25);
			this.labelTimeToClose.TabIndex = 3;
			this.labelTimeToClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// CustomToolTipForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(467, 134);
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
	#endregion
}
