/*
 * Shows a fixed-size dialog after a test e-mail reports no errors, with fixed explanatory text and
 * an OK button that closes it. The constructor builds the controls, then InitializeForm replaces
 * the designer title and picks one of two mail icons from a Windows version check.
 */
#region Namespaces
using System;
using System.ComponentModel;
using WELBELIX.CommonLibrary.Icons;
using WELBELIX.CommonLibrary;
#endregion
namespace HomeAssistantControls
{
	/// <summary>
	/// Summary description for EmailConfiguredForm.
	/// </summary>
	public class EmailConfiguredForm : System.Windows.Forms.Form
	{
		#region Constructor
		/// <summary>
		/// Constructs an EmailConfiguredForm
		/// </summary>
		public EmailConfiguredForm()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// Runs after InitializeComponent so the title it sets overrides the designer's
			// placeholder text.
			this.InitializeForm();
		}
		#endregion
		#region Fields
		private System.Windows.Forms.Label labelCongratulations;
		private System.Windows.Forms.Label labelNoErrors;
		private System.Windows.Forms.Label labelNote;
		private System.Windows.Forms.Label labelConditionOne;
		private System.Windows.Forms.Label labelConditionTwo;
		private System.Windows.Forms.Label labelWinRemindersNotRunning;
		private System.Windows.Forms.Button buttonOK;
		private System.ComponentModel.Container components;
		#endregion
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelCongratulations = new System.Windows.Forms.Label();
			this.labelNoErrors = new System.Windows.Forms.Label();
			this.labelNote = new System.Windows.Forms.Label();
			this.labelConditionOne = new System.Windows.Forms.Label();
			this.labelConditionTwo = new System.Windows.Forms.Label();
			this.labelWinRemindersNotRunning = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelCongratulations
			//
			this.labelCongratulations.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelCongratulations.Location = new System.Drawing.Point(8, 8);
			this.labelCongratulations.Name = "labelCongratulations";
			this.labelCongratulations.Size = new System.Drawing.Size(272, 24);
			this.labelCongratulations.TabIndex = 0;
			this.labelCongratulations.Text = "Congratulations!";
			//
			// labelNoErrors
			//
			this.labelNoErrors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNoErrors.Location = new System.Drawing.Point(8, 40);
			this.labelNoErrors.Name = "labelNoErrors";
			this.labelNoErrors.Size = new System.Drawing.Size(328, 32);
			this.labelNoErrors.TabIndex = 1;
			this.labelNoErrors.Text = "No errors where reported during the test. Check your inbox to be sure the test e" +
				"-mail was sent correctly.";
			//
			// labelNote
			//
			this.labelNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNote.Location = new System.Drawing.Point(8, 80);
			this.labelNote.Name = "labelNote";
			this.labelNote.Size = new System.Drawing.Size(328, 16);
			this.labelNote.TabIndex = 2;
			this.labelNote.Text = "IMPORTANT NOTE: E-mail reminders are only sent when...";
			//
			// labelConditionOne
			//
			this.labelConditionOne.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelConditionOne.Location = new System.Drawing.Point(16, 104);
			this.labelConditionOne.Name = "labelConditionOne";
			this.labelConditionOne.Size = new System.Drawing.Size(320, 16);
			this.labelConditionOne.TabIndex = 3;
			this.labelConditionOne.Text = "1. Your computer is on,";
			//
			// labelConditionTwo
			//
			this.labelConditionTwo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelConditionTwo.Location = new System.Drawing.Point(16, 120);
			this.labelConditionTwo.Name = "labelConditionTwo";
			this.labelConditionTwo.Size = new System.Drawing.Size(320, 16);
			this.labelConditionTwo.TabIndex = 4;
			this.labelConditionTwo.Text = "2. When your reminders are checked (manually or automatically).";
			//
			// labelWinRemindersNotRunning
			//
			this.labelWinRemindersNotRunning.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelWinRemindersNotRunning.Location = new System.Drawing.Point(8, 144);
			this.labelWinRemindersNotRunning.Name = "labelWinRemindersNotRunning";
			this.labelWinRemindersNotRunning.Size = new System.Drawing.Size(328, 48);
			this.labelWinRemindersNotRunning.TabIndex = 6;
			this.labelWinRemindersNotRunning.Text = "WinReminders DOES NOT have to be running to send e-mails OR get reminders, so long" +
				" as you have reminders scheduled at Windows log in, or preferrably on a daily sc" +
				"hedule.";
			//
			// buttonOK
			//
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(272, 200);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 24);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "&OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			//
			// EmailConfiguredForm
			//
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 232);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelWinRemindersNotRunning);
			this.Controls.Add(this.labelConditionTwo);
			this.Controls.Add(this.labelConditionOne);
			this.Controls.Add(this.labelNote);
			this.Controls.Add(this.labelNoErrors);
			this.Controls.Add(this.labelCongratulations);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmailConfiguredForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EmailConfiguredForm";
			this.ResumeLayout(false);
		}
		#endregion
		#region Event Handlers
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void InitializeForm()
		{
			this.Text = "E-mail Test Successful";
			// The version check alone decides which of the two IconFactory mail icons the form
			// shows.
			if (EnvironmentLibrary.GetIsWindowsXPOrSuccessor() == true)
				this.Icon = IconFactory.Instance.MailIcon_16;
			else
				this.Icon = IconFactory.Instance.MailIcon_16_256;
		}
		#endregion
	}
}
