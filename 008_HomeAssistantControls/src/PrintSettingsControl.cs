/*
 * A Windows Forms panel that edits one IPrintSettings object through data binding. A caller first
 * calls BindTo, which keeps the settings, takes a memento snapshot into OriginalState, binds every
 * control to a settings property and then relabels the category check boxes. RestoreOriginalState
 * later writes that snapshot back to undo the user's edits. The three combo boxes draw their
 * choices from lazily built lists of enum value and display text pairs. Two handlers switch which
 * group boxes are enabled for the chosen print type, and whether the strike-through option can be
 * used.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using WELBELIX.CommonLibrary.Interfaces;

using WELBELIX.CommonLibrary.Windows.Forms.Libraries;

using HomeAssistantLibrary;

#endregion Using Directives
namespace HomeAssistantControls
{
	/// <summary>
	/// Summary description for PrintSettingsControl.
	/// </summary>
	public class PrintSettingsControl : MementoUserControl
	{
		#region Form Designer Declarations

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxWhatToPrint;
		private System.Windows.Forms.ComboBox comboBoxWhatToPrint;
		private System.Windows.Forms.GroupBox groupBoxEventSettings;
		private System.Windows.Forms.Label labelDaysToGoRange2;
		private System.Windows.Forms.Label labelDaysToGoRange1;
		private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxDaysToGoRange;
		private System.Windows.Forms.CheckBox checkBoxPrintAnniversaries;
		private System.Windows.Forms.CheckBox checkBoxIncludeExpiredEvents;
		private System.Windows.Forms.CheckBox checkBoxPrintCustom5;
		private System.Windows.Forms.CheckBox checkBoxPrintCustom4;
		private System.Windows.Forms.CheckBox checkBoxPrintCustom3;
		private System.Windows.Forms.CheckBox checkBoxPrintCustom2;
		private System.Windows.Forms.CheckBox checkBoxPrintCustom1;
		private System.Windows.Forms.CheckBox checkBoxPrintBirthdays;
		private System.Windows.Forms.CheckBox checkBoxPrintBillsAndPayments;
		private System.Windows.Forms.CheckBox checkBoxPrintAppointments;
		private System.Windows.Forms.CheckBox checkBoxPrintMeetings;
		private System.Windows.Forms.CheckBox checkBoxPrintHolidays;
		private System.Windows.Forms.CheckBox checkBoxPrintTravel;
		private System.Windows.Forms.CheckBox checkBoxPrintTaskEvents;
		private System.Windows.Forms.CheckBox checkBoxPrintSpecialEvents;
		private System.Windows.Forms.CheckBox checkBoxPrintSocialEngagements;
		private System.Windows.Forms.CheckBox checkBoxPrintMiscellaneous;
		private System.Windows.Forms.GroupBox groupBoxTaskSettings;
		private System.Windows.Forms.ComboBox comboBoxEventGroupingMethod;
		private System.Windows.Forms.Label labelGroupEventsBy;
		private System.Windows.Forms.CheckBox checkBoxIncludeOverdueEvents;
		private System.Windows.Forms.Label labelWhatToPrintt;
		private System.Windows.Forms.GroupBox groupBoxEventCategories;
		private System.Windows.Forms.CheckBox checkBoxUseStrikeThroughFont;
		private System.Windows.Forms.CheckBox checkBoxPrintCompletedTasks;
		private System.Windows.Forms.ComboBox comboBoxTaskGroupingMethod;
		private System.Windows.Forms.Label labelGroupTasksBy;
		private System.Windows.Forms.Label labelEventsPrintingTip;

		/// <summary>
		/// Holds the settings passed to BindTo, exposed through PrintSettings; it stays null until
		/// BindTo runs.
		/// </summary>
		private IPrintSettings m_printSettings;
		/// <summary>
		/// The three choice lists are built on first read by their properties and then reused for
		/// the life of the control.
		/// </summary>
		private IList m_printTypeChoiceList;
		private IList m_eventGroupingMethodChoiceList;
		private IList m_taskGroupingMethodChoiceList;
		#endregion Form Designer Declarations

		// Standard Properties and Methods to Support the Form Designer

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Bindings are released before the designer container is disposed, and only on an
				// explicit Dispose, not during finalization.
				ControlLibrary.DisposeAllBindingsRecursively( this );
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer Generated Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxWhatToPrint = new System.Windows.Forms.GroupBox();
			this.labelWhatToPrintt = new System.Windows.Forms.Label();
			this.comboBoxWhatToPrint = new System.Windows.Forms.ComboBox();
			this.groupBoxEventSettings = new System.Windows.Forms.GroupBox();
			this.checkBoxIncludeOverdueEvents = new System.Windows.Forms.CheckBox();
			this.comboBoxEventGroupingMethod = new System.Windows.Forms.ComboBox();
			this.labelGroupEventsBy = new System.Windows.Forms.Label();
			this.checkBoxIncludeExpiredEvents = new System.Windows.Forms.CheckBox();
			this.labelDaysToGoRange2 = new System.Windows.Forms.Label();
			this.labelDaysToGoRange1 = new System.Windows.Forms.Label();
			this.textBoxDaysToGoRange = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
			this.checkBoxPrintTravel = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintTaskEvents = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintSpecialEvents = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintSocialEngagements = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintMiscellaneous = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintMeetings = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintHolidays = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintCustom5 = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintCustom4 = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintCustom3 = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintCustom2 = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintCustom1 = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintBirthdays = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintBillsAndPayments = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintAppointments = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintAnniversaries = new System.Windows.Forms.CheckBox();
			this.groupBoxTaskSettings = new System.Windows.Forms.GroupBox();
			this.checkBoxUseStrikeThroughFont = new System.Windows.Forms.CheckBox();
			this.checkBoxPrintCompletedTasks = new System.Windows.Forms.CheckBox();
			this.comboBoxTaskGroupingMethod = new System.Windows.Forms.ComboBox();
			this.labelGroupTasksBy = new System.Windows.Forms.Label();
			this.groupBoxEventCategories = new System.Windows.Forms.GroupBox();
			this.labelEventsPrintingTip = new System.Windows.Forms.Label();
			this.groupBoxWhatToPrint.SuspendLayout();
			this.groupBoxEventSettings.SuspendLayout();
			this.groupBoxTaskSettings.SuspendLayout();
			this.groupBoxEventCategories.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxWhatToPrint
			// 
			this.groupBoxWhatToPrint.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxWhatToPrint.Controls.Add(this.labelWhatToPrintt);
			this.groupBoxWhatToPrint.Controls.Add(this.comboBoxWhatToPrint);
			this.groupBoxWhatToPrint.Location = new System.Drawing.Point(3, 3);
			this.groupBoxWhatToPrint.Name = "groupBoxWhatToPrint";
			this.groupBoxWhatToPrint.Size = new System.Drawing.Size(690, 53);
			this.groupBoxWhatToPrint.TabIndex = 0;
			this.groupBoxWhatToPrint.TabStop = false;
			this.groupBoxWhatToPrint.Text = "What To Print:";
			// 
			// labelWhatToPrintt
			// 
			this.labelWhatToPrintt.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelWhatToPrintt.Location = new System.Drawing.Point(14, 23);
			this.labelWhatToPrintt.Name = "labelWhatToPrintt";
			this.labelWhatToPrintt.Size = new System.Drawing.Size(88, 13);
			this.labelWhatToPrintt.TabIndex = 0;
			this.labelWhatToPrintt.Text = "Print my";
			this.labelWhatToPrintt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxWhatToPrint
			// 
			this.comboBoxWhatToPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWhatToPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.comboBoxWhatToPrint.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxWhatToPrint.FormattingEnabled = true;
			this.comboBoxWhatToPrint.Location = new System.Drawing.Point(109, 20);
			this.comboBoxWhatToPrint.Name = "comboBoxWhatToPrint";
			this.comboBoxWhatToPrint.Size = new System.Drawing.Size(110, 21);
			this.comboBoxWhatToPrint.TabIndex = 1;
			this.comboBoxWhatToPrint.SelectedIndexChanged += new System.EventHandler(this.comboBoxWhatToPrint_SelectedIndexChanged);
			// 
			// groupBoxEventSettings
			// 
			this.groupBoxEventSettings.Controls.Add(this.labelEventsPrintingTip);
			this.groupBoxEventSettings.Controls.Add(this.checkBoxIncludeOverdueEvents);
			this.groupBoxEventSettings.Controls.Add(this.comboBoxEventGroupingMethod);
			this.groupBoxEventSettings.Controls.Add(this.labelGroupEventsBy);
			this.groupBoxEventSettings.Controls.Add(this.checkBoxIncludeExpiredEvents);
			this.groupBoxEventSettings.Controls.Add(this.labelDaysToGoRange2);
			this.groupBoxEventSettings.Controls.Add(this.labelDaysToGoRange1);
			this.groupBoxEventSettings.Controls.Add(this.textBoxDaysToGoRange);
			this.groupBoxEventSettings.Location = new System.Drawing.Point(3, 62);
			this.groupBoxEventSettings.Name = "groupBoxEventSettings";
			this.groupBoxEventSettings.Size = new System.Drawing.Size(342, 223);
			this.groupBoxEventSettings.TabIndex = 1;
			this.groupBoxEventSettings.TabStop = false;
			this.groupBoxEventSettings.Text = "Event Settings:";
			// 
			// checkBoxIncludeOverdueEvents
			// 
			this.checkBoxIncludeOverdueEvents.AutoSize = true;
			this.checkBoxIncludeOverdueEvents.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxIncludeOverdueEvents.Location = new System.Drawing.Point(17, 154);
			this.checkBoxIncludeOverdueEvents.Name = "checkBoxIncludeOverdueEvents";
			this.checkBoxIncludeOverdueEvents.Size = new System.Drawing.Size(133, 18);
			this.checkBoxIncludeOverdueEvents.TabIndex = 6;
			this.checkBoxIncludeOverdueEvents.Text = "Print overdue events";
			this.checkBoxIncludeOverdueEvents.UseVisualStyleBackColor = true;
			// 
			// comboBoxEventGroupingMethod
			// 
			this.comboBoxEventGroupingMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEventGroupingMethod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.comboBoxEventGroupingMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxEventGroupingMethod.FormattingEnabled = true;
			this.comboBoxEventGroupingMethod.Location = new System.Drawing.Point(109, 20);
			this.comboBoxEventGroupingMethod.Name = "comboBoxEventGroupingMethod";
			this.comboBoxEventGroupingMethod.Size = new System.Drawing.Size(110, 21);
			this.comboBoxEventGroupingMethod.TabIndex = 1;
			// 
			// labelGroupEventsBy
			// 
			this.labelGroupEventsBy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelGroupEventsBy.Location = new System.Drawing.Point(8, 23);
			this.labelGroupEventsBy.Name = "labelGroupEventsBy";
			this.labelGroupEventsBy.Size = new System.Drawing.Size(96, 16);
			this.labelGroupEventsBy.TabIndex = 0;
			this.labelGroupEventsBy.Text = "Group events by";
			this.labelGroupEventsBy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBoxIncludeExpiredEvents
			// 
			this.checkBoxIncludeExpiredEvents.AutoSize = true;
			this.checkBoxIncludeExpiredEvents.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxIncludeExpiredEvents.Location = new System.Drawing.Point(17, 130);
			this.checkBoxIncludeExpiredEvents.Name = "checkBoxIncludeExpiredEvents";
			this.checkBoxIncludeExpiredEvents.Size = new System.Drawing.Size(129, 18);
			this.checkBoxIncludeExpiredEvents.TabIndex = 5;
			this.checkBoxIncludeExpiredEvents.Text = "Print expired events";
			this.checkBoxIncludeExpiredEvents.UseVisualStyleBackColor = true;
			// 
			// labelDaysToGoRange2
			// 
			this.labelDaysToGoRange2.AutoSize = true;
			this.labelDaysToGoRange2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDaysToGoRange2.Location = new System.Drawing.Point(225, 53);
			this.labelDaysToGoRange2.Name = "labelDaysToGoRange2";
			this.labelDaysToGoRange2.Size = new System.Drawing.Size(92, 13);
			this.labelDaysToGoRange2.TabIndex = 4;
			this.labelDaysToGoRange2.Text = "days to go or less";
			this.labelDaysToGoRange2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDaysToGoRange1
			// 
			this.labelDaysToGoRange1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDaysToGoRange1.Location = new System.Drawing.Point(9, 53);
			this.labelDaysToGoRange1.Name = "labelDaysToGoRange1";
			this.labelDaysToGoRange1.Size = new System.Drawing.Size(94, 13);
			this.labelDaysToGoRange1.TabIndex = 2;
			this.labelDaysToGoRange1.Text = "Print events with";
			this.labelDaysToGoRange1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxDaysToGoRange
			// 
			this.textBoxDaysToGoRange.Location = new System.Drawing.Point(109, 50);
			this.textBoxDaysToGoRange.Name = "textBoxDaysToGoRange";
			this.textBoxDaysToGoRange.RequireCtrlEnterForMultiLineEntry = false;
			this.textBoxDaysToGoRange.Size = new System.Drawing.Size(110, 21);
			this.textBoxDaysToGoRange.TabIndex = 3;
			// 
			// checkBoxPrintTravel
			// 
			this.checkBoxPrintTravel.AutoSize = true;
			this.checkBoxPrintTravel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintTravel.Location = new System.Drawing.Point(172, 191);
			this.checkBoxPrintTravel.Name = "checkBoxPrintTravel";
			this.checkBoxPrintTravel.Size = new System.Drawing.Size(62, 18);
			this.checkBoxPrintTravel.TabIndex = 15;
			this.checkBoxPrintTravel.Text = "Travel";
			this.checkBoxPrintTravel.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintTaskEvents
			// 
			this.checkBoxPrintTaskEvents.AutoSize = true;
			this.checkBoxPrintTaskEvents.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintTaskEvents.Location = new System.Drawing.Point(172, 167);
			this.checkBoxPrintTaskEvents.Name = "checkBoxPrintTaskEvents";
			this.checkBoxPrintTaskEvents.Size = new System.Drawing.Size(59, 18);
			this.checkBoxPrintTaskEvents.TabIndex = 14;
			this.checkBoxPrintTaskEvents.Text = "Tasks";
			this.checkBoxPrintTaskEvents.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintSpecialEvents
			// 
			this.checkBoxPrintSpecialEvents.AutoSize = true;
			this.checkBoxPrintSpecialEvents.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintSpecialEvents.Location = new System.Drawing.Point(172, 143);
			this.checkBoxPrintSpecialEvents.Name = "checkBoxPrintSpecialEvents";
			this.checkBoxPrintSpecialEvents.Size = new System.Drawing.Size(101, 18);
			this.checkBoxPrintSpecialEvents.TabIndex = 13;
			this.checkBoxPrintSpecialEvents.Text = "Special Events";
			this.checkBoxPrintSpecialEvents.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintSocialEngagements
			// 
			this.checkBoxPrintSocialEngagements.AutoSize = true;
			this.checkBoxPrintSocialEngagements.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintSocialEngagements.Location = new System.Drawing.Point(172, 119);
			this.checkBoxPrintSocialEngagements.Name = "checkBoxPrintSocialEngagements";
			this.checkBoxPrintSocialEngagements.Size = new System.Drawing.Size(127, 18);
			this.checkBoxPrintSocialEngagements.TabIndex = 12;
			this.checkBoxPrintSocialEngagements.Text = "Social Engagements";
			this.checkBoxPrintSocialEngagements.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintMiscellaneous
			// 
			this.checkBoxPrintMiscellaneous.AutoSize = true;
			this.checkBoxPrintMiscellaneous.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintMiscellaneous.Location = new System.Drawing.Point(172, 95);
			this.checkBoxPrintMiscellaneous.Name = "checkBoxPrintMiscellaneous";
			this.checkBoxPrintMiscellaneous.Size = new System.Drawing.Size(97, 18);
			this.checkBoxPrintMiscellaneous.TabIndex = 11;
			this.checkBoxPrintMiscellaneous.Text = "Miscellaneous";
			this.checkBoxPrintMiscellaneous.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintMeetings
			// 
			this.checkBoxPrintMeetings.AutoSize = true;
			this.checkBoxPrintMeetings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintMeetings.Location = new System.Drawing.Point(172, 71);
			this.checkBoxPrintMeetings.Name = "checkBoxPrintMeetings";
			this.checkBoxPrintMeetings.Size = new System.Drawing.Size(75, 18);
			this.checkBoxPrintMeetings.TabIndex = 10;
			this.checkBoxPrintMeetings.Text = "Meetings";
			this.checkBoxPrintMeetings.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintHolidays
			// 
			this.checkBoxPrintHolidays.AutoSize = true;
			this.checkBoxPrintHolidays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintHolidays.Location = new System.Drawing.Point(172, 44);
			this.checkBoxPrintHolidays.Name = "checkBoxPrintHolidays";
			this.checkBoxPrintHolidays.Size = new System.Drawing.Size(72, 18);
			this.checkBoxPrintHolidays.TabIndex = 9;
			this.checkBoxPrintHolidays.Text = "Holidays";
			this.checkBoxPrintHolidays.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintCustom5
			// 
			this.checkBoxPrintCustom5.AutoSize = true;
			this.checkBoxPrintCustom5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintCustom5.Location = new System.Drawing.Point(172, 20);
			this.checkBoxPrintCustom5.Name = "checkBoxPrintCustom5";
			this.checkBoxPrintCustom5.Size = new System.Drawing.Size(74, 18);
			this.checkBoxPrintCustom5.TabIndex = 8;
			this.checkBoxPrintCustom5.Text = "Custom5";
			this.checkBoxPrintCustom5.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintCustom4
			// 
			this.checkBoxPrintCustom4.AutoSize = true;
			this.checkBoxPrintCustom4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintCustom4.Location = new System.Drawing.Point(15, 191);
			this.checkBoxPrintCustom4.Name = "checkBoxPrintCustom4";
			this.checkBoxPrintCustom4.Size = new System.Drawing.Size(74, 18);
			this.checkBoxPrintCustom4.TabIndex = 7;
			this.checkBoxPrintCustom4.Text = "Custom4";
			this.checkBoxPrintCustom4.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintCustom3
			// 
			this.checkBoxPrintCustom3.AutoSize = true;
			this.checkBoxPrintCustom3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintCustom3.Location = new System.Drawing.Point(15, 167);
			this.checkBoxPrintCustom3.Name = "checkBoxPrintCustom3";
			this.checkBoxPrintCustom3.Size = new System.Drawing.Size(74, 18);
			this.checkBoxPrintCustom3.TabIndex = 6;
			this.checkBoxPrintCustom3.Text = "Custom3";
			this.checkBoxPrintCustom3.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintCustom2
			// 
			this.checkBoxPrintCustom2.AutoSize = true;
			this.checkBoxPrintCustom2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintCustom2.Location = new System.Drawing.Point(15, 143);
			this.checkBoxPrintCustom2.Name = "checkBoxPrintCustom2";
			this.checkBoxPrintCustom2.Size = new System.Drawing.Size(74, 18);
			this.checkBoxPrintCustom2.TabIndex = 5;
			this.checkBoxPrintCustom2.Text = "Custom2";
			this.checkBoxPrintCustom2.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintCustom1
			// 
			this.checkBoxPrintCustom1.AutoSize = true;
			this.checkBoxPrintCustom1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintCustom1.Location = new System.Drawing.Point(15, 119);
			this.checkBoxPrintCustom1.Name = "checkBoxPrintCustom1";
			this.checkBoxPrintCustom1.Size = new System.Drawing.Size(74, 18);
			this.checkBoxPrintCustom1.TabIndex = 4;
			this.checkBoxPrintCustom1.Text = "Custom1";
			this.checkBoxPrintCustom1.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintBirthdays
			// 
			this.checkBoxPrintBirthdays.AutoSize = true;
			this.checkBoxPrintBirthdays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintBirthdays.Location = new System.Drawing.Point(15, 95);
			this.checkBoxPrintBirthdays.Name = "checkBoxPrintBirthdays";
			this.checkBoxPrintBirthdays.Size = new System.Drawing.Size(77, 18);
			this.checkBoxPrintBirthdays.TabIndex = 3;
			this.checkBoxPrintBirthdays.Text = "Birthdays";
			this.checkBoxPrintBirthdays.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintBillsAndPayments
			// 
			this.checkBoxPrintBillsAndPayments.AutoSize = true;
			this.checkBoxPrintBillsAndPayments.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintBillsAndPayments.Location = new System.Drawing.Point(15, 71);
			this.checkBoxPrintBillsAndPayments.Name = "checkBoxPrintBillsAndPayments";
			this.checkBoxPrintBillsAndPayments.Size = new System.Drawing.Size(120, 18);
			this.checkBoxPrintBillsAndPayments.TabIndex = 2;
			this.checkBoxPrintBillsAndPayments.Text = "Bills and Payments";
			this.checkBoxPrintBillsAndPayments.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintAppointments
			// 
			this.checkBoxPrintAppointments.AutoSize = true;
			this.checkBoxPrintAppointments.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintAppointments.Location = new System.Drawing.Point(15, 47);
			this.checkBoxPrintAppointments.Name = "checkBoxPrintAppointments";
			this.checkBoxPrintAppointments.Size = new System.Drawing.Size(98, 18);
			this.checkBoxPrintAppointments.TabIndex = 1;
			this.checkBoxPrintAppointments.Text = "Appointments";
			this.checkBoxPrintAppointments.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintAnniversaries
			// 
			this.checkBoxPrintAnniversaries.AutoSize = true;
			this.checkBoxPrintAnniversaries.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintAnniversaries.Location = new System.Drawing.Point(15, 23);
			this.checkBoxPrintAnniversaries.Name = "checkBoxPrintAnniversaries";
			this.checkBoxPrintAnniversaries.Size = new System.Drawing.Size(97, 18);
			this.checkBoxPrintAnniversaries.TabIndex = 0;
			this.checkBoxPrintAnniversaries.Text = "Anniversaries";
			this.checkBoxPrintAnniversaries.UseVisualStyleBackColor = true;
			// 
			// groupBoxTaskSettings
			// 
			this.groupBoxTaskSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxTaskSettings.Controls.Add(this.checkBoxUseStrikeThroughFont);
			this.groupBoxTaskSettings.Controls.Add(this.checkBoxPrintCompletedTasks);
			this.groupBoxTaskSettings.Controls.Add(this.comboBoxTaskGroupingMethod);
			this.groupBoxTaskSettings.Controls.Add(this.labelGroupTasksBy);
			this.groupBoxTaskSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTaskSettings.Location = new System.Drawing.Point(3, 291);
			this.groupBoxTaskSettings.Name = "groupBoxTaskSettings";
			this.groupBoxTaskSettings.Size = new System.Drawing.Size(690, 115);
			this.groupBoxTaskSettings.TabIndex = 3;
			this.groupBoxTaskSettings.TabStop = false;
			this.groupBoxTaskSettings.Text = "Task Settings:";
			// 
			// checkBoxUseStrikeThroughFont
			// 
			this.checkBoxUseStrikeThroughFont.AutoSize = true;
			this.checkBoxUseStrikeThroughFont.Enabled = false;
			this.checkBoxUseStrikeThroughFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxUseStrikeThroughFont.Location = new System.Drawing.Point(41, 82);
			this.checkBoxUseStrikeThroughFont.Name = "checkBoxUseStrikeThroughFont";
			this.checkBoxUseStrikeThroughFont.Size = new System.Drawing.Size(240, 18);
			this.checkBoxUseStrikeThroughFont.TabIndex = 3;
			this.checkBoxUseStrikeThroughFont.Text = "Use strike through font for completed tasks";
			this.checkBoxUseStrikeThroughFont.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintCompletedTasks
			// 
			this.checkBoxPrintCompletedTasks.AutoSize = true;
			this.checkBoxPrintCompletedTasks.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrintCompletedTasks.Location = new System.Drawing.Point(17, 58);
			this.checkBoxPrintCompletedTasks.Name = "checkBoxPrintCompletedTasks";
			this.checkBoxPrintCompletedTasks.Size = new System.Drawing.Size(134, 18);
			this.checkBoxPrintCompletedTasks.TabIndex = 2;
			this.checkBoxPrintCompletedTasks.Text = "Print completed tasks";
			this.checkBoxPrintCompletedTasks.UseVisualStyleBackColor = true;
			this.checkBoxPrintCompletedTasks.CheckedChanged += new System.EventHandler(this.checkBoxPrintCompletedTasks_CheckedChanged);
			// 
			// comboBoxTaskGroupingMethod
			// 
			this.comboBoxTaskGroupingMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTaskGroupingMethod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.comboBoxTaskGroupingMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxTaskGroupingMethod.FormattingEnabled = true;
			this.comboBoxTaskGroupingMethod.Location = new System.Drawing.Point(109, 20);
			this.comboBoxTaskGroupingMethod.Name = "comboBoxTaskGroupingMethod";
			this.comboBoxTaskGroupingMethod.Size = new System.Drawing.Size(153, 21);
			this.comboBoxTaskGroupingMethod.TabIndex = 1;
			// 
			// labelGroupTasksBy
			// 
			this.labelGroupTasksBy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelGroupTasksBy.Location = new System.Drawing.Point(8, 23);
			this.labelGroupTasksBy.Name = "labelGroupTasksBy";
			this.labelGroupTasksBy.Size = new System.Drawing.Size(96, 16);
			this.labelGroupTasksBy.TabIndex = 0;
			this.labelGroupTasksBy.Text = "Group tasks by";
			this.labelGroupTasksBy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBoxEventCategories
			// 
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintAnniversaries);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintTravel);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintCustom2);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintTaskEvents);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintAppointments);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintSpecialEvents);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintCustom1);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintSocialEngagements);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintBirthdays);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintMiscellaneous);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintBillsAndPayments);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintMeetings);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintCustom3);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintHolidays);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintCustom5);
			this.groupBoxEventCategories.Controls.Add(this.checkBoxPrintCustom4);
			this.groupBoxEventCategories.Location = new System.Drawing.Point(351, 62);
			this.groupBoxEventCategories.Name = "groupBoxEventCategories";
			this.groupBoxEventCategories.Size = new System.Drawing.Size(342, 223);
			this.groupBoxEventCategories.TabIndex = 2;
			this.groupBoxEventCategories.TabStop = false;
			this.groupBoxEventCategories.Text = "Categories To Include:";
			// 
			// labelEventsPrintingTip
			// 
			this.labelEventsPrintingTip.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelEventsPrintingTip.Location = new System.Drawing.Point(9, 86);
			this.labelEventsPrintingTip.Name = "labelEventsPrintingTip";
			this.labelEventsPrintingTip.Size = new System.Drawing.Size(308, 41);
			this.labelEventsPrintingTip.TabIndex = 7;
			this.labelEventsPrintingTip.Text = "TIP: To print all of your events, put a large number in the box above, and check " +
				"the two boxes below.";
			this.labelEventsPrintingTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PrintSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxEventCategories);
			this.Controls.Add(this.groupBoxTaskSettings);
			this.Controls.Add(this.groupBoxEventSettings);
			this.Controls.Add(this.groupBoxWhatToPrint);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "PrintSettingsControl";
			this.Size = new System.Drawing.Size(697, 416);
			this.groupBoxWhatToPrint.ResumeLayout(false);
			this.groupBoxEventSettings.ResumeLayout(false);
			this.groupBoxEventSettings.PerformLayout();
			this.groupBoxTaskSettings.ResumeLayout(false);
			this.groupBoxTaskSettings.PerformLayout();
			this.groupBoxEventCategories.ResumeLayout(false);
			this.groupBoxEventCategories.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion Component Designer Generated Code
		#region Constructors and Destructors

		/// <summary>
		/// Only builds the controls; nothing is bound and PrintSettings stays null until BindTo is
		/// called.
		/// </summary>
		public PrintSettingsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion Constructors and Destructors
		#region Event Handlers

		private void comboBoxWhatToPrint_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// The check compares display text, not the enum value, so it works only because the
			// list entries and this comparison both get their text from PrintTypeToString. Every
			// print type other than Events counts as a task print.
			if ( comboBoxWhatToPrint.Text == HomeAssistantEnumerationText.PrintTypeToString( PrintType.Events ) )
			{
				// Event options and categories are editable only for event prints; the task box is
				// disabled at the same time so only one set of options is active.
				groupBoxEventSettings.Enabled = true;
				groupBoxEventCategories.Enabled = true;
				groupBoxTaskSettings.Enabled = false;
			}
			else
			{
				groupBoxEventSettings.Enabled = false;
				groupBoxEventCategories.Enabled = false;
				groupBoxTaskSettings.Enabled = true;
			}
		}

		/// <summary>
		/// The strike-through box starts disabled in the designer. This handler enables it whenever
		/// completed tasks are checked, including when binding first loads a true value.
		/// </summary>
		private void checkBoxPrintCompletedTasks_CheckedChanged( object sender, System.EventArgs e )
		{
			// to strikeout we must be printing completed tasks
			if ( checkBoxPrintCompletedTasks.Checked )
				checkBoxUseStrikeThroughFont.Enabled = true;
			else
				checkBoxUseStrikeThroughFont.Enabled = false;
		}


		#endregion Event Handlers
		#region Public Methods

		/// <summary>
		/// Bind controls to the print settings
		/// </summary>
		public void BindTo( IPrintSettings printSettings, List<string> categoryLabels )
		{
			// The order matters. The memento is taken before any control is bound, so it records
			// the settings exactly as passed in. The labels are set last, after binding, from the
			// caller's list.
			m_printSettings = printSettings;
			OriginalState = ( (IMementoable)PrintSettings ).CreateMemento();
			BindControls();
			InitializeText( categoryLabels );
		}

		/// <summary>
		/// Restore original state
		/// </summary>
		public void RestoreOriginalState()
		{
			( (IMementoable)PrintSettings ).SetMemento( OriginalState );
		}

		#endregion Public Methods

		#region Protected/Private Methods

		/// <summary>
		/// Bind controls
		/// </summary>
		private void BindControls()
		{
			// Each combo box gets a property name on this control that supplies its choices, and a
			// property name on the settings object that receives the selected value.
			ControlLibrary.BindComboBox( comboBoxWhatToPrint, this, "PrintTypeChoiceList", PrintSettings, "TypeOfPrint" );

			ControlLibrary.BindComboBox( comboBoxEventGroupingMethod, this, "EventGroupingMethodChoiceList", PrintSettings, "EventGrouping" );
			ControlLibrary.BindComboBox( comboBoxTaskGroupingMethod, this, "TaskGroupingMethodChoiceList", PrintSettings, "TaskGrouping" );

			// The Binding objects look properties up by the string names given here, so each name
			// must match a public property of the settings object.
			textBoxDaysToGoRange.DataBindings.Add( new Binding( "Text", PrintSettings, "DaysToGoRange" ) );

			// Both flags widen the event filter. The tip label in this group tells users to check
			// them, together with a large day count, to print every event.
			checkBoxIncludeExpiredEvents.DataBindings.Add( new Binding( "Checked", PrintSettings, "IncludeExpiredEvents" ) );
			checkBoxIncludeOverdueEvents.DataBindings.Add( new Binding( "Checked", PrintSettings, "IncludeOverdueEvents" ) );

			checkBoxPrintAnniversaries.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintAnniversaries" ) );
			checkBoxPrintAppointments.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintAppointments" ) );
			checkBoxPrintBillsAndPayments.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintBillsAndPayments" ) );
			checkBoxPrintBirthdays.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintBirthdays" ) );
			checkBoxPrintCustom1.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintCustom1" ) );
			checkBoxPrintCustom2.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintCustom2" ) );
			checkBoxPrintCustom3.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintCustom3" ) );
			checkBoxPrintCustom4.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintCustom4" ) );
			checkBoxPrintCustom5.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintCustom5" ) );
			checkBoxPrintHolidays.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintHolidays" ) );
			checkBoxPrintMeetings.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintMeetings" ) );
			checkBoxPrintMiscellaneous.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintMiscellaneous" ) );
			checkBoxPrintSocialEngagements.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintSocialEngagements" ) );
			checkBoxPrintSpecialEvents.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintSpecialEvents" ) );
			checkBoxPrintTaskEvents.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintTaskEvents" ) );
			checkBoxPrintTravel.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintTravel" ) );

			// The strike-through setting is bound on its own, so its stored value is kept even
			// while the handler above keeps its box disabled.
			checkBoxPrintCompletedTasks.DataBindings.Add( new Binding( "Checked", PrintSettings, "PrintCompletedTasks" ) );
			checkBoxUseStrikeThroughFont.DataBindings.Add( new Binding( "Checked", PrintSettings, "StrikeOutCompletedTasks" ) );
		}

		/// <summary>
		/// Initialize UI with non-english text
		/// </summary>
		/// <param name="categoryLabels"></param>
		private void InitializeText( List<string> categoryLabels )
		{
			// The list must hold at least sixteen labels, in the order used here: the eleven named
			// categories, then Custom1 to Custom5. A shorter list makes the List indexer throw
			// ArgumentOutOfRangeException. Extra entries are ignored.
			int index = 0;
			// Setup checkboxes for category settings
			checkBoxPrintAnniversaries.Text = categoryLabels[index++];
			// Each assignment reads the current index and then advances it. For example,
			// Appointments gets element 1 and Custom1 gets element 11.
			checkBoxPrintAppointments.Text = categoryLabels[index++];
			checkBoxPrintBillsAndPayments.Text = categoryLabels[index++];
			checkBoxPrintBirthdays.Text = categoryLabels[index++];
			checkBoxPrintHolidays.Text = categoryLabels[index++];
			checkBoxPrintMeetings.Text = categoryLabels[index++];
			checkBoxPrintMiscellaneous.Text = categoryLabels[index++];
			checkBoxPrintSocialEngagements.Text = categoryLabels[index++];
			checkBoxPrintSpecialEvents.Text = categoryLabels[index++];
			checkBoxPrintTaskEvents.Text = categoryLabels[index++];
			checkBoxPrintTravel.Text = categoryLabels[index++];
			checkBoxPrintCustom1.Text = categoryLabels[index++];
			checkBoxPrintCustom2.Text = categoryLabels[index++];
			checkBoxPrintCustom3.Text = categoryLabels[index++];
			checkBoxPrintCustom4.Text = categoryLabels[index++];
			checkBoxPrintCustom5.Text = categoryLabels[index++];
		}

		#endregion Protected/Private Methods
		#region Creation Methods

		/// <summary>
		/// Create a dictionary entry given a string
		/// </summary>
		/// <param name="keyValuePair"></param>
		/// <returns></returns>
		private DictionaryEntry NewDictionaryEntry( string keyValuePair )
		{
			// The same string serves as both key and value, so the stored value and the shown text
			// are identical.
			return new DictionaryEntry( keyValuePair, keyValuePair );
		}
		#endregion Creation Methods
		#region Public Properties

		/// <summary>
		/// Print type choices
		/// </summary>
		public IList PrintTypeChoiceList
		{
			// The list is built once and cached. An empty SupportedPrintTypes array still leaves a
			// non-null, empty list, so it is never rebuilt.
			get
			{
				if ( m_printTypeChoiceList == null )
				{
					m_printTypeChoiceList = new ArrayList();

					PrintType[] printTypes = HomeAssistantSupport.SupportedPrintTypes;

					// GetUpperBound(0) is the last valid index, so the inclusive loop covers the
					// whole one-dimensional array; three supported types give indices 0, 1 and 2.
					for ( int index = 0; index <= printTypes.GetUpperBound( 0 ); index++ )
					{
						// The key is the PrintType value that is stored in the settings; the value
						// is the localized text shown in the combo box and tested in the selection
						// handler.
						m_printTypeChoiceList.Add( new DictionaryEntry( printTypes[index], HomeAssistantEnumerationText.PrintTypeToString( printTypes[index] ) ) );
					}
				}

				return m_printTypeChoiceList;
			}
		}

		/// <summary>
		/// Event grouping method choices
		/// </summary>
		public IList EventGroupingMethodChoiceList
		{
			get
			{
				// Built on first read like the print type list and reused afterwards; each entry
				// pairs an EventGroupingMethod with its display text.
				if ( m_eventGroupingMethodChoiceList == null )
				{
					m_eventGroupingMethodChoiceList = new ArrayList();

					EventGroupingMethod[] eventGroupingMethods = HomeAssistantSupport.SupportedEventGroupingMethods;

					// The inclusive upper bound visits every element of the supported grouping
					// methods array once, in array order, which is the order shown in the
					// drop-down list.
					for ( int index = 0; index <= eventGroupingMethods.GetUpperBound( 0 ); index++ )
					{
						m_eventGroupingMethodChoiceList.Add( new DictionaryEntry( eventGroupingMethods[index], HomeAssistantEnumerationText.EventGroupingMethodToString( eventGroupingMethods[index] ) ) );
					}
				}

				return m_eventGroupingMethodChoiceList;
			}
		}

		/// <summary>
		/// Task grouping method choices
		/// </summary>
		public IList TaskGroupingMethodChoiceList
		{
			get
			{
				// Built lazily and then cached; each entry pairs a TaskGroupingMethod with the
				// text returned by TaskGroupingMethodToString.
				if ( m_taskGroupingMethodChoiceList == null )
				{
					m_taskGroupingMethodChoiceList = new ArrayList();

					TaskGroupingMethod[] taskGroupingMethods = HomeAssistantSupport.SupportedTaskGroupingMethods;

					// As in the other choice lists, the loop runs from index 0 through
					// GetUpperBound(0) inclusive, so every supported task grouping method is added
					// in array order.
					for ( int index = 0; index <= taskGroupingMethods.GetUpperBound( 0 ); index++ )
					{
						m_taskGroupingMethodChoiceList.Add( new DictionaryEntry( taskGroupingMethods[index], HomeAssistantEnumerationText.TaskGroupingMethodToString( taskGroupingMethods[index] ) ) );
					}
				}

				return m_taskGroupingMethodChoiceList;
			}
		}

		/// <summary>
		/// PrintSettings
		/// </summary>
		private IPrintSettings PrintSettings
		{
			// Returns the object stored by BindTo, which is also the object the memento calls cast
			// to IMementoable; it is null before BindTo.
			get{ return m_printSettings; }
		}

		#endregion Public Properties

	}
}
