/*
 * Provides a user control with two modes over one shared set of included weekdays: counting the
 * days between a start and an end date, or moving the start date by a typed number of days. The
 * change handlers of the dates, checkboxes, tab, radio buttons, days text and units all call
 * Calculate. Calculate picks the mode from the selected tab, places the result label using scale
 * factors read from the host form, and shows either a count in the chosen unit or the resulting
 * date with its weekday. The weekday checkboxes and the lazily created WeekDays object mirror each
 * other: preset buttons change the object and push it to the boxes, and each box's handler writes
 * back and recalculates. Initialize must supply the host form before any recalculation, and the
 * IsInitialized flag keeps the constructor's unit selection from starting one.
 */
#region DateCalculatorControl

#region Microsoft using Directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WELBELIX.CommonLibrary.Windows.Forms.Controls;
#endregion

#region HomeAssistantControls
namespace HomeAssistantControls
{
	/// <summary>
	/// Date calculator control
    /// </summary>
    public class DateCalculatorControl : System.Windows.Forms.UserControl
    {
        #region Private Member Variables
        /// <summary>
        /// Each day checkbox mirrors one flag of m_WeekDays; its CheckedChanged handler copies the
        /// box state into that object and recalculates.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSunday;
        private System.Windows.Forms.CheckBox checkBoxMonday;
        private System.Windows.Forms.CheckBox checkBoxTuesday;
        private System.Windows.Forms.CheckBox checkBoxWednesday;
        private System.Windows.Forms.CheckBox checkBoxThursday;
        private System.Windows.Forms.CheckBox checkBoxFriday;
        private System.Windows.Forms.CheckBox checkBoxSaturday;
        /// <summary>
        /// The preset buttons change m_WeekDays as a whole and then push the new flags back onto
        /// the checkboxes.
        /// </summary>
        private System.Windows.Forms.Button buttonWeekends;
        private System.Windows.Forms.Button buttonWeekdays;
        private System.Windows.Forms.Button buttonEveryday;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartDate;
        private System.Windows.Forms.GroupBox groupBoxResult;
        private System.Windows.Forms.GroupBox groupBoxStartDate;
        private System.Windows.Forms.TabControl tabControlValue;
        private System.Windows.Forms.TabPage tabPageDate;
        private System.Windows.Forms.TabPage tabPageDays;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndDate;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.ComboBox comboBoxUnits;
        private IntegerTextBox textBoxDays;
        private System.Windows.Forms.GroupBox groupBoxDaysToInclude;
        private System.Windows.Forms.RadioButton radioButtonAdd;
        private System.Windows.Forms.RadioButton radioButtonSubtract;
        private System.Windows.Forms.Button buttonClearAll;
        private System.Windows.Forms.Button buttonInvert;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds the included days shared by the checkboxes and the date-difference calculation; it
        /// is created on first use by the WeekDays property, not here.
        /// </summary>
        private HomeAssistantLibrary.WeekDays m_WeekDays = null;
        /// <summary>
        /// Set by Initialize; it is the only source of the scale factors Calculate uses to place
        /// the result label, so it must be set before any recalculation.
        /// </summary>
        private DateCalculatorForm m_dateCalculatorForm = null;
        /// <summary>
        /// Stays false while the constructor runs, so the units combo's handler skips Calculate
        /// until the control is fully built.
        /// </summary>
        private bool m_isInitialized = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public DateCalculatorControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Initialize the week days.
            this.WeekDays.SetAsEveryDay();
            // Pushes the preset flags onto the boxes. Only boxes whose Checked value actually
            // changes raise CheckedChanged, and so reach Calculate.
            this.RefreshWeekDaysCheckBoxes();

            // Set the tab's background color.
            this.InitializeTabColor();

            // Initialize display.
            this.comboBoxUnits.Text = "Days";
            // Set only after the units text is assigned: assigning "Days" selects that item and
            // fires SelectedIndexChanged, whose handler must not calculate yet.
            this.IsInitialized = true;
        }
        #endregion

        #region Protected Methods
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
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxDaysToInclude = new System.Windows.Forms.GroupBox();
            this.buttonInvert = new System.Windows.Forms.Button();
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.buttonEveryday = new System.Windows.Forms.Button();
            this.buttonWeekdays = new System.Windows.Forms.Button();
            this.buttonWeekends = new System.Windows.Forms.Button();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            this.groupBoxStartDate = new System.Windows.Forms.GroupBox();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.groupBoxResult = new System.Windows.Forms.GroupBox();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            this.labelResult = new System.Windows.Forms.Label();
            this.tabControlValue = new System.Windows.Forms.TabControl();
            this.tabPageDate = new System.Windows.Forms.TabPage();
            this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
            this.tabPageDays = new System.Windows.Forms.TabPage();
            this.radioButtonSubtract = new System.Windows.Forms.RadioButton();
            this.radioButtonAdd = new System.Windows.Forms.RadioButton();
            this.textBoxDays = new IntegerTextBox();
            this.groupBoxDaysToInclude.SuspendLayout();
            this.groupBoxStartDate.SuspendLayout();
            this.groupBoxResult.SuspendLayout();
            this.tabControlValue.SuspendLayout();
            this.tabPageDate.SuspendLayout();
            this.tabPageDays.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDaysToInclude
            // 
            this.groupBoxDaysToInclude.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                 this.buttonInvert,
                                                                                                 this.buttonClearAll,
                                                                                                 this.buttonEveryday,
                                                                                                 this.buttonWeekdays,
                                                                                                 this.buttonWeekends,
                                                                                                 this.checkBoxSaturday,
                                                                                                 this.checkBoxFriday,
                                                                                                 this.checkBoxThursday,
                                                                                                 this.checkBoxWednesday,
                                                                                                 this.checkBoxTuesday,
                                                                                                 this.checkBoxMonday,
                                                                                                 this.checkBoxSunday});
            this.groupBoxDaysToInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxDaysToInclude.Location = new System.Drawing.Point(8, 8);
            this.groupBoxDaysToInclude.Name = "groupBoxDaysToInclude";
            this.groupBoxDaysToInclude.Size = new System.Drawing.Size(224, 208);
            this.groupBoxDaysToInclude.TabIndex = 0;
            this.groupBoxDaysToInclude.TabStop = false;
            this.groupBoxDaysToInclude.Text = "Days to include:";
            // 
            // buttonInvert
            // 
            this.buttonInvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonInvert.Location = new System.Drawing.Point(128, 120);
            this.buttonInvert.Name = "buttonInvert";
            this.buttonInvert.Size = new System.Drawing.Size(80, 24);
            this.buttonInvert.TabIndex = 10;
            this.buttonInvert.Text = "&Invert";
            this.buttonInvert.Click += new System.EventHandler(this.buttonInvert_Click);
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonClearAll.Location = new System.Drawing.Point(128, 152);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(80, 24);
            this.buttonClearAll.TabIndex = 11;
            this.buttonClearAll.Text = "&Clear All";
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // buttonEveryday
            // 
            this.buttonEveryday.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonEveryday.Location = new System.Drawing.Point(128, 88);
            this.buttonEveryday.Name = "buttonEveryday";
            this.buttonEveryday.Size = new System.Drawing.Size(80, 24);
            this.buttonEveryday.TabIndex = 9;
            this.buttonEveryday.Text = "&Every day";
            this.buttonEveryday.Click += new System.EventHandler(this.buttonEveryday_Click);
            // 
            // buttonWeekdays
            // 
            this.buttonWeekdays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonWeekdays.Location = new System.Drawing.Point(128, 56);
            this.buttonWeekdays.Name = "buttonWeekdays";
            this.buttonWeekdays.Size = new System.Drawing.Size(80, 24);
            this.buttonWeekdays.TabIndex = 8;
            this.buttonWeekdays.Text = "Week day&s";
            this.buttonWeekdays.Click += new System.EventHandler(this.buttonWeekdays_Click);
            // 
            // buttonWeekends
            // 
            this.buttonWeekends.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonWeekends.Location = new System.Drawing.Point(128, 24);
            this.buttonWeekends.Name = "buttonWeekends";
            this.buttonWeekends.Size = new System.Drawing.Size(80, 24);
            this.buttonWeekends.TabIndex = 7;
            this.buttonWeekends.Text = "Wee&kends";
            this.buttonWeekends.Click += new System.EventHandler(this.buttonWeekends_Click);
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.Checked = true;
            this.checkBoxSaturday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaturday.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxSaturday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBoxSaturday.Location = new System.Drawing.Point(16, 144);
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.TabIndex = 5;
            this.checkBoxSaturday.Text = "&Saturday";
            this.checkBoxSaturday.CheckedChanged += new System.EventHandler(this.checkBoxSaturday_CheckedChanged);
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.Checked = true;
            this.checkBoxFriday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFriday.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxFriday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBoxFriday.Location = new System.Drawing.Point(16, 120);
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.TabIndex = 4;
            this.checkBoxFriday.Text = "&Friday";
            this.checkBoxFriday.CheckedChanged += new System.EventHandler(this.checkBoxFriday_CheckedChanged);
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.Checked = true;
            this.checkBoxThursday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxThursday.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxThursday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBoxThursday.Location = new System.Drawing.Point(16, 96);
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.TabIndex = 3;
            this.checkBoxThursday.Text = "T&hursday";
            this.checkBoxThursday.CheckedChanged += new System.EventHandler(this.checkBoxThursday_CheckedChanged);
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.Checked = true;
            this.checkBoxWednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWednesday.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxWednesday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBoxWednesday.Location = new System.Drawing.Point(16, 72);
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.TabIndex = 2;
            this.checkBoxWednesday.Text = "&Wednesday";
            this.checkBoxWednesday.CheckedChanged += new System.EventHandler(this.checkBoxWednesday_CheckedChanged);
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.Checked = true;
            this.checkBoxTuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTuesday.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTuesday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBoxTuesday.Location = new System.Drawing.Point(16, 48);
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.TabIndex = 1;
            this.checkBoxTuesday.Text = "&Tuesday";
            this.checkBoxTuesday.CheckedChanged += new System.EventHandler(this.checkBoxTuesday_CheckedChanged);
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.Checked = true;
            this.checkBoxMonday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMonday.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxMonday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBoxMonday.Location = new System.Drawing.Point(16, 24);
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.TabIndex = 0;
            this.checkBoxMonday.Text = "&Monday";
            this.checkBoxMonday.CheckedChanged += new System.EventHandler(this.checkBoxMonday_CheckedChanged);
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.Checked = true;
            this.checkBoxSunday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSunday.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxSunday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBoxSunday.Location = new System.Drawing.Point(16, 168);
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.TabIndex = 6;
            this.checkBoxSunday.Text = "Sun&day";
            this.checkBoxSunday.CheckedChanged += new System.EventHandler(this.checkBoxSunday_CheckedChanged);
            // 
            // groupBoxStartDate
            // 
            this.groupBoxStartDate.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                            this.dateTimePickerStartDate});
            this.groupBoxStartDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxStartDate.Location = new System.Drawing.Point(240, 8);
            this.groupBoxStartDate.Name = "groupBoxStartDate";
            this.groupBoxStartDate.Size = new System.Drawing.Size(208, 56);
            this.groupBoxStartDate.TabIndex = 1;
            this.groupBoxStartDate.TabStop = false;
            this.groupBoxStartDate.Text = "Start date:";
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.CustomFormat = "";
            this.dateTimePickerStartDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(16, 24);
            this.dateTimePickerStartDate.MaxDate = new System.DateTime(2500, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(120, 21);
            this.dateTimePickerStartDate.TabIndex = 4;
            this.dateTimePickerStartDate.ValueChanged += new System.EventHandler(this.dateTimePickerStartDate_ValueChanged);
            // 
            // groupBoxResult
            // 
            this.groupBoxResult.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                         this.comboBoxUnits,
                                                                                         this.labelResult});
            this.groupBoxResult.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxResult.Location = new System.Drawing.Point(240, 152);
            this.groupBoxResult.Name = "groupBoxResult";
            this.groupBoxResult.Size = new System.Drawing.Size(208, 64);
            this.groupBoxResult.TabIndex = 3;
            this.groupBoxResult.TabStop = false;
            this.groupBoxResult.Text = "Result:";
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits.Items.AddRange(new object[] {
                                                               "Days",
                                                               "Weeks",
                                                               "Months",
                                                               "Years"});
            this.comboBoxUnits.Location = new System.Drawing.Point(128, 22);
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.Size = new System.Drawing.Size(64, 21);
            this.comboBoxUnits.TabIndex = 1;
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnits_SelectedIndexChanged);
            // 
            // labelResult
            // 
            this.labelResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelResult.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelResult.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelResult.ForeColor = System.Drawing.Color.Navy;
            this.labelResult.Location = new System.Drawing.Point(16, 24);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(104, 18);
            this.labelResult.TabIndex = 0;
            this.labelResult.Text = "1";
            this.labelResult.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabControlValue
            // 
            this.tabControlValue.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.tabPageDate,
                                                                                          this.tabPageDays});
            this.tabControlValue.Location = new System.Drawing.Point(240, 72);
            this.tabControlValue.Name = "tabControlValue";
            this.tabControlValue.SelectedIndex = 0;
            this.tabControlValue.Size = new System.Drawing.Size(208, 72);
            this.tabControlValue.TabIndex = 2;
            this.tabControlValue.SelectedIndexChanged += new System.EventHandler(this.tabControlValue_SelectedIndexChanged);
            // 
            // tabPageDate
            // 
            this.tabPageDate.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPageDate.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.dateTimePickerEndDate});
            this.tabPageDate.Location = new System.Drawing.Point(4, 22);
            this.tabPageDate.Name = "tabPageDate";
            this.tabPageDate.Size = new System.Drawing.Size(200, 46);
            this.tabPageDate.TabIndex = 0;
            this.tabPageDate.Text = "End Date";
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.CustomFormat = "";
            this.dateTimePickerEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dateTimePickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(12, 11);
            this.dateTimePickerEndDate.MaxDate = new System.DateTime(2500, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(120, 21);
            this.dateTimePickerEndDate.TabIndex = 5;
            this.dateTimePickerEndDate.ValueChanged += new System.EventHandler(this.dateTimePickerEndDate_ValueChanged);
            // 
            // tabPageDays
            // 
            this.tabPageDays.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPageDays.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.radioButtonSubtract,
                                                                                      this.radioButtonAdd,
                                                                                      this.textBoxDays});
            this.tabPageDays.Location = new System.Drawing.Point(4, 22);
            this.tabPageDays.Name = "tabPageDays";
            this.tabPageDays.Size = new System.Drawing.Size(200, 46);
            this.tabPageDays.TabIndex = 1;
            this.tabPageDays.Text = "Days";
            // 
            // radioButtonSubtract
            // 
            this.radioButtonSubtract.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonSubtract.Location = new System.Drawing.Point(56, 15);
            this.radioButtonSubtract.Name = "radioButtonSubtract";
            this.radioButtonSubtract.Size = new System.Drawing.Size(72, 16);
            this.radioButtonSubtract.TabIndex = 1;
            this.radioButtonSubtract.Text = "&Subtract";
            this.radioButtonSubtract.CheckedChanged += new System.EventHandler(this.radioButtonSubtract_CheckedChanged);
            // 
            // radioButtonAdd
            // 
            this.radioButtonAdd.Checked = true;
            this.radioButtonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonAdd.Location = new System.Drawing.Point(8, 15);
            this.radioButtonAdd.Name = "radioButtonAdd";
            this.radioButtonAdd.Size = new System.Drawing.Size(48, 16);
            this.radioButtonAdd.TabIndex = 0;
            this.radioButtonAdd.TabStop = true;
            this.radioButtonAdd.Text = "&Add";
            this.radioButtonAdd.CheckedChanged += new System.EventHandler(this.radioButtonAdd_CheckedChanged);
            // 
            // textBoxDays
            // 
            this.textBoxDays.Location = new System.Drawing.Point(128, 11);
            this.textBoxDays.MaxLength = 6;
            this.textBoxDays.Name = "textBoxDays";
            this.textBoxDays.Size = new System.Drawing.Size(64, 21);
            this.textBoxDays.TabIndex = 2;
            this.textBoxDays.Text = "0";
            this.textBoxDays.TextChanged += new System.EventHandler(this.textBoxDays_TextChanged);
            // 
            // DateCalculatorControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBoxResult,
                                                                          this.groupBoxStartDate,
                                                                          this.groupBoxDaysToInclude,
                                                                          this.tabControlValue});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "DateCalculatorControl";
            this.Size = new System.Drawing.Size(456, 224);
            this.groupBoxDaysToInclude.ResumeLayout(false);
            this.groupBoxStartDate.ResumeLayout(false);
            this.groupBoxResult.ResumeLayout(false);
            this.tabControlValue.ResumeLayout(false);
            this.tabPageDate.ResumeLayout(false);
            this.tabPageDays.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events
        /// <summary>
        /// Weekends button clicked event.
        /// </summary>
        private void buttonWeekends_Click(object sender, System.EventArgs e)
        {
            // Refresh days.
            this.WeekDays.SetAsWeekend();
            // The handler does not recalculate directly; any box whose state differs from the new
            // flags fires its own CheckedChanged, which recalculates. If no box changes, the shown
            // result already matches the flags.
            this.RefreshWeekDaysCheckBoxes();
        }

        /// <summary>
        /// Weekdays button clicked event.
        /// </summary>
        private void buttonWeekdays_Click(object sender, System.EventArgs e)
        {
            // Refresh days.
            this.WeekDays.SetAsWeekdays();
            this.RefreshWeekDaysCheckBoxes();
        }

        /// <summary>
        /// Everyday button clicked event.
        /// </summary>
        private void buttonEveryday_Click(object sender, System.EventArgs e)
        {
            // Refresh days.
            this.WeekDays.SetAsEveryDay();
            this.RefreshWeekDaysCheckBoxes();
        }

        /// <summary>
        /// Invert button clicked event.
        /// </summary>
        private void buttonInvert_Click(object sender, System.EventArgs e)
        {
            // Refresh days.
            this.WeekDays.Invert();
            // Follows the same pattern as the other presets: the object changes first, then the
            // boxes are synchronised from it.
            this.RefreshWeekDaysCheckBoxes();
        }

        /// <summary>
        /// Clear All button clicked event.
        /// </summary>
        private void buttonClearAll_Click(object sender, System.EventArgs e)
        {
            // Refresh days.
            this.WeekDays.ClearAll();
            this.RefreshWeekDaysCheckBoxes();
        }

        /// <summary>
        /// End date value changed event.
        /// </summary>
        private void dateTimePickerEndDate_ValueChanged(object sender, System.EventArgs e)
        {
            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Start date value changed event.
        /// </summary>
        private void dateTimePickerStartDate_ValueChanged(object sender, System.EventArgs e)
        {
            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Sunday checked changed event.
        /// </summary>
        private void checkBoxSunday_CheckedChanged(object sender, System.EventArgs e)
        {
            // The box state is written into the shared object before Calculate runs, so the
            // calculation sees the new set. When a refresh from WeekDays triggers this handler,
            // the value written equals the one already stored.
            this.WeekDays.Sunday = this.checkBoxSunday.Checked;

            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Monday checked changed event.
        /// </summary>
        private void checkBoxMonday_CheckedChanged(object sender, System.EventArgs e)
        {
            this.WeekDays.Monday = this.checkBoxMonday.Checked;

            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Tuesday checked changed event.
        /// </summary>
        private void checkBoxTuesday_CheckedChanged(object sender, System.EventArgs e)
        {
            this.WeekDays.Tuesday = this.checkBoxTuesday.Checked;

            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Wednesday checked changed event.
        /// </summary>
        private void checkBoxWednesday_CheckedChanged(object sender, System.EventArgs e)
        {
            this.WeekDays.Wednesday = this.checkBoxWednesday.Checked;

            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Thursday checked changed event.
        /// </summary>
        private void checkBoxThursday_CheckedChanged(object sender, System.EventArgs e)
        {
            this.WeekDays.Thursday = this.checkBoxThursday.Checked;

            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Friday checked changed event.
        /// </summary>
        private void checkBoxFriday_CheckedChanged(object sender, System.EventArgs e)
        {
            this.WeekDays.Friday = this.checkBoxFriday.Checked;

            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Saturday checked changed event.
        /// </summary>
        private void checkBoxSaturday_CheckedChanged(object sender, System.EventArgs e)
        {
            this.WeekDays.Saturday = this.checkBoxSaturday.Checked;

            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Days text changed event.
        /// </summary>
        private void textBoxDays_TextChanged(object sender, System.EventArgs e)
        {
            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Units selected index changed event.
        /// </summary>
        private void comboBoxUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Do the calculation if we are initialized.
            if (this.IsInitialized)
            {
                // Skipped during construction, when the host form that supplies the scale factors
                // has not been set.
                this.Calculate();
            }
        }

        /// <summary>
        /// Tab selected index changed event.
        /// </summary>
        private void tabControlValue_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Add radio button checked event.
        /// </summary>
        private void radioButtonAdd_CheckedChanged(object sender, System.EventArgs e)
        {
            // Do the calculation.
            this.Calculate();
        }

        /// <summary>
        /// Subtract radio button checked event.
        /// </summary>
        private void radioButtonSubtract_CheckedChanged(object sender, System.EventArgs e)
        {
            // Do the calculation.
            this.Calculate();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Initialize the display.
        /// </summary>
        public void Initialize(DateCalculatorForm dateCalculatorForm)
        {
            // Must be called before any handler reaches Calculate, because the scale-factor
            // properties read through this form reference.
            m_dateCalculatorForm = dateCalculatorForm;
        }

        /// <summary>
        /// Intializes the tab's background color.
        /// </summary>
        private void InitializeTabColor()
        {
            // If we are not on a Windows XP system, need to reset the tab's background color to match the theme.
            if (!WELBELIX.CommonLibrary.EnvironmentLibrary.GetIsWindowsXPOrSibling())
            {
                // Overrides the ControlLightLight background that the designer gives both tab
                // pages.
                this.tabPageDate.BackColor = System.Drawing.SystemColors.Control;
                this.tabPageDays.BackColor = System.Drawing.SystemColors.Control;
            }
        }

        /// <summary>
        /// Set check boxes to match week days.
        /// </summary>
        private void RefreshWeekDaysCheckBoxes()
        {
            // Each assignment raises that box's CheckedChanged only when the value differs, so one
            // refresh can trigger up to seven recalculations.
            this.checkBoxSunday.Checked = this.WeekDays.Sunday;
            this.checkBoxMonday.Checked = this.WeekDays.Monday;
            this.checkBoxTuesday.Checked = this.WeekDays.Tuesday;
            this.checkBoxWednesday.Checked = this.WeekDays.Wednesday;
            this.checkBoxThursday.Checked = this.WeekDays.Thursday;
            this.checkBoxFriday.Checked = this.WeekDays.Friday;
            this.checkBoxSaturday.Checked = this.WeekDays.Saturday;
        }

        /// <summary>
        /// Calculate the result.
        /// </summary>
        private void Calculate()
        {
            // If we are in Date selection mode, calculate with dates.
            if (this.tabControlValue.SelectedIndex == 0)
            {
                // Enable all day selection.
                this.groupBoxDaysToInclude.Enabled = true;
                // The units choice only applies to a day count, so it is shown only in
                // date-difference mode.
                this.comboBoxUnits.Visible = true;

                // Initialize result positioning.
                this.labelResult.Location = new Point((int)(16 * this.AutoScaleFactorX), (int)(24 * this.AutoScaleFactorY));
                // The base layout is scaled by the host form's factors and then truncated: with
                // both factors at 1.25, the label is placed at (20, 30) with size 132 x 22.
                this.labelResult.Size = new Size((int)(106 * this.AutoScaleFactorX), (int)(18 * this.AutoScaleFactorY));

                // Calculate with dates.
                this.FormatResult(HomeAssistantLibrary.DateCalculator.DateDifferenceInDays(this.dateTimePickerStartDate.Value, this.dateTimePickerEndDate.Value, this.WeekDays));
            }
            else
            {
                // Disable all day selection.
                this.groupBoxDaysToInclude.Enabled = false;
                // Hidden because this mode shows a date, not a count that units could convert.
                this.comboBoxUnits.Visible = false;

                // Initialize result positioning.
                this.labelResult.Location = new Point((int)(16 * this.AutoScaleFactorX), (int)(20 * this.AutoScaleFactorY));
                // Enlarged to fit the two-line text, a short date with the weekday name in
                // parentheses below it.
                this.labelResult.Size = new Size((int)(176 * this.AutoScaleFactorX), (int)(32 * this.AutoScaleFactorY));

                // Calculate with days.
                int days = 0;
                // Text that IsWholeNumber rejects, such as empty text, counts as 0 days. MaxLength
                // 6 limits the text to six characters before parsing.
                if (!WELBELIX.CommonLibrary.StringLibrary.IsWholeNumber(this.textBoxDays.Text)) {days = 0;}
                else {days = int.Parse(this.textBoxDays.Text);}

                // Set the subtract flag.
                if (this.radioButtonSubtract.Checked) {days = -days;}

                // Get the new date.
                DateTime newDate = HomeAssistantLibrary.DateCalculator.GetNewDate(this.dateTimePickerStartDate.Value, days);

                // Format and display.
                this.labelResult.Text = newDate.ToShortDateString() + "\n" + "(" + newDate.DayOfWeek.ToString() + ")";
            }
        }

        /// <summary>
        /// Format the result based on the displayed units.
        /// </summary>
        /// <param name="days">Number of days.</param>
        private void FormatResult(int days)
        {
            // Format result depending on the selected units.
            switch (this.comboBoxUnits.Text)
            {
                // The case labels must match the combo's item texts exactly. If the text matches
                // none of them, the label keeps its previous text.
                case "Days":
                    // Formats with group separators and no decimals, so 1234 days shows as "1,234"
                    // (the separator follows the current culture).
                    this.labelResult.Text = days.ToString("#,##0");
                    break;
                case "Weeks":
                    // With two decimals, 10 days gives 10 / 7 = 1.428… and shows as "1.43".
                    this.labelResult.Text = ((double)days / 7).ToString("#,##0.00");
                    break;
                case "Months":
                    // Divides by 365 / 12, the average month length: 10 days gives 0.3287… and
                    // shows as "0.329".
                    this.labelResult.Text = ((double)days / 30.416666666666668).ToString("#,##0.000");
                    break;
                case "Years":
                    // Uses a fixed 365-day year with no leap-day adjustment: 10 days gives 0.0273…
                    // and shows as "0.027".
                    this.labelResult.Text = ((double)days / 365).ToString("#,##0.000");
                    break;
            }
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// WeekDays object.
        /// </summary>
        private HomeAssistantLibrary.WeekDays WeekDays
        {
            get
            {
                // The first read, in the constructor, creates the object. Every later read returns
                // the same instance, so all handlers share one set of flags.
                if (m_WeekDays == null)
                {
                    m_WeekDays = new HomeAssistantLibrary.WeekDays();
                }
                return m_WeekDays;
            }
        }

        /// <summary>
        /// DateCalculatorForm object.
        /// </summary>
        private DateCalculatorForm DateCalculatorForm
        {
            get {return m_dateCalculatorForm;}
        }

        /// <summary>
        /// AutoScaleFactorX.
        /// </summary>
        private float AutoScaleFactorX
        {
            // This dereferences the form reference, so it throws NullReferenceException if read
            // before Initialize has supplied the form.
            get {return this.DateCalculatorForm.ScaleFactorX;}
        }

        /// <summary>
        /// AutoScaleFactorY.
        /// </summary>
        private float AutoScaleFactorY
        {
            get {return this.DateCalculatorForm.ScaleFactorY;}
        }

        /// <summary>
        /// Control is initialized?.
        /// </summary>
        private bool IsInitialized
        {
            // Assigned once, at the end of the constructor. It is never reset to false.
            set {m_isInitialized = value;}
            get {return m_isInitialized;}
        }
        #endregion
    }
}
#endregion
#endregion
