using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace WELBELIX.CommonLibrary
{
	#region ModelessProgressForm

	/// <summary>
	/// This non-modal progress form shows an icon and a label with a custom text.
	/// </summary>
	public class ModelessProgressForm : Form
	{
		#region Fields
		private System.Windows.Forms.Label labelText;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion


		
		#region Constructors
		/// <summary>
		/// Sets the icon and the label text of the form.
		/// </summary>
		public ModelessProgressForm(System.Drawing.Icon formIcon, string text) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Icon = formIcon;
			this.labelText.Text = text;
			// Paints the label now, because the caller may block the message loop right after
			// Show.
			this.Refresh();
		}
		#endregion

		#region Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only when called from Dispose rather than
			// a finalizer.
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
		/// Required method for Designer support that calls all the child component's Configure methods for their Design-time support.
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

		#endregion
	}

	#endregion
}
