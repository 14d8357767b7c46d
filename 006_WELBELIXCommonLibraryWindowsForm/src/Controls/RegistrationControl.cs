/*
 * A user control for viewing and editing a registration e-mail address and code, with a status
 * line that is recomputed on every edit. BindTo must run first: it stores the registration info
 * and application description that almost every other member reads, then loads the current values
 * into the boxes. Each edit marks unsaved changes and re-evaluates the status through the
 * registration libraries. ApplyChanges rejects values with leading or trailing spaces. It then
 * writes the values directly for an administrator, or on Vista and later launches an external
 * updater for elevation. The link labels show tooltips explaining each field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using WELBELIX.CommonLibrary.Windows.Forms.Libraries;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Interfaces;

namespace WELBELIX.CommonLibrary.Windows.Forms.Controls
{
	// Extends ToolTipUserControl to allow it to display ToolTips
	public class RegistrationControl : ToolTipUserControl
	{
		// Private Fields -------------------------------------
		private System.Windows.Forms.GroupBox groupBoxRegistration;
		private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxRegistrationCode;
		private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxUserName;
		private System.Windows.Forms.Label labelUserName;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label labelRegistrationCode;
		private System.Windows.Forms.Label labelRegistrationStatus;
		/// <summary>
		/// Set only through BindTo; read by the status refresh, the tooltips and ApplyChanges, so
		/// none of these work before binding.
		/// </summary>
		private WELBELIX.CommonLibrary.Interfaces.IRegistrationInfo m_registrationInfo;
		private WELBELIX.CommonLibrary.Interfaces.IApplicationDescription m_applicationDescription;
		private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxRegistrationStatus;
		private System.Windows.Forms.LinkLabel linkLabelUserName;
		private System.Windows.Forms.LinkLabel linkLabelRegistrationStatus;
		private System.Windows.Forms.LinkLabel linkLabelRegistrationCode;
		/// <summary>
		/// Set true by either text box's TextChanged handler and reset by BindTo; ApplyChanges does
		/// nothing while it is false.
		/// </summary>
		private bool m_changesMade;


		public RegistrationControl() 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		// Cleanup
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Bindings are released through ControlLibrary only on explicit disposal, before
				// the designer components are disposed.
				ControlLibrary.DisposeAllBindingsRecursively(this);

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Designer layout: the group box fills the control, and each row has a bold label, a text
		/// box and a right-anchored [More Info] link; the status box is read-only.
		/// </summary>
		private void InitializeComponent()
		{
			groupBoxRegistration = new System.Windows.Forms.GroupBox();
			linkLabelRegistrationStatus = new System.Windows.Forms.LinkLabel();
			linkLabelRegistrationCode = new System.Windows.Forms.LinkLabel();
			linkLabelUserName = new System.Windows.Forms.LinkLabel();
			textBoxRegistrationStatus = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
			labelRegistrationStatus = new System.Windows.Forms.Label();
			textBoxRegistrationCode = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
			labelRegistrationCode = new System.Windows.Forms.Label();
			textBoxUserName = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
			labelUserName = new System.Windows.Forms.Label();
			groupBoxRegistration.SuspendLayout();
			SuspendLayout();
			// 
			// groupBoxRegistration
			// 
			groupBoxRegistration.Controls.Add(linkLabelRegistrationStatus);
			groupBoxRegistration.Controls.Add(linkLabelRegistrationCode);
			groupBoxRegistration.Controls.Add(linkLabelUserName);
			groupBoxRegistration.Controls.Add(textBoxRegistrationStatus);
			groupBoxRegistration.Controls.Add(labelRegistrationStatus);
			groupBoxRegistration.Controls.Add(textBoxRegistrationCode);
			groupBoxRegistration.Controls.Add(labelRegistrationCode);
			groupBoxRegistration.Controls.Add(textBoxUserName);
			groupBoxRegistration.Controls.Add(labelUserName);
			groupBoxRegistration.Dock = System.Windows.Forms.DockStyle.Fill;
			groupBoxRegistration.FlatStyle = System.Windows.Forms.FlatStyle.System;
			groupBoxRegistration.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			groupBoxRegistration.Location = new System.Drawing.Point(0, 0);
			groupBoxRegistration.Name = "groupBoxRegistration";
			groupBoxRegistration.Size = new System.Drawing.Size(454, 181);
			groupBoxRegistration.TabIndex = 0;
			groupBoxRegistration.TabStop = false;
			groupBoxRegistration.Text = "Registration Details:";
			// 
			// linkLabelRegistrationStatus
			// 
			linkLabelRegistrationStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			linkLabelRegistrationStatus.Location = new System.Drawing.Point(381, 143);
			linkLabelRegistrationStatus.Name = "linkLabelRegistrationStatus";
			linkLabelRegistrationStatus.Size = new System.Drawing.Size(67, 13);
			linkLabelRegistrationStatus.TabIndex = 8;
			linkLabelRegistrationStatus.TabStop = true;
			linkLabelRegistrationStatus.Text = "[More Info]";
			linkLabelRegistrationStatus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRegistrationStatus_LinkClicked);
			// 
			// linkLabelRegistrationCode
			// 
			linkLabelRegistrationCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			linkLabelRegistrationCode.Location = new System.Drawing.Point(381, 94);
			linkLabelRegistrationCode.Name = "linkLabelRegistrationCode";
			linkLabelRegistrationCode.Size = new System.Drawing.Size(67, 13);
			linkLabelRegistrationCode.TabIndex = 5;
			linkLabelRegistrationCode.TabStop = true;
			linkLabelRegistrationCode.Text = "[More Info]";
			linkLabelRegistrationCode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRegistrationCode_LinkClicked);
			// 
			// linkLabelUserName
			// 
			linkLabelUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			linkLabelUserName.Location = new System.Drawing.Point(381, 45);
			linkLabelUserName.Name = "linkLabelUserName";
			linkLabelUserName.Size = new System.Drawing.Size(67, 13);
			linkLabelUserName.TabIndex = 2;
			linkLabelUserName.TabStop = true;
			linkLabelUserName.Text = "[More Info]";
			linkLabelUserName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUserName_LinkClicked);
			// 
			// textBoxRegistrationStatus
			// 
			textBoxRegistrationStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			textBoxRegistrationStatus.BackColor = System.Drawing.SystemColors.Window;
			textBoxRegistrationStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			textBoxRegistrationStatus.ForeColor = System.Drawing.SystemColors.WindowText;
			textBoxRegistrationStatus.Location = new System.Drawing.Point(15, 140);
			textBoxRegistrationStatus.MaxLength = 30;
			textBoxRegistrationStatus.Name = "textBoxRegistrationStatus";
			textBoxRegistrationStatus.ReadOnly = true;
			textBoxRegistrationStatus.RequireCtrlEnterForMultiLineEntry = false;
			textBoxRegistrationStatus.Size = new System.Drawing.Size(360, 21);
			textBoxRegistrationStatus.TabIndex = 7;
			// 
			// labelRegistrationStatus
			// 
			labelRegistrationStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			labelRegistrationStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			labelRegistrationStatus.Location = new System.Drawing.Point(15, 124);
			labelRegistrationStatus.Name = "labelRegistrationStatus";
			labelRegistrationStatus.Size = new System.Drawing.Size(420, 16);
			labelRegistrationStatus.TabIndex = 6;
			labelRegistrationStatus.Text = "Registration status:";
			// 
			// textBoxRegistrationCode
			// 
			textBoxRegistrationCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			textBoxRegistrationCode.Location = new System.Drawing.Point(15, 91);
			textBoxRegistrationCode.MaxLength = 300;
			textBoxRegistrationCode.Name = "textBoxRegistrationCode";
			textBoxRegistrationCode.RequireCtrlEnterForMultiLineEntry = false;
			textBoxRegistrationCode.Size = new System.Drawing.Size(360, 21);
			textBoxRegistrationCode.TabIndex = 4;
			textBoxRegistrationCode.TextChanged += new System.EventHandler(this.textBoxRegistrationCode_TextChanged);
			// 
			// labelRegistrationCode
			// 
			labelRegistrationCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			labelRegistrationCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			labelRegistrationCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			labelRegistrationCode.Location = new System.Drawing.Point(15, 75);
			labelRegistrationCode.Name = "labelRegistrationCode";
			labelRegistrationCode.Size = new System.Drawing.Size(420, 16);
			labelRegistrationCode.TabIndex = 3;
			labelRegistrationCode.Text = "Registration code:";
			// 
			// textBoxUserName
			// 
			textBoxUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			textBoxUserName.Location = new System.Drawing.Point(15, 42);
			textBoxUserName.MaxLength = 50;
			textBoxUserName.Name = "textBoxUserName";
			textBoxUserName.RequireCtrlEnterForMultiLineEntry = false;
			textBoxUserName.Size = new System.Drawing.Size(360, 21);
			textBoxUserName.TabIndex = 1;
			textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
			// 
			// labelUserName
			// 
			labelUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			labelUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			labelUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			labelUserName.Location = new System.Drawing.Point(15, 26);
			labelUserName.Name = "labelUserName";
			labelUserName.Size = new System.Drawing.Size(420, 16);
			labelUserName.TabIndex = 0;
			labelUserName.Text = "E-mail address:";
			// 
			// RegistrationControl
			// 
			Controls.Add(groupBoxRegistration);
			Name = "RegistrationControl";
			Size = new System.Drawing.Size(454, 181);
			groupBoxRegistration.ResumeLayout(false);
			groupBoxRegistration.PerformLayout();
			ResumeLayout(false);
		}


		/// <summary>
		/// Re-evaluating here makes the status reflect the typed values immediately rather than the
		/// stored registration.
		/// </summary>
		private void textBoxUserName_TextChanged(object sender, System.EventArgs e)
		{
			ChangesMade = true;
			RefreshRegistrationStatus();
		}


		private void textBoxRegistrationCode_TextChanged(object sender, System.EventArgs e)
		{
			ChangesMade = true;
			RefreshRegistrationStatus();
		}


		private void linkLabelUserName_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The text embeds the application and company names from ApplicationDescription, so
			// clicking before BindTo would fail.
			ShowToolTipFor(textBoxUserName, "<-- E-mail address", "Enter your e-mail address here. This e-mail address should be the one you used to register " + ApplicationDescription.ApplicationName + " and confirmation of this will have been sent to you in " + EmailFromCompanyString + ". " + DataEntryTip, 15, 120);
		}


		private void linkLabelRegistrationCode_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowToolTipFor(textBoxRegistrationCode, "<-- Registration code", "Enter your registration code here. This registration code will have been sent to you in " + EmailFromCompanyString + ". " + DataEntryTip, 12, 120);
		}


		private void linkLabelRegistrationStatus_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The colours described here match those RefreshRegistrationStatus assigns: green for
			// valid registrations, dark orange for the evaluation period, red otherwise.
			ShowToolTipFor(textBoxRegistrationStatus, "<-- Registration status", "o If you have registered correctly, the text in this box will green. " + System.Environment.NewLine + 
				"o If your evaluation period is active the text will be amber." + System.Environment.NewLine + 
				"o If your evaluation period (or time limited registration) has expired the text will be red and in that case you will not be able to run " + ApplicationDescription.ApplicationName +" until you register.", 15, 140);
		}


		public void BindTo(IRegistrationInfo registrationInfo, IApplicationDescription applicationDescription)
		{
			// Remember interfaces
			RegistrationInfo = registrationInfo;
			// Both interfaces are assigned before the Text assignments below, because each
			// assignment raises TextChanged, which refreshes the status using them.
			ApplicationDescription = applicationDescription;

			// Set this now!
			textBoxUserName.Text = RegistrationInfo.UserName;
			textBoxRegistrationCode.Text = RegistrationInfo.RegCode;
			// Reset after the two Text assignments because each one raises TextChanged and sets
			// the flag; resetting earlier would make freshly bound values look edited.
			ChangesMade = false;
		}


		/// <summary>
		/// Returns true when there is nothing to apply, when the values are written, or when the
		/// updater process is started; the updater's outcome is not awaited. Returns false on a
		/// validation failure, a launch failure or missing rights.
		/// </summary>
		public bool ApplyChanges()
		{
			if (ChangesMade)
			{
				// A length change after trimming means the text has spaces at an edge. Both boxes
				// are tested first so the user gets one combined message instead of two in turn.
				if (StringLibrary.TrimLeadingAndTrailingSpaces(textBoxUserName.Text).Length != textBoxUserName.Text.Length && StringLibrary.TrimLeadingAndTrailingSpaces(textBoxRegistrationCode.Text).Length != textBoxRegistrationCode.Text.Length)
				{
					MessageBox.Show(Parent, "Both your E-mail Address and Registration code contain leading and/or trailing spaces. Please check your entries.", "Update " + ApplicationDescription.ApplicationName + " Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				else if (StringLibrary.TrimLeadingAndTrailingSpaces(textBoxUserName.Text).Length != textBoxUserName.Text.Length)
				{
					MessageBox.Show(Parent, "Your E-mail Address (user name) contains leading and/or trailing spaces. Please check your entry.", "Update " + ApplicationDescription.ApplicationName + " Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				else if (StringLibrary.TrimLeadingAndTrailingSpaces(textBoxRegistrationCode.Text).Length != textBoxRegistrationCode.Text.Length)
				{
					MessageBox.Show(Parent, "Your Registration code contains leading and/or trailing spaces. Please check your entry.", "Update " + ApplicationDescription.ApplicationName + " Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				else
				{
					// If there are rights to change then this is the easy way to change registration information
					if (EnvironmentLibrary.IsAdmin())
					{
						// An administrator writes straight into RegistrationInfo with no external
						// process.
						RegistrationInfo.UserName = textBoxUserName.Text;
						RegistrationInfo.RegCode = textBoxRegistrationCode.Text;
					}
					// Otherwise if this is VISTA then launch a custom program to allow updating using the User Account Control (UAC) method of elevation
					else if (EnvironmentLibrary.GetIsWindowsVistaOrSuccessor())
					{
						// The UAC button wording depends on the Windows version: 'Allow' on Vista,
						// 'Yes' on Windows 7 or later.
						string BestActionString = "'Allow'";
						
						if (EnvironmentLibrary.GetIsWindows7OrSuccessor())
						{
							BestActionString = "'Yes'";
						}

						MessageBox.Show(Parent, "Please allow the program called 'RegistrationUpdater.exe' to apply your machine wide registration by clicking " + BestActionString + " on the following User Account Control (UAC) message.", "Update " + ApplicationDescription.ApplicationName + " Registration", MessageBoxButtons.OK, MessageBoxIcon.Information);
						
						// The updater is expected beside the executing assembly. It receives the
						// user name and code as two arguments, each wrapped by AddQuotes and
						// separated by a space.
						string StandardisationDirectory = FileLibrary.GetExecutionDirectory(Assembly.GetExecutingAssembly());
						string RegistrationUpdaterExePath = System.IO.Path.Combine(StandardisationDirectory, "RegistrationUpdater.exe");

						ProcessStartInfo startInfo = new ProcessStartInfo(RegistrationUpdaterExePath, StringLibrary.AddQuotes(textBoxUserName.Text) + " " + StringLibrary.AddQuotes(textBoxRegistrationCode.Text));
						
						try
						{
							// ErrorDialog makes the shell show its own error dialog, owned by the
							// containing form, if the start fails; this needs ParentForm to be
							// non-null.
							startInfo.ErrorDialog = true;
							startInfo.ErrorDialogParentHandle = ParentForm.Handle;
							System.Diagnostics.Process.Start(startInfo);
						}
						catch (Exception Ex)
						{
							// Log locally
							Support.Log.Current.LogFile.WriteHandledException("RegistrationControl", "ApplyChanges", Ex, "Failed to apply registration information.");

							// Report to the user
							MessageBox.Show(Parent, "Failed to launch RegistrationUdater." + System.Environment.NewLine + System.Environment.NewLine + "Error Message: " + Ex.Message, "Update " + ApplicationDescription.ApplicationName + " Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning);

							return false;
						}
					}
					else
					{
						// This is reached only when the user is not an administrator and the
						// system predates Vista, which leaves no way to elevate.
						MessageBox.Show(Parent, "You need administrator rights to apply registration information.", "Update " + ApplicationDescription.ApplicationName + " Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning);

						return false;
					}
				}
			}
			
			// Always return true in the event that there are no changes to make.
			return true;
		}


		/// <summary>
		/// Tests in order: a permanent registration via RegistrationLibrary, then
		/// RegistrationLibrary2 with version and expiry outputs, then the remaining evaluation
		/// days, and otherwise shows expired in red. The first test that passes decides the colours
		/// and text.
		/// </summary>
		private void RefreshRegistrationStatus()
		{
			bool BooleanHasTimeLimit = false;
			// These are defaults for the ref outputs. They are also read in the final branch, so
			// their initial values influence which expiry message appears.
			DateTime DateTimeOutputExpiryDate = DateTime.Today;
			bool BooleanEvaluationRegistration = false;
			int IntegerMajorEvaluationVersion = 0;
			int IntegerMinorEvaluationVersion = 0;
			
			// Check if this is a valid permanent registration (note the distinction between this and a time limited registration)
			if (RegistrationLibrary.GetIsValidRegistration(RegistrationInfo.ProductID, textBoxUserName.Text, textBoxRegistrationCode.Text))
			{
				textBoxRegistrationStatus.ForeColor = Color.Green;
				textBoxRegistrationStatus.BackColor = Color.Honeydew;
				textBoxRegistrationStatus.Text = "Permanent registration (including upgrades).";
			}
			else if (RegistrationLibrary2.GetIsValidRegistration(RegistrationInfo.ProductID, textBoxUserName.Text, textBoxRegistrationCode.Text, ApplicationDescription.ApplicationBuild, ref BooleanHasTimeLimit, ref DateTimeOutputExpiryDate, ref BooleanEvaluationRegistration, ref IntegerMajorEvaluationVersion, ref IntegerMinorEvaluationVersion))
				{
				// Remaining days run from today to the expiry date returned through the ref
				// parameter.
				if (BooleanHasTimeLimit)
				{
					// Deterine the number of remaining days
					int IntegerRemainingDays = Support.DateCalculator.DateDifferenceInDays(DateTime.Today, DateTimeOutputExpiryDate);

					// Set colours etc.
					textBoxRegistrationStatus.ForeColor = Color.Green;
					textBoxRegistrationStatus.BackColor = Color.Honeydew;
										
					// Set text
					if (BooleanEvaluationRegistration)
					{
						// For example, major 2, minor 1 and 30 days gives "Time limited
						// registration for v2.1.x. Days remaining: 30". Invariant culture keeps
						// the digits unlocalised.
						textBoxRegistrationStatus.Text = "Time limited registration for v" + IntegerMajorEvaluationVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) + "." + IntegerMinorEvaluationVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".x. Days remaining: " + IntegerRemainingDays.ToString(System.Globalization.CultureInfo.InvariantCulture);
					}
					else
					{
						textBoxRegistrationStatus.Text = "Time limited registration (including upgrades). Days remaining: " + IntegerRemainingDays.ToString(System.Globalization.CultureInfo.InvariantCulture);
					}
				}
				else
				{
					// Set colours etc.
					textBoxRegistrationStatus.ForeColor = Color.Green;
					textBoxRegistrationStatus.BackColor = Color.Honeydew;
					
					// Set text
					if (BooleanEvaluationRegistration)
					{
						textBoxRegistrationStatus.Text = "Permanent registration for v" + IntegerMajorEvaluationVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) + "." + IntegerMinorEvaluationVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".x.";
					}
					else
					{
						textBoxRegistrationStatus.Text = "Permanent registration (including upgrades).";
					}
				}
			}
			// Check if this is within the evaluation limit
			else if (RegistrationLibrary2.GetRemainingEvaluationDays(RegistrationInfo.ProductID, ApplicationDescription.EvaluationPeriod) > 0)
			{
				// GetRemainingEvaluationDays is called once for this test and again to build the
				// text.
				textBoxRegistrationStatus.ForeColor = Color.DarkOrange;
				textBoxRegistrationStatus.BackColor = Color.LightYellow;
				textBoxRegistrationStatus.Text = "Evaluation period. Days remaining: " + RegistrationLibrary2.GetRemainingEvaluationDays(RegistrationInfo.ProductID, ApplicationDescription.EvaluationPeriod).ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			else
			{
				textBoxRegistrationStatus.ForeColor = Color.Red;
				textBoxRegistrationStatus.BackColor = Color.Pink;

				if (BooleanEvaluationRegistration && !(RegistrationLibrary2.IsSameCoreRelease(ApplicationDescription.ApplicationBuild, IntegerMajorEvaluationVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) + "." + IntegerMinorEvaluationVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".0.0")))
				{
					textBoxRegistrationStatus.Text = "Registration only valid for v" + IntegerMajorEvaluationVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) + "." + IntegerMinorEvaluationVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".x. Please register.";
				}
				else
				{
					// The expiry date defaults to today, so without a time limit or a passed date
					// the evaluation-expired text is shown.
					if (BooleanHasTimeLimit && (System.DateTime.Today > DateTimeOutputExpiryDate))
					{
						textBoxRegistrationStatus.Text = "Registration expired. Please register.";						
					}
					else
					{
						textBoxRegistrationStatus.Text = "Evaluation period expired. Please register.";
					}
				}
			}
		}


		/// <summary>
		/// Used only inside tooltip text; reads CompanyName, so it also depends on BindTo.
		/// </summary>
		private string EmailFromCompanyString
		{
			get
			{
				return "your registration e-mail from " + ApplicationDescription.CompanyName;
			}
		}

		private string DataEntryTip
		{
			get
			{
				return "This field is case sensitive. We recommend copying and pasting from your registration e-mail.";
			}
		}

		private IRegistrationInfo RegistrationInfo
		{
			get {return m_registrationInfo;}
			set {m_registrationInfo = value;}
		}


		private IApplicationDescription ApplicationDescription
		{
			get {return m_applicationDescription;}
			set {m_applicationDescription = value;}
		}


		private bool ChangesMade
		{
			get {return m_changesMade;}
			set {m_changesMade = value;}
		}
	}
}
