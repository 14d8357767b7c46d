/*
 * A user control for editing an event object, with a way to undo the edits. BindTo stores the
 * event, takes a memento snapshot of it and then binds each editor control to a property of the
 * event. It uses the event's schedule, rule-based schedule and status interfaces for those
 * bindings. The combo boxes take their entries from four choice-list properties, each built lazily
 * from a FormLibrary array as (enum key, display text) pairs. RestoreOriginalState writes the
 * snapshot back into the event, so BindTo must run first. Dispose clears most of the data bindings
 * before the base disposal runs.
 */
namespace HomeAssistantControls
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// EventEditorControl binds the properties of an event to the controls of an editor
	/// and can restore the event's original state if editing is cancelled.
	/// </summary>
	public class EventEditorControl : System.Windows.Forms.UserControl
	{
		private Label labelReferenceDate;
		private DateTimePicker dateTimePickerReferenceDate;
		private Label labelNoticePeriod;
		private ComboBox comboBoxRecurrenceInterval;
		private TextBox textBoxLabel;
		private TextBox textBoxNoticePeriod;
		private CheckBox checkBoxIsPublic;
		private GroupBox groupBoxLabel;
		private GroupBox groupBoxStatus;
		private ComboBox comboBoxEveryValue;
		private ComboBox comboBoxDayOfWeekValue;
		private ComboBox comboBoxMonthValue;
		private Label labelInMonth;
		private GroupBox groupBoxEventSchedule;
		private Label labelRecurrenceInterval;
		private Label labelOccursEvery;
		private GroupBox groupBoxRuleBasedSettings;
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and the null check in
		/// Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The event being edited; it is null until BindTo assigns it.
		/// </summary>
		private HomeAssistantLibrary.IEvent m_eventObject = null;
		/// <summary>
		/// Snapshot of the event, taken in BindTo before any control is bound, so it holds the
		/// values from before editing.
		/// </summary>
		private WELBELIX.CommonLibrary.Interfaces.IMemento m_originalState = null;
		/// <summary>
		/// Lazily built caches behind the four choice-list properties; each list is built once per
		/// control instance and then reused.
		/// </summary>
		private IList m_recurrenceIntervalList = null;
		private IList m_daysOfWeekChoiceList = null;
		private IList m_ruleEveryValueChoiceList = null;
		private IList m_ruleMonthValueChoiceList = null;

		/// <summary>
		/// EventEditorControl constructor.
		/// </summary>
		public EventEditorControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// (Dispose:) Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Bindings are cleared before the base disposal so the controls stop referencing
				// the event; this runs only when disposing is true.
				DisposeBindings();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// (InitializeComponent(Designer): Required method for Designer support -- do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelReferenceDate = new System.Windows.Forms.Label();
			this.dateTimePickerReferenceDate = new System.Windows.Forms.DateTimePicker();
			this.labelNoticePeriod = new System.Windows.Forms.Label();
			this.comboBoxRecurrenceInterval = new System.Windows.Forms.ComboBox();
			this.textBoxLabel = new System.Windows.Forms.TextBox();
			this.textBoxNoticePeriod = new System.Windows.Forms.TextBox();
			this.checkBoxIsPublic = new System.Windows.Forms.CheckBox();
			this.groupBoxLabel = new System.Windows.Forms.GroupBox();
			this.groupBoxEventSchedule = new System.Windows.Forms.GroupBox();
			this.labelRecurrenceInterval = new System.Windows.Forms.Label();
			this.groupBoxRuleBasedSettings = new System.Windows.Forms.GroupBox();
			this.comboBoxEveryValue = new System.Windows.Forms.ComboBox();
			this.labelOccursEvery = new System.Windows.Forms.Label();
			this.comboBoxDayOfWeekValue = new System.Windows.Forms.ComboBox();
			this.comboBoxMonthValue = new System.Windows.Forms.ComboBox();
			this.labelInMonth = new System.Windows.Forms.Label();
			this.groupBoxStatus = new System.Windows.Forms.GroupBox();
			this.groupBoxLabel.SuspendLayout();
			this.groupBoxEventSchedule.SuspendLayout();
			this.groupBoxRuleBasedSettings.SuspendLayout();
			this.groupBoxStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelReferenceDate
			// 
			this.labelReferenceDate.FlatStyle = FlatStyle.System;
			this.labelReferenceDate.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelReferenceDate.Location = new System.Drawing.Point(16, 24);
			this.labelReferenceDate.Name = "labelReferenceDate";
			this.labelReferenceDate.Size = new System.Drawing.Size(120, 16);
			this.labelReferenceDate.TabIndex = 0;
			this.labelReferenceDate.Text = "Beginning Date:";
			this.labelReferenceDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateTimePickerReferenceDate
			// 
			this.dateTimePickerReferenceDate.CustomFormat = "";
			this.dateTimePickerReferenceDate.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.dateTimePickerReferenceDate.Format = DateTimePickerFormat.Short;
			this.dateTimePickerReferenceDate.Location = new System.Drawing.Point(16, 40);
			this.dateTimePickerReferenceDate.MaxDate = new System.DateTime(2500, 12, 31, 0, 0, 0, 0);
			this.dateTimePickerReferenceDate.Name = "dateTimePickerReferenceDate";
			this.dateTimePickerReferenceDate.Size = new System.Drawing.Size(112, 21);
			this.dateTimePickerReferenceDate.TabIndex = 1;
			// 
			// labelNoticePeriod
			// 
			this.labelNoticePeriod.FlatStyle = FlatStyle.System;
			this.labelNoticePeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelNoticePeriod.Location = new System.Drawing.Point(136, 24);
			this.labelNoticePeriod.Name = "labelNoticePeriod";
			this.labelNoticePeriod.Size = new System.Drawing.Size(120, 16);
			this.labelNoticePeriod.TabIndex = 2;
			this.labelNoticePeriod.Text = "Notice Period (days):";
			this.labelNoticePeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxRecurrenceInterval
			// 
			this.comboBoxRecurrenceInterval.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxRecurrenceInterval.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxRecurrenceInterval.Location = new System.Drawing.Point(256, 40);
			this.comboBoxRecurrenceInterval.MaxDropDownItems = 12;
			this.comboBoxRecurrenceInterval.Name = "comboBoxRecurrenceInterval";
			this.comboBoxRecurrenceInterval.Size = new System.Drawing.Size(112, 21);
			this.comboBoxRecurrenceInterval.TabIndex = 5;
			this.comboBoxRecurrenceInterval.SelectedIndexChanged += new EventHandler(this.comboBoxRecurrenceInterval_SelectedIndexChanged);
			// 
			// textBoxLabel
			// 
			this.textBoxLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxLabel.Location = new System.Drawing.Point(8, 24);
			this.textBoxLabel.Multiline = true;
			this.textBoxLabel.Name = "textBoxLabel";
			this.textBoxLabel.ScrollBars = ScrollBars.Vertical;
			this.textBoxLabel.Size = new System.Drawing.Size(368, 88);
			this.textBoxLabel.TabIndex = 0;
			this.textBoxLabel.Text = "";
			// 
			// textBoxNoticePeriod
			// 
			this.textBoxNoticePeriod.Location = new System.Drawing.Point(136, 40);
			this.textBoxNoticePeriod.Name = "textBoxNoticePeriod";
			this.textBoxNoticePeriod.Size = new System.Drawing.Size(112, 21);
			this.textBoxNoticePeriod.TabIndex = 3;
			this.textBoxNoticePeriod.Text = "";
			// 
			// checkBoxIsPublic
			// 
			this.checkBoxIsPublic.FlatStyle = FlatStyle.System;
			this.checkBoxIsPublic.Location = new System.Drawing.Point(16, 24);
			this.checkBoxIsPublic.Name = "checkBoxIsPublic";
			this.checkBoxIsPublic.Size = new System.Drawing.Size(360, 16);
			this.checkBoxIsPublic.TabIndex = 1;
			this.checkBoxIsPublic.Text = "Is &Public? (Shared)";
			// 
			// groupBoxLabel
			// 
			this.groupBoxLabel.Controls.Add(this.textBoxLabel);
			this.groupBoxLabel.FlatStyle = FlatStyle.System;
			this.groupBoxLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxLabel.Location = new System.Drawing.Point(8, 8);
			this.groupBoxLabel.Name = "groupBoxLabel";
			this.groupBoxLabel.Size = new System.Drawing.Size(384, 120);
			this.groupBoxLabel.TabIndex = 0;
			this.groupBoxLabel.TabStop = false;
			this.groupBoxLabel.Text = "Event Label:";
			// 
			// groupBoxEventSchedule
			// 
			this.groupBoxEventSchedule.Controls.Add(this.labelRecurrenceInterval);
			this.groupBoxEventSchedule.Controls.Add(this.comboBoxRecurrenceInterval);
			this.groupBoxEventSchedule.Controls.Add(this.labelNoticePeriod);
			this.groupBoxEventSchedule.Controls.Add(this.labelReferenceDate);
			this.groupBoxEventSchedule.Controls.Add(this.textBoxNoticePeriod);
			this.groupBoxEventSchedule.Controls.Add(this.dateTimePickerReferenceDate);
			this.groupBoxEventSchedule.FlatStyle = FlatStyle.System;
			this.groupBoxEventSchedule.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxEventSchedule.Location = new System.Drawing.Point(8, 136);
			this.groupBoxEventSchedule.Name = "groupBoxEventSchedule";
			this.groupBoxEventSchedule.Size = new System.Drawing.Size(384, 80);
			this.groupBoxEventSchedule.TabIndex = 1;
			this.groupBoxEventSchedule.TabStop = false;
			this.groupBoxEventSchedule.Text = "Event Schedule:";
			// 
			// labelRecurrenceInterval
			// 
			this.labelRecurrenceInterval.FlatStyle = FlatStyle.System;
			this.labelRecurrenceInterval.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRecurrenceInterval.Location = new System.Drawing.Point(256, 24);
			this.labelRecurrenceInterval.Name = "labelRecurrenceInterval";
			this.labelRecurrenceInterval.Size = new System.Drawing.Size(112, 16);
			this.labelRecurrenceInterval.TabIndex = 4;
			this.labelRecurrenceInterval.Text = "Recurrence Interval:";
			this.labelRecurrenceInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxRuleBasedSettings
			// 
			this.groupBoxRuleBasedSettings.Controls.Add(this.comboBoxEveryValue);
			this.groupBoxRuleBasedSettings.Controls.Add(this.labelOccursEvery);
			this.groupBoxRuleBasedSettings.Controls.Add(this.comboBoxDayOfWeekValue);
			this.groupBoxRuleBasedSettings.Controls.Add(this.comboBoxMonthValue);
			this.groupBoxRuleBasedSettings.Controls.Add(this.labelInMonth);
			this.groupBoxRuleBasedSettings.FlatStyle = FlatStyle.System;
			this.groupBoxRuleBasedSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxRuleBasedSettings.Location = new System.Drawing.Point(8, 224);
			this.groupBoxRuleBasedSettings.Name = "groupBoxRuleBasedSettings";
			this.groupBoxRuleBasedSettings.Size = new System.Drawing.Size(384, 80);
			this.groupBoxRuleBasedSettings.TabIndex = 2;
			this.groupBoxRuleBasedSettings.TabStop = false;
			this.groupBoxRuleBasedSettings.Text = "Rule Based Settings:";
			// 
			// comboBoxEveryValue
			// 
			this.comboBoxEveryValue.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxEveryValue.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxEveryValue.Location = new System.Drawing.Point(16, 40);
			this.comboBoxEveryValue.Name = "comboBoxEveryValue";
			this.comboBoxEveryValue.Size = new System.Drawing.Size(112, 21);
			this.comboBoxEveryValue.TabIndex = 1;
			// 
			// labelOccursEvery
			// 
			this.labelOccursEvery.FlatStyle = FlatStyle.System;
			this.labelOccursEvery.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOccursEvery.Location = new System.Drawing.Point(16, 24);
			this.labelOccursEvery.Name = "labelOccursEvery";
			this.labelOccursEvery.Size = new System.Drawing.Size(112, 16);
			this.labelOccursEvery.TabIndex = 0;
			this.labelOccursEvery.Text = "Occurs every:";
			this.labelOccursEvery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxDayOfWeekValue
			// 
			this.comboBoxDayOfWeekValue.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDayOfWeekValue.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxDayOfWeekValue.Location = new System.Drawing.Point(136, 40);
			this.comboBoxDayOfWeekValue.Name = "comboBoxDayOfWeekValue";
			this.comboBoxDayOfWeekValue.Size = new System.Drawing.Size(112, 21);
			this.comboBoxDayOfWeekValue.TabIndex = 2;
			// 
			// comboBoxMonthValue
			// 
			this.comboBoxMonthValue.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxMonthValue.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxMonthValue.Location = new System.Drawing.Point(256, 40);
			this.comboBoxMonthValue.MaxDropDownItems = 14;
			this.comboBoxMonthValue.Name = "comboBoxMonthValue";
			this.comboBoxMonthValue.Size = new System.Drawing.Size(112, 21);
			this.comboBoxMonthValue.TabIndex = 4;
			// 
			// labelInMonth
			// 
			this.labelInMonth.FlatStyle = FlatStyle.System;
			this.labelInMonth.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelInMonth.Location = new System.Drawing.Point(256, 24);
			this.labelInMonth.Name = "labelInMonth";
			this.labelInMonth.Size = new System.Drawing.Size(112, 16);
			this.labelInMonth.TabIndex = 3;
			this.labelInMonth.Text = "in:";
			this.labelInMonth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxStatus
			// 
			this.groupBoxStatus.Controls.Add(this.checkBoxIsPublic);
			this.groupBoxStatus.FlatStyle = FlatStyle.System;
			this.groupBoxStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxStatus.Location = new System.Drawing.Point(8, 312);
			this.groupBoxStatus.Name = "groupBoxStatus";
			this.groupBoxStatus.Size = new System.Drawing.Size(384, 56);
			this.groupBoxStatus.TabIndex = 3;
			this.groupBoxStatus.TabStop = false;
			this.groupBoxStatus.Text = "Event Status:";
			// 
			// EventEditorControl
			// 
			this.Controls.Add(this.groupBoxEventSchedule);
			this.Controls.Add(this.groupBoxLabel);
			this.Controls.Add(this.groupBoxStatus);
			this.Controls.Add(this.groupBoxRuleBasedSettings);
			this.Name = "EventEditorControl";
			this.Size = new System.Drawing.Size(400, 376);
			this.groupBoxLabel.ResumeLayout(false);
			this.groupBoxEventSchedule.ResumeLayout(false);
			this.groupBoxRuleBasedSettings.ResumeLayout(false);
			this.groupBoxStatus.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// (comboBoxRecurrenceInterval_SelectedIndexChanged) Enable the rule based settings only
		/// for a rule based recurrence interval.
		/// </summary>
		private void comboBoxRecurrenceInterval_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The match is on display text: the choice list shows each interval through
			// RecurrenceIntervalToString, so the Text equals this string only when RuleBased is
			// selected.
			if(comboBoxRecurrenceInterval.Text ==
				HomeAssistantLibrary.EnumerationText.RecurrenceIntervalToString(
				HomeAssistantLibrary.RecurrenceInterval.RuleBased))
			{
				this.groupBoxRuleBasedSettings.Enabled = true;
				// The rule-based group and the reference date picker are kept opposite: whenever
				// one is enabled, the other is disabled.
				this.dateTimePickerReferenceDate.Enabled = false;
			}
			else
			{
				this.groupBoxRuleBasedSettings.Enabled = false;
				this.dateTimePickerReferenceDate.Enabled = true;
			}
		}

		/// <summary>
		/// (BindTo:) Bind the input stream to this event's associated controls.  Also,
		/// save a copy of the input event object that can be used for restoring original
		/// state if user cancels editing.
		/// </summary>
		public void BindTo(HomeAssistantLibrary.IEvent eventObject)
		{
			this.EventObject = eventObject;
			// The snapshot is taken before any binding exists, so no control value can reach the
			// event first; the cast throws if the event does not implement IMementoable.
			this.OriginalState = ((HomeAssistantLibrary.IMementoable)this.EventObject).CreateMemento();

			textBoxLabel.DataBindings.Add(new Binding("Text", this.EventObject, "Label"));

			// This is a hard cast, so every event passed to BindTo must implement IEventSchedule.
			HomeAssistantLibrary.IEventSchedule eventScheduleObjet =
				(HomeAssistantLibrary.IEventSchedule)this.EventObject;

			dateTimePickerReferenceDate.DataBindings.Add(new Binding("Value", 
				eventScheduleObjet, "ReferenceDate"));
			textBoxNoticePeriod.DataBindings.Add(new Binding("Text", 
				eventScheduleObjet, "NoticePeriod"));
			// DisplayMember and ValueMember are set before the DataSource binding, so each
			// DictionaryEntry shows its Value text and SelectedValue maps to its Key.
			comboBoxRecurrenceInterval.DisplayMember = "Value";
			comboBoxRecurrenceInterval.ValueMember = "Key";
			// Binding DataSource to this control reads RecurrenceIntervalChoiceList, which builds
			// the list on first access; the list is bound before SelectedValue so the selection
			// has entries to match.
			comboBoxRecurrenceInterval.DataBindings.Add(
				new Binding("DataSource", this, "RecurrenceIntervalChoiceList"));
			comboBoxRecurrenceInterval.DataBindings.Add(new Binding("SelectedValue", 
				eventScheduleObjet, "RecurrenceInterval"));

			HomeAssistantLibrary.IRuleBasedEventSchedule ruleBasedEvent;
			// The three rule combo boxes are bound only for rule-based events; otherwise they keep
			// no data source and no selection binding.
			if(this.EventObject is HomeAssistantLibrary.IRuleBasedEventSchedule)
			{
				ruleBasedEvent = (HomeAssistantLibrary.IRuleBasedEventSchedule)this.EventObject;

				comboBoxEveryValue.DisplayMember = "Value";
				comboBoxEveryValue.ValueMember = "Key";
				comboBoxEveryValue.DataBindings.Add(new Binding("DataSource", 
					this, "RuleEveryValueChoiceList"));
				comboBoxEveryValue.DataBindings.Add(new Binding("SelectedValue", 
					ruleBasedEvent, "RuleEveryValue"));

				comboBoxDayOfWeekValue.DisplayMember = "Value";
				comboBoxDayOfWeekValue.ValueMember = "Key";
				comboBoxDayOfWeekValue.DataBindings.Add(new Binding("DataSource", 
					this, "DaysOfWeekChoiceList"));
				comboBoxDayOfWeekValue.DataBindings.Add(new Binding("SelectedValue", 
					ruleBasedEvent, "RuleDayOfTheWeek"));

				comboBoxMonthValue.DisplayMember = "Value";
				comboBoxMonthValue.ValueMember = "Key";
				comboBoxMonthValue.DataBindings.Add(new Binding("DataSource", 
					this, "RuleMonthValueChoiceList"));
				comboBoxMonthValue.DataBindings.Add(new Binding("SelectedValue", 
					ruleBasedEvent, "RuleMonthValue"));
			}

			// For yearly events the interval combo box is still bound but is disabled, so the
			// interval cannot be changed from here.
			if(eventObject is HomeAssistantLibrary.IYearlyEvent)
			{
				this.comboBoxRecurrenceInterval.Enabled = false;
			}

			// This is a hard cast, so the event must also implement IEventStatus.
			HomeAssistantLibrary.IEventStatus eventStatusObject =
				(HomeAssistantLibrary.IEventStatus)this.EventObject;

			this.checkBoxIsPublic.DataBindings.Add(new Binding("Checked", 
				eventStatusObject, "IsPublic"));

			// This reads eventObject.Manager directly, so the event must have a manager; only the
			// label caption changes for the Birthdays manager type.
			if(eventObject.Manager.EventManagerType == HomeAssistantLibrary.EventManagerType.Birthdays)
			{
				labelReferenceDate.Text = "Birth date:";
			}
		}

		/// <summary>
		/// (RestoreOriginalState:) Restore the original version of the event object.
		/// </summary>
		public void RestoreOriginalState()
		{
			((HomeAssistantLibrary.IMementoable)this.EventObject).SetMemento(this.OriginalState);
		}

		/// <summary>
		/// (DisposeBindings:) Clear all bindings.
		/// </summary>
		private void DisposeBindings()
		{
			// The listed controls drop their bindings; a control is not listed here only if it has
			// none to drop.
			textBoxLabel.DataBindings.Clear();

			dateTimePickerReferenceDate.DataBindings.Clear();
			textBoxNoticePeriod.DataBindings.Clear();
			checkBoxIsPublic.DataBindings.Clear();
			comboBoxEveryValue.DataBindings.Clear();
			comboBoxDayOfWeekValue.DataBindings.Clear();
			comboBoxMonthValue.DataBindings.Clear();
		}

		/// <summary>
		/// (Property:RecurrenceIntervalChoiceList:) Get/create recurrence interval combobox choice
		/// list.  A list of (key, value) == (interval, display text) entries.
		/// </summary>
		public IList RecurrenceIntervalChoiceList
		{
			get
			{
				// Built on first read. For example, three supported intervals give three
				// DictionaryEntry items, each pairing the enum value as Key with its display text
				// as Value.
				if(m_recurrenceIntervalList == null)
				{
					m_recurrenceIntervalList = new ArrayList();

					HomeAssistantLibrary.RecurrenceInterval[] supportedIntervals =
						FormLibrary.SupportedRecurrenceIntervals;

					// GetUpperBound(0) is Length minus one, so the loop visits every element; an
					// empty array gives -1 and leaves the list empty.
					for(int i = 0; i <= supportedIntervals.GetUpperBound(0); i++)
					{
						m_recurrenceIntervalList.Add(new DictionaryEntry(
							supportedIntervals[i], 
							HomeAssistantLibrary.EnumerationText.RecurrenceIntervalToString(
							supportedIntervals[i])));
					}
				}

				return m_recurrenceIntervalList;
			}
		}
	
		/// <summary>
		/// (Property:DaysOfWeekChoiceList:) Get/create days of the week combobox choice
		/// list.  A list of (key, value) == (day of week, display text) entries.
		/// </summary>
		public IList DaysOfWeekChoiceList
		{
			get
			{
				if(m_daysOfWeekChoiceList == null)
				{
					m_daysOfWeekChoiceList = new ArrayList();

					DayOfWeek[] supportedDaysOfWeek = FormLibrary.SupportedDaysOfWeek;

					for(int i = 0; i <= supportedDaysOfWeek.GetUpperBound(0); i++)
					{
						// The display text is the enum name, so DayOfWeek.Monday appears as
						// "Monday".
						m_daysOfWeekChoiceList.Add(new DictionaryEntry(
							supportedDaysOfWeek[i], 
							supportedDaysOfWeek[i].ToString()));
					}
				}

				return m_daysOfWeekChoiceList;
			}
		}

		/// <summary>
		/// (Property:RuleEveryValueChoiceList:) Get/create rule-base event 'every value' combobox choice
		/// list.  A list of (key, value) == (every value, display text) entries.
		/// </summary>
		public IList RuleEveryValueChoiceList
		{
			get
			{
				if(m_ruleEveryValueChoiceList == null)
				{
					m_ruleEveryValueChoiceList = new ArrayList();

					HomeAssistantLibrary.RuleEveryValue[] ruleEveryValues =
						FormLibrary.SupportedRuleEveryValues;

					for(int i = 0; i <= ruleEveryValues.GetUpperBound(0); i++)
					{
						// The display text comes from RuleEveryValueToString, while the key stays
						// the enum value that is bound to RuleEveryValue.
						m_ruleEveryValueChoiceList.Add(new DictionaryEntry(
							ruleEveryValues[i], 
							HomeAssistantLibrary.EnumerationText.RuleEveryValueToString(ruleEveryValues[i])));
					}
				}

				return m_ruleEveryValueChoiceList;
			}			
		}

		/// <summary>
		/// (Property:RuleMonthValueChoiceList:) Get/create rule-base event month values combobox choice
		/// list.  A list of (key, value) == (month value, display text) entries.
		/// </summary>
		public IList RuleMonthValueChoiceList
		{
			get
			{
				if(m_ruleMonthValueChoiceList == null)
				{
					m_ruleMonthValueChoiceList = new ArrayList();

					HomeAssistantLibrary.RuleMonthValue[] ruleMonthValues =
						FormLibrary.SupportedRuleMonthValues;

					for(int i = 0; i <= ruleMonthValues.GetUpperBound(0); i++)
					{
						// The display text comes from RuleMonthValueToString, and the key is the
						// enum value bound to RuleMonthValue.
						m_ruleMonthValueChoiceList.Add(new DictionaryEntry(
							ruleMonthValues[i], 
							HomeAssistantLibrary.EnumerationText.RuleMonthValueToString(	ruleMonthValues[i])));
					}
				}

				return m_ruleMonthValueChoiceList;
			}			
		}

		/// <summary>
		/// (Property:LabelTextBox:)
		/// </summary>
		public TextBox LabelTextBox 
		{
			// Gives callers direct access to the label text box.
			get{ return this.textBoxLabel; }
		}

		/// <summary>
		/// Private wrappers over the two fields; only BindTo sets them.
		/// </summary>
		private HomeAssistantLibrary.IEvent EventObject
		{
			get{ return m_eventObject; }
			set{ m_eventObject = value; }
		}

		private WELBELIX.CommonLibrary.Interfaces.IMemento OriginalState
		{
			get{ return m_originalState; }
			set{ m_originalState = value; }
		}
	}
}
