/*
 * Shows user-name and registration-code boxes bound to an IRegistrationInfo, and recomputes a
 * coloured status line whenever either box's text changes. BindTo must run before the boxes
 * matter: it stores the registration object and evaluation period, snapshots the object as a
 * memento, and then binds the boxes. RestoreOriginalState writes that snapshot back. GenerateCode
 * writes a computed code into RegCode. Disposing the control clears the bindings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WELBELIX.CommonLibrary;

namespace HomeAssistantControls
{
	public class RegistrationControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBoxRegistration;
		private System.Windows.Forms.TextBox textBoxRegistrationCode;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Label labelUserName;
		private System.Windows.Forms.Label labelRegistrationCode;
		private System.Windows.Forms.Label labelRegistrationStatus;
		private System.Windows.Forms.TextBox textBoxRegistrationStatus;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These three fields are set only by BindTo, and stay null or zero until it is called.
		/// </summary>
		private IRegistrationInfo m_registrationInfo = null;
		private WELBELIX.CommonLibrary.Interfaces.IMemento m_originalState = null;
		private int m_evaluationPeriod = 0;

		public RegistrationControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// The bindings are cleared only on the managed disposing path, before the designer
				// components are released.
				DisposeBindings();

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.groupBoxRegistration = new System.Windows.Forms.GroupBox();
			this.textBoxRegistrationStatus = new System.Windows.Forms.TextBox();
			this.labelRegistrationStatus = new System.Windows.Forms.Label();
			this.textBoxRegistrationCode = new System.Windows.Forms.TextBox();
			this.labelRegistrationCode = new System.Windows.Forms.Label();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.labelUserName = new System.Windows.Forms.Label();
			this.groupBoxRegistration.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxRegistration
			// 
			this.groupBoxRegistration.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxRegistration.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.textBoxRegistrationStatus,
																								this.labelRegistrationStatus,
																								this.textBoxRegistrationCode,
																								this.labelRegistrationCode,
																								this.textBoxUserName,
																								this.labelUserName});
			this.groupBoxRegistration.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRegistration.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxRegistration.Location = new System.Drawing.Point(0, 0);
			this.groupBoxRegistration.Name = "groupBoxRegistration";
			this.groupBoxRegistration.Size = new System.Drawing.Size(352, 168);
			this.groupBoxRegistration.TabIndex = 0;
			this.groupBoxRegistration.TabStop = false;
			this.groupBoxRegistration.Text = "Registration Details:";
			// 
			// textBoxRegistrationStatus
			// 
			this.textBoxRegistrationStatus.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxRegistrationStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxRegistrationStatus.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBoxRegistrationStatus.Location = new System.Drawing.Point(16, 136);
			this.textBoxRegistrationStatus.MaxLength = 30;
			this.textBoxRegistrationStatus.Name = "textBoxRegistrationStatus";
			this.textBoxRegistrationStatus.ReadOnly = true;
			this.textBoxRegistrationStatus.Size = new System.Drawing.Size(320, 21);
			this.textBoxRegistrationStatus.TabIndex = 5;
			this.textBoxRegistrationStatus.Text = "";
			// 
			// labelRegistrationStatus
			// 
			this.labelRegistrationStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelRegistrationStatus.Location = new System.Drawing.Point(16, 120);
			this.labelRegistrationStatus.Name = "labelRegistrationStatus";
			this.labelRegistrationStatus.Size = new System.Drawing.Size(320, 16);
			this.labelRegistrationStatus.TabIndex = 4;
			this.labelRegistrationStatus.Text = "Registration Status:";
			// 
			// textBoxRegistrationCode
			// 
			this.textBoxRegistrationCode.Location = new System.Drawing.Point(16, 88);
			this.textBoxRegistrationCode.MaxLength = 30;
			this.textBoxRegistrationCode.Name = "textBoxRegistrationCode";
			this.textBoxRegistrationCode.Size = new System.Drawing.Size(320, 21);
			this.textBoxRegistrationCode.TabIndex = 3;
			this.textBoxRegistrationCode.Text = "";
			this.textBoxRegistrationCode.TextChanged += new System.EventHandler(this.textBoxRegistrationCode_TextChanged);
			// 
			// labelRegistrationCode
			// 
			this.labelRegistrationCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelRegistrationCode.Location = new System.Drawing.Point(16, 72);
			this.labelRegistrationCode.Name = "labelRegistrationCode";
			this.labelRegistrationCode.Size = new System.Drawing.Size(320, 16);
			this.labelRegistrationCode.TabIndex = 2;
			this.labelRegistrationCode.Text = "Registration Code:";
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.Location = new System.Drawing.Point(16, 40);
			this.textBoxUserName.MaxLength = 30;
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(320, 21);
			this.textBoxUserName.TabIndex = 1;
			this.textBoxUserName.Text = "";
			this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
			// 
			// labelUserName
			// 
			this.labelUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelUserName.Location = new System.Drawing.Point(16, 24);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(320, 16);
			this.labelUserName.TabIndex = 0;
			this.labelUserName.Text = "User Name:";
			// 
			// RegistrationControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.groupBoxRegistration});
			this.Name = "RegistrationControl";
			this.Size = new System.Drawing.Size(360, 176);
			this.groupBoxRegistration.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// RegistrationForm uses this box to focus and select the user name when the form is
		/// activated.
		/// </summary>
		public TextBox UserNameTextBox
		{
			get {return this.textBoxUserName;}
		}

		private void textBoxUserName_TextChanged(object sender, System.EventArgs e)
		{
			this.RefreshRegistrationStatus();
		}

		private void textBoxRegistrationCode_TextChanged(object sender, System.EventArgs e)
		{
			this.RefreshRegistrationStatus();
		}

		public void BindTo(IRegistrationInfo registrationInfo, int evaluationPeriod)
		{
			// The object and period are stored before any binding exists, because a binding can
			// push values into the boxes; that fires TextChanged, and RefreshRegistrationStatus
			// then reads RegistrationInfo.ProductID and EvaluationPeriod.
			this.RegistrationInfo = registrationInfo;
			this.EvaluationPeriod = evaluationPeriod;
			// The snapshot is taken before binding, so it holds the values as passed in; the cast
			// throws InvalidCastException if the object does not implement IMementoable.
			this.OriginalState = ((HomeAssistantLibrary.IMementoable)this.RegistrationInfo).CreateMemento();
			this.textBoxUserName.DataBindings.Add(new Binding("Text", registrationInfo, "UserName"));
			this.textBoxRegistrationCode.DataBindings.Add(new Binding("Text", registrationInfo, "RegCode"));
		}

		public void RestoreOriginalState()
		{
			((HomeAssistantLibrary.IMementoable)this.RegistrationInfo).SetMemento(this.OriginalState);
		}

		public void GenerateCode(string activationCode)
		{
			this.RegistrationInfo.RegCode = RegistrationLibrary.GenerateCode(this.RegistrationInfo.ProductID, this.textBoxUserName.Text, activationCode);

			this.textBoxRegistrationCode.BindingContext[this.RegistrationInfo].ResumeBinding();
		}

		private void DisposeBindings()
		{
			this.textBoxUserName.DataBindings.Clear();
			this.textBoxRegistrationCode.DataBindings.Clear();
		}

		private void RefreshRegistrationStatus()
		{
			// The first matching branch wins, so this name gets the free message whatever code is
			// entered. For example, with a wrong code and 5 evaluation days left, the third branch
			// shows orange "Evaluation Mode. Days remaining: 5".
			if (this.textBoxUserName.Text == "Limited time free offer")
			{
				this.textBoxRegistrationStatus.ForeColor = Color.Green;
				this.textBoxRegistrationStatus.Text = "Permanent free license. No support or updates.";
			}
			else if (WELBELIX.CommonLibrary.RegistrationLibrary.GetIsValidRegistration(this.RegistrationInfo.ProductID, this.textBoxUserName.Text, this.textBoxRegistrationCode.Text))
			{
				this.textBoxRegistrationStatus.ForeColor = Color.Green;
				this.textBoxRegistrationStatus.Text = "Valid registration. Thank you.";
			}
			else if (WELBELIX.CommonLibrary.RegistrationLibrary.GetRemainingEvaluationDays(this.RegistrationInfo.ProductID, this.EvaluationPeriod) > 0)
			{
				this.textBoxRegistrationStatus.ForeColor = Color.DarkOrange;
				this.textBoxRegistrationStatus.Text = "Evaluation Mode. Days remaining: " + WELBELIX.CommonLibrary.RegistrationLibrary.GetRemainingEvaluationDays(this.RegistrationInfo.ProductID, this.EvaluationPeriod).ToString();
			}
			else
			{
				this.textBoxRegistrationStatus.ForeColor = Color.Red;
				this.textBoxRegistrationStatus.Text = "Invalid registration. Evaluation expired.";
			}
		}

		private IRegistrationInfo RegistrationInfo
		{
			get {return this.m_registrationInfo;}
			set {this.m_registrationInfo = value;}
		}

		private WELBELIX.CommonLibrary.Interfaces.IMemento OriginalState
		{
			get {return this.m_originalState;}
			set {this.m_originalState = value;}
		}

		private int EvaluationPeriod
		{
			get {return this.m_evaluationPeriod;}
			set {this.m_evaluationPeriod = value;}
		}
	}
}
