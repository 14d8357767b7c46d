/*
 * Shows a fixed-size dialog that explains how to pay for and register the application. A top panel
 * lists the details the buyer must send, including this machine's activation code, and a lower
 * panel offers an on-line PayPal option and a mail-in option. The constructor builds the controls,
 * stores the supplied application description, chooses an icon from an OS check and then fills the
 * label texts. The button handlers either copy the activation code to the clipboard or pass a web
 * address to Process.Start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HomeAssistantControls
{
	public class HowToRegisterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCopyActivationCode;
		private System.Windows.Forms.Label labelPayByPayPal;
		private System.Windows.Forms.GroupBox groupBoxMail;
		private System.Windows.Forms.GroupBox groupBoxPayPal;
		private System.Windows.Forms.Label labelMailAction;
		private System.Windows.Forms.Label labelAddress;
		private System.Windows.Forms.GroupBox groupBoxInformation;
		private System.Windows.Forms.Label labelPaymentMethods;
		private System.Windows.Forms.Label labelRequiredInformation;
		private System.Windows.Forms.Label labelRequiredInformationNotes;
		private System.Windows.Forms.Button buttonPayPalTransaction;
		private System.Windows.Forms.Button buttonAboutPayPal;
		private System.Windows.Forms.Label labelSelfAddressedEnvelope;
		private System.Windows.Forms.Panel panelInformation;
		private System.Windows.Forms.Panel panelPaymentOptions;
		private System.Windows.Forms.PictureBox pictureBoxPayPal;
		private System.Windows.Forms.PictureBox pictureBoxWELBELIXLogo;
		private System.Windows.Forms.Label labelOr;
		private System.Windows.Forms.Button buttonWinRemindersWebSite;
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Supplies the application name, product web site and purchase price used in the labels
		/// and links; it stays null until the constructor assigns it.
		/// </summary>
		WELBELIX.CommonLibrary.Interfaces.IApplicationDescription m_applicationDescription = null;

		public HowToRegisterForm(WELBELIX.CommonLibrary.Interfaces.IApplicationDescription applicationDescription)
		{
			InitializeComponent();

			// Set variables
			m_applicationDescription = applicationDescription;

			// Configure form
			if (WELBELIX.CommonLibrary.EnvironmentLibrary.GetIsWindowsXPOrSibling())
			{
				Icon = WELBELIX.CommonLibrary.Icons.IconFactory.Instance.SecurityIcon_16;
			}
			else
			{
				Icon = WELBELIX.CommonLibrary.Icons.IconFactory.Instance.SecurityIcon_16_256;
			}

			// Must run last, because it writes into labels that InitializeComponent creates and
			// reads the description stored above; a null description makes this call throw.
			InitializeText();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
        /// <summary>
        /// The information panel docks at the top and is 160 px high. The payment panel fills the
        /// remaining 376 px of the 536 px client area. The PayPal button is the AcceptButton, so
        /// Enter starts that transaction. The label texts left empty here are filled later by
        /// InitializeText.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HowToRegisterForm));
            this.groupBoxMail = new System.Windows.Forms.GroupBox();
            this.pictureBoxWELBELIXLogo = new System.Windows.Forms.PictureBox();
            this.labelSelfAddressedEnvelope = new System.Windows.Forms.Label();
            this.labelAddress = new System.Windows.Forms.Label();
            this.labelMailAction = new System.Windows.Forms.Label();
            this.buttonCopyActivationCode = new System.Windows.Forms.Button();
            this.groupBoxPayPal = new System.Windows.Forms.GroupBox();
            this.buttonWinRemindersWebSite = new System.Windows.Forms.Button();
            this.labelPayByPayPal = new System.Windows.Forms.Label();
            this.pictureBoxPayPal = new System.Windows.Forms.PictureBox();
            this.buttonAboutPayPal = new System.Windows.Forms.Button();
            this.buttonPayPalTransaction = new System.Windows.Forms.Button();
            this.groupBoxInformation = new System.Windows.Forms.GroupBox();
            this.labelRequiredInformationNotes = new System.Windows.Forms.Label();
            this.labelRequiredInformation = new System.Windows.Forms.Label();
            this.labelPaymentMethods = new System.Windows.Forms.Label();
            this.panelInformation = new System.Windows.Forms.Panel();
            this.panelPaymentOptions = new System.Windows.Forms.Panel();
            this.labelOr = new System.Windows.Forms.Label();
            this.groupBoxMail.SuspendLayout();
            this.groupBoxPayPal.SuspendLayout();
            this.groupBoxInformation.SuspendLayout();
            this.panelInformation.SuspendLayout();
            this.panelPaymentOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMail
            // 
            this.groupBoxMail.Controls.Add(this.pictureBoxWELBELIXLogo);
            this.groupBoxMail.Controls.Add(this.labelSelfAddressedEnvelope);
            this.groupBoxMail.Controls.Add(this.labelAddress);
            this.groupBoxMail.Controls.Add(this.labelMailAction);
            this.groupBoxMail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxMail.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxMail.Location = new System.Drawing.Point(8, 184);
            this.groupBoxMail.Name = "groupBoxMail";
            this.groupBoxMail.Size = new System.Drawing.Size(664, 184);
            this.groupBoxMail.TabIndex = 2;
            this.groupBoxMail.TabStop = false;
            this.groupBoxMail.Text = "Mail cash, International or Australian money order:";
            // 
            // pictureBoxWELBELIXLogo
            // 
            this.pictureBoxWELBELIXLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWELBELIXLogo.Image")));
            this.pictureBoxWELBELIXLogo.Location = new System.Drawing.Point(272, 64);
            this.pictureBoxWELBELIXLogo.Name = "pictureBoxWELBELIXLogo";
            this.pictureBoxWELBELIXLogo.Size = new System.Drawing.Size(376, 66);
            this.pictureBoxWELBELIXLogo.TabIndex = 6;
            this.pictureBoxWELBELIXLogo.TabStop = false;
            // 
            // labelSelfAddressedEnvelope
            // 
            this.labelSelfAddressedEnvelope.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelSelfAddressedEnvelope.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelfAddressedEnvelope.Location = new System.Drawing.Point(16, 136);
            this.labelSelfAddressedEnvelope.Name = "labelSelfAddressedEnvelope";
            this.labelSelfAddressedEnvelope.Size = new System.Drawing.Size(632, 40);
            this.labelSelfAddressedEnvelope.TabIndex = 2;
            // 
            // labelAddress
            // 
            this.labelAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelAddress.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAddress.Location = new System.Drawing.Point(16, 64);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(320, 72);
            this.labelAddress.TabIndex = 1;
            // 
            // labelMailAction
            // 
            this.labelMailAction.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelMailAction.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMailAction.Location = new System.Drawing.Point(16, 24);
            this.labelMailAction.Name = "labelMailAction";
            this.labelMailAction.Size = new System.Drawing.Size(632, 32);
            this.labelMailAction.TabIndex = 0;
            // 
            // buttonCopyActivationCode
            // 
            this.buttonCopyActivationCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCopyActivationCode.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCopyActivationCode.Location = new System.Drawing.Point(488, 56);
            this.buttonCopyActivationCode.Name = "buttonCopyActivationCode";
            this.buttonCopyActivationCode.Size = new System.Drawing.Size(160, 24);
            this.buttonCopyActivationCode.TabIndex = 2;
            this.buttonCopyActivationCode.Text = "&Copy Activation Code";
            this.buttonCopyActivationCode.Click += new System.EventHandler(this.buttonCopyActivationCode_Click);
            // 
            // groupBoxPayPal
            // 
            this.groupBoxPayPal.Controls.Add(this.buttonWinRemindersWebSite);
            this.groupBoxPayPal.Controls.Add(this.labelPayByPayPal);
            this.groupBoxPayPal.Controls.Add(this.pictureBoxPayPal);
            this.groupBoxPayPal.Controls.Add(this.buttonAboutPayPal);
            this.groupBoxPayPal.Controls.Add(this.buttonPayPalTransaction);
            this.groupBoxPayPal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPayPal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPayPal.Location = new System.Drawing.Point(8, 32);
            this.groupBoxPayPal.Name = "groupBoxPayPal";
            this.groupBoxPayPal.Size = new System.Drawing.Size(664, 120);
            this.groupBoxPayPal.TabIndex = 0;
            this.groupBoxPayPal.TabStop = false;
            this.groupBoxPayPal.Text = "Secure On-line Transaction:";
            // 
            // buttonWinRemindersWebSite
            // 
            this.buttonWinRemindersWebSite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonWinRemindersWebSite.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonWinRemindersWebSite.Location = new System.Drawing.Point(488, 84);
            this.buttonWinRemindersWebSite.Name = "buttonWinRemindersWebSite";
            this.buttonWinRemindersWebSite.Size = new System.Drawing.Size(160, 24);
            this.buttonWinRemindersWebSite.TabIndex = 6;
            this.buttonWinRemindersWebSite.Text = "&www.product-site.example";
            this.buttonWinRemindersWebSite.Click += new System.EventHandler(this.buttonWinRemindersWebSite_Click);
            // 
            // labelPayByPayPal
            // 
            this.labelPayByPayPal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelPayByPayPal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPayByPayPal.Location = new System.Drawing.Point(264, 24);
            this.labelPayByPayPal.Name = "labelPayByPayPal";
            this.labelPayByPayPal.Size = new System.Drawing.Size(216, 88);
            this.labelPayByPayPal.TabIndex = 0;
            // 
            // pictureBoxPayPal
            // 
            this.pictureBoxPayPal.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPayPal.Image")));
            this.pictureBoxPayPal.Location = new System.Drawing.Point(8, 24);
            this.pictureBoxPayPal.Name = "pictureBoxPayPal";
            this.pictureBoxPayPal.Size = new System.Drawing.Size(256, 72);
            this.pictureBoxPayPal.TabIndex = 5;
            this.pictureBoxPayPal.TabStop = false;
            // 
            // buttonAboutPayPal
            // 
            this.buttonAboutPayPal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAboutPayPal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAboutPayPal.Location = new System.Drawing.Point(488, 52);
            this.buttonAboutPayPal.Name = "buttonAboutPayPal";
            this.buttonAboutPayPal.Size = new System.Drawing.Size(160, 24);
            this.buttonAboutPayPal.TabIndex = 2;
            this.buttonAboutPayPal.Text = "&About PayPal";
            this.buttonAboutPayPal.Click += new System.EventHandler(this.buttonAboutPayPal_Click);
            // 
            // buttonPayPalTransaction
            // 
            this.buttonPayPalTransaction.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonPayPalTransaction.Location = new System.Drawing.Point(488, 20);
            this.buttonPayPalTransaction.Name = "buttonPayPalTransaction";
            this.buttonPayPalTransaction.Size = new System.Drawing.Size(160, 24);
            this.buttonPayPalTransaction.TabIndex = 1;
            this.buttonPayPalTransaction.Text = "&PayPal Transaction";
            this.buttonPayPalTransaction.Click += new System.EventHandler(this.buttonPayPalTransaction_Click);
            // 
            // groupBoxInformation
            // 
            this.groupBoxInformation.Controls.Add(this.buttonCopyActivationCode);
            this.groupBoxInformation.Controls.Add(this.labelRequiredInformationNotes);
            this.groupBoxInformation.Controls.Add(this.labelRequiredInformation);
            this.groupBoxInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxInformation.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxInformation.Location = new System.Drawing.Point(8, 8);
            this.groupBoxInformation.Name = "groupBoxInformation";
            this.groupBoxInformation.Size = new System.Drawing.Size(664, 144);
            this.groupBoxInformation.TabIndex = 0;
            this.groupBoxInformation.TabStop = false;
            this.groupBoxInformation.Text = "Required Information:";
            // 
            // labelRequiredInformationNotes
            // 
            this.labelRequiredInformationNotes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelRequiredInformationNotes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRequiredInformationNotes.Location = new System.Drawing.Point(24, 96);
            this.labelRequiredInformationNotes.Name = "labelRequiredInformationNotes";
            this.labelRequiredInformationNotes.Size = new System.Drawing.Size(632, 40);
            this.labelRequiredInformationNotes.TabIndex = 1;
            // 
            // labelRequiredInformation
            // 
            this.labelRequiredInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelRequiredInformation.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRequiredInformation.Location = new System.Drawing.Point(16, 24);
            this.labelRequiredInformation.Name = "labelRequiredInformation";
            this.labelRequiredInformation.Size = new System.Drawing.Size(536, 72);
            this.labelRequiredInformation.TabIndex = 0;
            // 
            // labelPaymentMethods
            // 
            this.labelPaymentMethods.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.labelPaymentMethods.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelPaymentMethods.Font = new System.Drawing.Font("Tahoma", 9.75F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPaymentMethods.Location = new System.Drawing.Point(16, 8);
            this.labelPaymentMethods.Name = "labelPaymentMethods";
            this.labelPaymentMethods.Size = new System.Drawing.Size(280, 16);
            this.labelPaymentMethods.TabIndex = 0;
            this.labelPaymentMethods.Text = "Payment Options:";
            // 
            // panelInformation
            // 
            this.panelInformation.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panelInformation.Controls.Add(this.groupBoxInformation);
            this.panelInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInformation.Location = new System.Drawing.Point(0, 0);
            this.panelInformation.Name = "panelInformation";
            this.panelInformation.Size = new System.Drawing.Size(682, 160);
            this.panelInformation.TabIndex = 0;
            // 
            // panelPaymentOptions
            // 
            this.panelPaymentOptions.Controls.Add(this.labelOr);
            this.panelPaymentOptions.Controls.Add(this.labelPaymentMethods);
            this.panelPaymentOptions.Controls.Add(this.groupBoxPayPal);
            this.panelPaymentOptions.Controls.Add(this.groupBoxMail);
            this.panelPaymentOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPaymentOptions.Location = new System.Drawing.Point(0, 160);
            this.panelPaymentOptions.Name = "panelPaymentOptions";
            this.panelPaymentOptions.Size = new System.Drawing.Size(682, 376);
            this.panelPaymentOptions.TabIndex = 1;
            // 
            // labelOr
            // 
            this.labelOr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.labelOr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelOr.Font = new System.Drawing.Font("Tahoma", 9.75F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOr.Location = new System.Drawing.Point(16, 160);
            this.labelOr.Name = "labelOr";
            this.labelOr.Size = new System.Drawing.Size(280, 16);
            this.labelOr.TabIndex = 3;
            this.labelOr.Text = "OR";
            // 
            // HowToRegisterForm
            // 
            this.AcceptButton = this.buttonPayPalTransaction;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(682, 536);
            this.Controls.Add(this.panelPaymentOptions);
            this.Controls.Add(this.panelInformation);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HowToRegisterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RegisterForm";
            this.Activated += new System.EventHandler(this.HowToRegisterForm_Activated);
            this.groupBoxMail.ResumeLayout(false);
            this.groupBoxPayPal.ResumeLayout(false);
            this.groupBoxInformation.ResumeLayout(false);
            this.panelInformation.ResumeLayout(false);
            this.panelPaymentOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
		#region Event handlers
		/// <summary>
		/// Returns focus to the PayPal button each time the form becomes active, not only on first
		/// display.
		/// </summary>
		private void HowToRegisterForm_Activated(object sender, System.EventArgs e)
		{
			buttonPayPalTransaction.Focus();
		}
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void buttonCopyActivationCode_Click(object sender, System.EventArgs e)
		{
			// Uses the one-argument overload, so the copied code is not kept on the clipboard
			// after the application exits.
			System.Windows.Forms.Clipboard.SetDataObject(WELBELIX.CommonLibrary.RegistrationLibrary.GetActivationCode());
		}
		private void buttonPayPalTransaction_Click(object sender, System.EventArgs e)
		{
			// No slash is inserted, so ProductWebSite must already end with one; for a site value
			// "S/" and activation code 1234 this opens "S/register.html?os1=1234".
			System.Diagnostics.Process.Start(ApplicationDescription.ProductWebSite + "register.html" + "?os1=" + WELBELIX.CommonLibrary.RegistrationLibrary.GetActivationCode());
		}
		private void buttonAboutPayPal_Click(object sender, System.EventArgs e)
		{
			// Opens a fixed PayPal information page with the system's default handler.
			System.Diagnostics.Process.Start("http://www.paypal.com/cgi-bin/webscr?cmd=p/gen/about-outside");
		}
		private void buttonWinRemindersWebSite_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start(ApplicationDescription.ProductWebSite);
		}
		#region InitializeText
		/// <summary>
		/// The activation code is fetched again here, so the label shows the value current when the
		/// form is built. Lines are joined with "\n" so each item wraps inside its fixed-size
		/// label.
		/// </summary>
		private void InitializeText()
		{
			Text = ApplicationDescription.ApplicationName + " - Registration";

			labelRequiredInformation.Text = "For all payment types, please provide the following information with your transaction:\n" +
											"o Desired user name (between 5 and 30 characters), e.g., Alex Example.\n" +
											"o The following activation code (4 digits) : " + WELBELIX.CommonLibrary.RegistrationLibrary.GetActivationCode() + ".\n" +
											"o E-mail address for notification of updates (if desired).";
			labelRequiredInformationNotes.Text = "E-mail addresses are treated confidentially.\n" +
												 "Ensure the activation code is from the computer you wish to run " + ApplicationDescription.ApplicationName + " on.";

			// The purchase price is inserted as given by the description, with no formatting
			// applied.
			labelMailAction.Text = "Mail " + ApplicationDescription.PurchasePrice + " or following foreign currency amount (e.g., $20.00 AUD, $20.00 CAD, £8.00 GBP, $11.00 EUR or $22.00 NZD) to:";
			labelAddress.Text = "Sample Software\n" +
								"1 Sample Street\n" +
								"Sampletown  SA  0000\n" +
								"Australia";
			labelSelfAddressedEnvelope.Text = "Be sure to include your e-mail address or stamped self addressed envelope so your registration code can be sent back to you.";

			labelPayByPayPal.Text = "If you have a credit card or bank account you can pay with a secure on-line PayPal transaction. Your registration code will be e-mailed back to you.";
		}
		#endregion
		#endregion
		#region Properties
		/// <summary>
		/// Private accessor over m_applicationDescription, read by InitializeText and by the
		/// web-site handlers.
		/// </summary>
		private WELBELIX.CommonLibrary.Interfaces.IApplicationDescription ApplicationDescription
		{
			get { return m_applicationDescription;}
			set { m_applicationDescription = value;}
		}
		#endregion
	}
}
