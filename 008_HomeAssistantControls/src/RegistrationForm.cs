using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using HomeAssistantLibrary;
using HomeAssistantControls;
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantControls
{
	public class RegistrationForm : BaseForm
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private HomeAssistantControls.RegistrationControl registrationControl;
		private System.Windows.Forms.Label labelRegistrationStatus;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.GroupBox groupBoxAboutRegistration;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Label labelAboutRegistration;
		private System.Windows.Forms.Button buttonRegister;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private WELBELIX.CommonLibrary.IRegistrationInfo m_registrationInfo = null;
		private IApplicationDescription m_applicationDescription = null;
		private int m_doubleClickCount = 0;

		public RegistrationForm(WELBELIX.CommonLibrary.IRegistrationInfo registrationInfo, IApplicationDescription applicationDescription, string helpFileName, string topicHtmlFileName)
			: base(applicationDescription.ApplicationName, helpFileName, topicHtmlFileName)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Bind the controls to the data source
			this.registrationControl.BindTo(registrationInfo, applicationDescription.EvaluationPeriod);

			// Store the data source
			this.m_registrationInfo = registrationInfo;
			this.m_applicationDescription = applicationDescription;

			// Icon
			if (WELBELIX.CommonLibrary.EnvironmentLibrary.GetIsWindowsXPOrSibling())
			{
				this.Icon = WELBELIX.CommonLibrary.Icons.IconFactory.Instance.SecurityIcon_16;
			}
			else
			{
				this.Icon = WELBELIX.CommonLibrary.Icons.IconFactory.Instance.SecurityIcon_16_256;
			}

			// Initialize text
			this.InitializeText();

			// Initialize help
			this.InitializeHelp(this.buttonHelp);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelRegistrationStatus = new System.Windows.Forms.Label();
			this.buttonExit = new System.Windows.Forms.Button();
			this.registrationControl = new HomeAssistantControls.RegistrationControl();
			this.groupBoxAboutRegistration = new System.Windows.Forms.GroupBox();
			this.labelAboutRegistration = new System.Windows.Forms.Label();
			this.buttonRegister = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.groupBoxAboutRegistration.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.CausesValidation = false;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonCancel.Location = new System.Drawing.Point(232, 400);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonOK.Location = new System.Drawing.Point(160, 400);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelRegistrationStatus
			// 
			this.labelRegistrationStatus.Location = new System.Drawing.Point(0, 392);
			this.labelRegistrationStatus.Name = "labelRegistrationStatus";
			this.labelRegistrationStatus.Size = new System.Drawing.Size(16, 32);
			this.labelRegistrationStatus.TabIndex = 2;
			this.labelRegistrationStatus.DoubleClick += new System.EventHandler(this.labelRegistrationStatus_DoubleClick);
			// 
			// buttonExit
			// 
			this.buttonExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonExit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonExit.Location = new System.Drawing.Point(96, 400);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(56, 24);
			this.buttonExit.TabIndex = 3;
			this.buttonExit.Text = "Exit";
			this.buttonExit.Visible = false;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// registrationControl
			// 
			this.registrationControl.Location = new System.Drawing.Point(8, 224);
			this.registrationControl.Name = "registrationControl";
			this.registrationControl.Size = new System.Drawing.Size(368, 176);
			this.registrationControl.TabIndex = 1;
			// 
			// groupBoxAboutRegistration
			// 
			this.groupBoxAboutRegistration.Controls.AddRange(new System.Windows.Forms.Control[] {
																									this.buttonRegister,
																									this.labelAboutRegistration});
			this.groupBoxAboutRegistration.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxAboutRegistration.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxAboutRegistration.Location = new System.Drawing.Point(8, 8);
			this.groupBoxAboutRegistration.Name = "groupBoxAboutRegistration";
			this.groupBoxAboutRegistration.Size = new System.Drawing.Size(360, 208);
			this.groupBoxAboutRegistration.TabIndex = 0;
			this.groupBoxAboutRegistration.TabStop = false;
			this.groupBoxAboutRegistration.Text = "About Registration:";
			// 
			// labelAboutRegistration
			// 
			this.labelAboutRegistration.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelAboutRegistration.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAboutRegistration.Location = new System.Drawing.Point(16, 24);
			this.labelAboutRegistration.Name = "labelAboutRegistration";
			this.labelAboutRegistration.Size = new System.Drawing.Size(336, 176);
			this.labelAboutRegistration.TabIndex = 1;
			// 
			// buttonRegister
			// 
			this.buttonRegister.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonRegister.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonRegister.Location = new System.Drawing.Point(234, 168);
			this.buttonRegister.Name = "buttonRegister";
			this.buttonRegister.Size = new System.Drawing.Size(110, 24);
			this.buttonRegister.TabIndex = 0;
			this.buttonRegister.Text = "&How to Register...";
			this.buttonRegister.Click += new System.EventHandler(this.buttonHowToRegister_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.CausesValidation = false;
			this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonHelp.Location = new System.Drawing.Point(304, 400);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(64, 24);
			this.buttonHelp.TabIndex = 6;
			this.buttonHelp.Text = "&Help";
			// 
			// RegistrationForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(378, 432);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonHelp,
																		  this.groupBoxAboutRegistration,
																		  this.registrationControl,
																		  this.buttonExit,
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.labelRegistrationStatus});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegistrationForm";
			this.ShowInTaskbar = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Registration";
			this.Activated += new System.EventHandler(this.RegistrationForm_Activated);
			this.groupBoxAboutRegistration.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void RegistrationForm_Activated(object sender, System.EventArgs e)
		{
			this.registrationControl.UserNameTextBox.Focus();
			this.registrationControl.UserNameTextBox.SelectAll();
		}

		private void buttonHowToRegister_Click(object sender, System.EventArgs e)
		{
			HowToRegisterForm howToRegisterForm = new HowToRegisterForm(this.ApplicationDescription);

			howToRegisterForm.ShowDialog(this);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Close the form
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Restore the original state
			this.registrationControl.RestoreOriginalState();

			// Close the form
			this.Close();
		}

		private void buttonExit_Click(object sender, System.EventArgs e)
		{
#if ACTIVATION_CODE_FORM // The hidden registration-code generator stays out of the build (README).
			ActivationCodeForm activationCodeForm = new ActivationCodeForm();

			if (activationCodeForm.ShowDialog(this) == DialogResult.Cancel)
			{
				return;
			}

			try
			{
				this.registrationControl.GenerateCode(activationCodeForm.Tag.ToString());
			}
			catch(Exception exception)
			{
				MessageBox.Show(exception.Message, this.ApplicationDescription.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
#endif
		}

		private void labelRegistrationStatus_DoubleClick(object sender, System.EventArgs e)
		{
			this.m_doubleClickCount++;
			if (this.m_doubleClickCount == 10)
			{
				this.buttonExit.Visible = true;
			}
		}

		private void InitializeText()
		{
			this.labelAboutRegistration.Text = "This version of " + this.ApplicationDescription.ApplicationName + " is free for all users, however, all users can benefit from registration. Only registered " + this.ApplicationDescription.ApplicationName + " users get the following benefits:" + Environment.NewLine + Environment.NewLine + "o Free unlimited technical support, " + Environment.NewLine + "o All future versions and updates, (future versions will not be free)" + Environment.NewLine + "o The satisfaction of supporting further " + this.ApplicationDescription.ApplicationName + " development." + Environment.NewLine + Environment.NewLine + "It costs us real money to make this product available! Please help us to put food on the table! :-)" + Environment.NewLine + Environment.NewLine + "Registration costs just " + this.ApplicationDescription.PurchasePrice + "!";
		}

		private WELBELIX.CommonLibrary.IRegistrationInfo RegistrationInfo
		{
			get {return this.m_registrationInfo;}
		}

		private IApplicationDescription ApplicationDescription
		{
			get {return this.m_applicationDescription;}
			set {this.m_applicationDescription = value;}
		}
	}
}
