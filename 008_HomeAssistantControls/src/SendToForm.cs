/*
 * Asks for the recipient address of a test e-mail in a fixed dialog, prefilled with the address
 * passed to the constructor. OK and Cancel end the dialog through their DialogResult values. The
 * text box's Validating check shows a warning and keeps focus while the address fails
 * InternetLibrary.IsValidEmailAddress. Cancel skips validation, so it closes even with an invalid
 * entry. Callers read EmailRecipient after the dialog returns.
 */
#region NameSpaces
using System;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Windows.Forms.Controls;
using System.Windows.Forms;
using System.ComponentModel;
#endregion
namespace HomeAssistantControls
{
	#region Class: SendToForm
	/// <summary>
	/// Designer derived class for get recipient e-mail dialog.
	/// </summary>
	public class SendToForm : System.Windows.Forms.Form
	{
		#region Constructor
		/// <summary>
		/// Constructs a SendToForm.
		/// </summary>
		public SendToForm(string lastSendToFormRecipient)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// Set after InitializeComponent, which creates the text box and clears its text.
			this.textBoxEmailRecipient.Text = lastSendToFormRecipient;
		}
		#endregion
		#region Fields
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxEmailRecipient;
		private System.Windows.Forms.Label labelEmailRecipient;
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
			this.textBoxEmailRecipient = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelEmailRecipient = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// textBoxEmailRecipient
			//
			this.textBoxEmailRecipient.Location = new System.Drawing.Point(8, 24);
			this.textBoxEmailRecipient.Name = "textBoxEmailRecipient";
			this.textBoxEmailRecipient.Size = new System.Drawing.Size(336, 21);
			this.textBoxEmailRecipient.TabIndex = 0;
			this.textBoxEmailRecipient.Text = "";
			this.textBoxEmailRecipient.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxEmailRecipient_Validating);
			//
			// buttonOK
			//
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(208, 56);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "&OK";
			//
			// buttonCancel
			//
			this.buttonCancel.CausesValidation = false;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(280, 56);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "&Cancel";
			//
			// labelEmailRecipient
			//
			this.labelEmailRecipient.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelEmailRecipient.Location = new System.Drawing.Point(8, 8);
			this.labelEmailRecipient.Name = "labelEmailRecipient";
			this.labelEmailRecipient.Size = new System.Drawing.Size(336, 16);
			this.labelEmailRecipient.TabIndex = 4;
			this.labelEmailRecipient.Text = "E-mail address of recipient:";
			//
			// SendToForm
			//
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(352, 86);
			this.ControlBox = false;
			this.Controls.Add(this.labelEmailRecipient);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxEmailRecipient);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SendToForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Send Test E-mail - Specify Mail Recipient";
			this.ResumeLayout(false);
		}
		#endregion
		#region Event Handlers
		private void textBoxEmailRecipient_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (InternetLibrary.IsValidEmailAddress(this.EmailRecipient) == false)
			{
				MessageBox.Show(this, "Please enter a valid e-mail address.", "E-mail Recipient", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Cancelling keeps focus in the text box, so a click on OK that triggered
				// validation does not close the dialog.
				e.Cancel = true;
			}
		}
		#endregion
		#region Properties
		public string EmailRecipient
		{
			get
			{
				// Returns the text as typed, untrimmed.
				return this.textBoxEmailRecipient.Text;
			}
		}
		#endregion
	}
	#endregion
}
