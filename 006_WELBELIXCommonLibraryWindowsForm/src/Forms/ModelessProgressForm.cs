#region Using directives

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
	/// <para>Represents a simple progress message form.</para>
	/// </summary>
	/// <history>
	///		<revision number="1.4.0.0" date="2005-09-09">Created.</revision>
	/// </history>
	public class ModelessProgressForm : System.Windows.Forms.Form
	{
		#region Instance Variables & Public/Protected/Private/Internal Properties & Construction, Destruction & Initialization

		private System.Windows.Forms.Label labelText;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// <para>Constructor.</para>
		/// </summary>
		/// <param name="formIcon">The icon of the form.</param>
		/// <param name="text">The progress message to display.</param>
		public ModelessProgressForm(Icon formIcon, string text):base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set after InitializeComponent so the caller's icon replaces any designer value.
			Icon = formIcon;
			//
			// Set up the text
			//
			this.labelText.Text = text;

			// 
			// Force a repaint
			//
			this.Refresh();
		}

		#endregion

		#region Private/Protected/Internal/Public Methods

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
			this.labelText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelText
			// 
			this.labelText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelText.Location = new System.Drawing.Point(16, 16);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(208, 16);
			this.labelText.TabIndex = 0;
			this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ModelessProgressForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(240, 48);
			this.ControlBox = true;
			this.Controls.Add(this.labelText);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModelessProgressForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Progress";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
