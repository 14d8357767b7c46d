#region Using directives

using System.Windows.Forms;

#endregion

// **************************************
// Namespace Declarations
// **************************************

namespace WELBELIX.CommonLibrary.Windows.Forms.Forms
{
	/// <summary>
	/// A form that displays a welcome document in a read-only rich text box.
	/// </summary>
	public class WelcomeForm : System.Windows.Forms.Form
	{
		#region Instance Variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RichTextBox richTextBoxWelcome;
		#endregion

		#region Construction, Destruction, Initialization
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components!=null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeForm));
			this.richTextBoxWelcome = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout ();
			// 
			// richTextBoxWelcome
			// 
			this.richTextBoxWelcome.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBoxWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBoxWelcome.Location = new System.Drawing.Point(0, 0);
			this.richTextBoxWelcome.Name = "richTextBoxWelcome";
			this.richTextBoxWelcome.ReadOnly = true;
			this.richTextBoxWelcome.Size = new System.Drawing.Size(792, 566);
			this.richTextBoxWelcome.TabIndex = 0;
			this.richTextBoxWelcome.Text = "";
			// 
			// WelcomeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.richTextBoxWelcome);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "WelcomeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Welcome to WinReminders";
			this.ResumeLayout (false);
		}
		#endregion

		/// <summary>
		/// The document is loaded in the constructor, so a missing or unreadable file makes
		/// construction fail.
		/// </summary>
		public WelcomeForm(string welcomeFileName)
		{
			this.InitializeComponent ();

			// LoadFile with only a path expects rich text format content.
			this.richTextBoxWelcome.LoadFile(welcomeFileName);
		}
	}
}
