/*
 * Shows a fixed dialog that reports an unhandled exception: its message, its stack trace and the
 * application, OS and .NET runtime versions. The constructor builds the controls, stores the
 * exception and then fills the text boxes. That order matters, because GetErrorText reads the
 * stored exception. GetErrorText gives the same report in two forms: plain text with platform
 * newlines for the display and the clipboard, or mailto-ready text with %0D line breaks for the
 * e-mail button. If launching e-mail or copying to the clipboard fails, a message box is shown
 * instead of the exception escaping.
 */
using System;

namespace HomeAssistant
{
	/// <summary>
	/// Summary description for UnhandledExceptionForm.
	/// </summary>
	public class UnhandledExceptionForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonEmail;
		private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxErrorDescription;
		private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxErrorInformation;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button buttonCopyToClipboard;
		private System.Windows.Forms.GroupBox groupBoxErrorDetails;
		/// <summary>
		/// Set once in the constructor and read only through the Exception property.
		/// </summary>
		private System.Exception m_exception;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnhandledExceptionForm"/> class.
		/// </summary>
		/// <param name="exception">Exception.</param>
		public UnhandledExceptionForm(System.Exception exception)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// save exception
			m_exception = exception;

			// initialize text
			InitializeText();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on explicit disposal; the base call then
			// releases the form itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UnhandledExceptionForm));
			this.groupBoxErrorDetails = new System.Windows.Forms.GroupBox();
			this.textBoxErrorDescription = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
			this.textBoxErrorInformation = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonEmail = new System.Windows.Forms.Button();
			this.buttonCopyToClipboard = new System.Windows.Forms.Button();
			this.groupBoxErrorDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxErrorDetails
			// 
			this.groupBoxErrorDetails.Controls.Add(this.textBoxErrorDescription);
			this.groupBoxErrorDetails.Controls.Add(this.textBoxErrorInformation);
			this.groupBoxErrorDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxErrorDetails.Location = new System.Drawing.Point(8, 8);
			this.groupBoxErrorDetails.Name = "groupBoxErrorDetails";
			this.groupBoxErrorDetails.Size = new System.Drawing.Size(512, 176);
			this.groupBoxErrorDetails.TabIndex = 0;
			this.groupBoxErrorDetails.TabStop = false;
			this.groupBoxErrorDetails.Text = "Error Details:";
			// 
			// textBoxErrorDescription
			// 
			this.textBoxErrorDescription.Location = new System.Drawing.Point(8, 16);
			this.textBoxErrorDescription.Multiline = true;
			this.textBoxErrorDescription.Name = "textBoxErrorDescription";
			this.textBoxErrorDescription.ReadOnly = true;
			this.textBoxErrorDescription.Size = new System.Drawing.Size(496, 48);
			this.textBoxErrorDescription.TabIndex = 0;
			this.textBoxErrorDescription.Text = "";
			// 
			// textBoxErrorInformation
			// 
			this.textBoxErrorInformation.Location = new System.Drawing.Point(8, 72);
			this.textBoxErrorInformation.Multiline = true;
			this.textBoxErrorInformation.Name = "textBoxErrorInformation";
			this.textBoxErrorInformation.ReadOnly = true;
			this.textBoxErrorInformation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxErrorInformation.Size = new System.Drawing.Size(496, 96);
			this.textBoxErrorInformation.TabIndex = 0;
			this.textBoxErrorInformation.Text = "";
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(528, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "&OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonEmail
			// 
			this.buttonEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonEmail.Location = new System.Drawing.Point(528, 40);
			this.buttonEmail.Name = "buttonEmail";
			this.buttonEmail.Size = new System.Drawing.Size(72, 24);
			this.buttonEmail.TabIndex = 3;
			this.buttonEmail.Text = "&E-mail";
			this.buttonEmail.Click += new System.EventHandler(this.buttonEmail_Click);
			// 
			// buttonCopyToClipboard
			// 
			this.buttonCopyToClipboard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCopyToClipboard.Location = new System.Drawing.Point(528, 72);
			this.buttonCopyToClipboard.Name = "buttonCopyToClipboard";
			this.buttonCopyToClipboard.Size = new System.Drawing.Size(72, 24);
			this.buttonCopyToClipboard.TabIndex = 4;
			this.buttonCopyToClipboard.Text = "&Copy";
			this.buttonCopyToClipboard.Click += new System.EventHandler(this.buttonCopyToClipboard_Click);
			// 
			// UnhandledExceptionForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(610, 192);
			this.Controls.Add(this.buttonCopyToClipboard);
			this.Controls.Add(this.buttonEmail);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxErrorDetails);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UnhandledExceptionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "UnhandledExceptionForm";
			this.groupBoxErrorDetails.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Because buttonOK is the AcceptButton, pressing Enter also runs this handler.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// close form
			Close();
		}

		private void buttonEmail_Click(object sender, System.EventArgs e)
		{
			// create mailto URL
			try
			{
				// The address comes before '?', and subject and body follow as query fields
				// separated by '&'. The body therefore uses the e-mail form of the report, in
				// which '&' has been removed so the stack trace cannot start a new field.
				string url = @"mailto:" + HomeAssistantLibrary.HomeAssistantApplication.SupportEmailAddressStatic + 
					@"?subject=WinReminders Bug Report [Build " + 
					System.Reflection.Assembly.GetExecutingAssembly().GetName().Version + @"]" +
					@"&body=Dear WinReminders Support Team,%0D%0D" + 
					@"The following error occurred when running WinReminders on my system. I understand that none of the following information can or will be used for any other purpose than to improve the quality of the WinReminders software for all users. No personal information of any kind is included in this bug report.%0D%0D" +
					GetErrorText(true);

				// open e-mail client with pre-filled data
				System.Diagnostics.Process.Start(url);
			}
			catch
			{
				// Any failure while building or launching the URL ends here, and the user is
				// pointed to the Copy button and the support address instead.
				System.Windows.Forms.MessageBox.Show(
					@"Failed to launch default e-mail client." + System.Environment.NewLine + System.Environment.NewLine +
					@"Please instead use the 'Copy' button to copy error information, and paste into a new e-mail addressed to '" + HomeAssistantLibrary.HomeAssistantApplication.SupportEmailAddressStatic + @"'.",
					@"E-mail Error Report",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		private void buttonCopyToClipboard_Click(object sender, System.EventArgs e)
		{
			// Passing true to SetDataObject keeps the text on the clipboard after the application
			// exits.
			try
			{
				// put text onto clipboard
				System.Windows.Forms.Clipboard.SetDataObject(this.GetErrorText(false), true);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(
					@"Copy to clipboard failed. Please try again.",
					@"Copy to Clipboard",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Initializes the text.
		/// </summary>
		private void InitializeText()
		{
			this.Text = @"WinReminders Error";
			textBoxErrorDescription.Text = 
				@"An unexpected problem has occurred in WinReminders. We apologize for the inconvenience. Please help us to improve WinReminders by e-mailing the details of this error to WELBELIX.";
			// The text box shows the plain form, with platform newlines.
			textBoxErrorInformation.Text = GetErrorText(false);
			// Setting SelectionLength to 0 clears any selection, so the read-only text does not
			// open highlighted.
			textBoxErrorDescription.SelectionLength = 0;
			textBoxErrorInformation.SelectionLength = 0;
		}

		/// <summary>
		/// Gets the error text.
		/// </summary>
		/// <param name="email">if set to <c>true</c> [email].</param>
		/// <returns>Error text.</returns>
		private string GetErrorText(bool email)
		{
			// determine newline characters to use
			string newline = string.Empty;
			// %0D is the URL-encoded carriage return, so line breaks survive inside the mailto
			// body.
			if (email) newline = @"%0D"; else newline = System.Environment.NewLine;

			// output exception information
			string errorDetails =
				@"Error Information:" + newline + newline +
				@"WinReminders version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version + newline +
				@"Operating System version: " + System.Environment.OSVersion.ToString() + newline +
				@"Microsoft .Net Framework version: " + System.Environment.Version.ToString() + newline +
				@"Error message: " + Exception.Message + newline +
				@"Stack trace: ";

			// add stack trace
			string stackTrace = string.Empty;
			// In the e-mail form, each two-character platform newline becomes the three-character
			// %0D, so the trace grows before the length cap below is applied.
			if (email)
			{
				// get stack trace replacing newlines and removing ampersands
				stackTrace = @Exception.StackTrace.Replace(System.Environment.NewLine, newline);

				// remove ampersands
				stackTrace = stackTrace.Replace(@"&", string.Empty);
			}
			else
			{
				// get stack trace
				stackTrace = Exception.StackTrace;
			}

			// to prevent QueryString length from exceeding 2000, truncate stack trace to maximum of 1000 characters
			if (stackTrace.Length > 1000)
			{
				// This keeps the last 1000 characters, not the first: a 1500-character trace
				// starts at index 500 and keeps characters 500 to 1499. Only the trace is capped;
				// the header lines and the e-mail preamble add to the total.
				stackTrace = stackTrace.Substring(stackTrace.Length - 1000, 1000);
			}

			// add stack trace to error details
			errorDetails += stackTrace;

			// The trace follows "Stack trace: " directly, with no trailing newline.
			return errorDetails;
		}

		/// <summary>
		/// Gets the exception.
		/// </summary>
		/// <value>Exception.</value>
		private System.Exception Exception
		{
			get {return m_exception;}
		}
	}
}
