using System.Collections;
using System.Windows.Forms;

using HomeAssistantLibrary;
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantControls
{
	/// <summary>
	/// Edits the composite task filter it is handed: category, priority and percent complete, each
	/// with its on/off box, its operator and its value. OK keeps the edits, Cancel restores the
	/// settings as they were handed in.
	/// </summary>
	public class TaskCompositeFilterForm : BaseForm
	{
		private CheckBox checkBoxCategory;
		private CheckBox checkBoxPriority;
		private CheckBox checkBoxPercentComplete;
		private ComboBox comboBoxCategoryOperator;
		private ComboBox comboBoxPriorityOperator;
		private ComboBox comboBoxPercentCompleteOperator;
		private ComboBox comboBoxCategoryValue;
		private ComboBox comboBoxPriorityValue;
		private NumericUpDown numericUpDownPercentCompleteValue;
		private Button buttonOK;
		private Button buttonCancel;
		private Button buttonHelp;

		private TaskCompositeFilterSettings m_taskCompositeFilterSettings = null;
		private IMemento m_originalState = null;

		public TaskCompositeFilterForm(TaskCompositeFilterSettings taskCompositeFilterSettings, ITaskManager taskManager, string applicationName, string helpFileName, string topicHtmlFileName)
			: base(applicationName, helpFileName, topicHtmlFileName)
		{
			InitializeComponent();
			m_taskCompositeFilterSettings = taskCompositeFilterSettings;
			// Taken before BindControls, since the bindings write edits straight into the
			// settings; Cancel restores from this snapshot.
			m_originalState = taskCompositeFilterSettings.CreateMemento();
			// Category names are the keys of the dictionary; the value box stays editable, so
			// other text can be typed.
			foreach (string category in taskManager.GetCategories().Keys)
			{
				comboBoxCategoryValue.Items.Add(category);
			}
			BindControls();
			InitializeHelp(buttonHelp);
		}

		/// <summary>
		/// Text compares by the text operators, priority and percent complete by the others.
		/// </summary>
		private static IList GetOperatorChoiceList(bool forText)
		{
			// Each call builds a fresh array and list, and the drop-down shows the operators in
			// this order.
			FilterOperator[] operators = forText
				? new FilterOperator[] { FilterOperator.Equal, FilterOperator.NotEqual, FilterOperator.StartsWith, FilterOperator.EndsWith, FilterOperator.Contains, FilterOperator.DoesntContain }
				: new FilterOperator[] { FilterOperator.Equal, FilterOperator.NotEqual, FilterOperator.LessThan, FilterOperator.LessThanOrEqual, FilterOperator.GreaterThanOrEqual, FilterOperator.GreaterThan };
			ArrayList result = new ArrayList();
			foreach (FilterOperator filterOperator in operators)
			{
				// Key is the operator, Value its display text; SelectedValue therefore writes the
				// operator itself.
				result.Add(new DictionaryEntry(filterOperator, FormLibrary.FilterOperatorToString(filterOperator)));
			}
			return result;
		}

		private static void BindChoices(ComboBox comboBox, IList choiceList, object dataSource, string dataMember)
		{
			comboBox.DisplayMember = "Value";
			comboBox.ValueMember = "Key";
			// DataSource is set before the SelectedValue binding, so the bound operator finds its
			// item.
			comboBox.DataSource = choiceList;
			comboBox.DataBindings.Add(new Binding("SelectedValue", dataSource, dataMember));
		}

		private void BindControls()
		{
			checkBoxCategory.DataBindings.Add(new Binding("Checked", m_taskCompositeFilterSettings, "FilterOnCategory"));
			checkBoxPriority.DataBindings.Add(new Binding("Checked", m_taskCompositeFilterSettings, "FilterOnPriority"));
			checkBoxPercentComplete.DataBindings.Add(new Binding("Checked", m_taskCompositeFilterSettings, "FilterOnPercentComplete"));
			BindChoices(comboBoxCategoryOperator, GetOperatorChoiceList(true), m_taskCompositeFilterSettings, "CategoryOperator");
			// Separate lists for these two boxes: one shared list would give them a shared
			// position and a shared selection.
			BindChoices(comboBoxPriorityOperator, GetOperatorChoiceList(false), m_taskCompositeFilterSettings, "PriorityOperator");
			BindChoices(comboBoxPercentCompleteOperator, GetOperatorChoiceList(false), m_taskCompositeFilterSettings, "PercentCompleteOperator");
			BindChoices(comboBoxPriorityValue, FormLibrary.GetTaskPriorityChoiceList(), m_taskCompositeFilterSettings, "PriorityValue");
			// Bound to Text, not SelectedValue, since the items are plain strings and free text is
			// allowed.
			comboBoxCategoryValue.DataBindings.Add(new Binding("Text", m_taskCompositeFilterSettings, "CategoryValue"));
			// Formatting is on, so the value converts between decimal and the property's type; the
			// box allows 0 to 100.
			numericUpDownPercentCompleteValue.DataBindings.Add(new Binding("Value", m_taskCompositeFilterSettings, "PercentCompleteValue", true));
		}

		private void InitializeRow(CheckBox checkBox, string text, ComboBox comboBoxOperator, Control value, int top)
		{
			checkBox.FlatStyle = FlatStyle.System;
			checkBox.Location = new System.Drawing.Point(16, top);
			checkBox.Size = new System.Drawing.Size(120, 20);
			checkBox.Text = text;
			comboBoxOperator.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxOperator.Location = new System.Drawing.Point(144, top);
			comboBoxOperator.Size = new System.Drawing.Size(96, 21);
			// Value controls span x 248 to 400 inside the 416-pixel client width.
			value.Location = new System.Drawing.Point(248, top);
			value.Size = new System.Drawing.Size(152, 21);
			this.Controls.Add(checkBox);
			this.Controls.Add(comboBoxOperator);
			this.Controls.Add(value);
		}

		private void InitializeButton(Button button, string text, int left)
		{
			button.FlatStyle = FlatStyle.System;
			button.Location = new System.Drawing.Point(left, 120);
			button.Size = new System.Drawing.Size(64, 24);
			button.Text = text;
			this.Controls.Add(button);
		}

		private void InitializeComponent()
		{
			this.checkBoxCategory = new CheckBox();
			this.checkBoxPriority = new CheckBox();
			this.checkBoxPercentComplete = new CheckBox();
			this.comboBoxCategoryOperator = new ComboBox();
			this.comboBoxPriorityOperator = new ComboBox();
			this.comboBoxPercentCompleteOperator = new ComboBox();
			this.comboBoxCategoryValue = new ComboBox();
			this.comboBoxPriorityValue = new ComboBox();
			this.numericUpDownPercentCompleteValue = new NumericUpDown();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.buttonHelp = new Button();
			this.SuspendLayout();
			this.comboBoxPriorityValue.DropDownStyle = ComboBoxStyle.DropDownList;
			this.numericUpDownPercentCompleteValue.Maximum = 100;
			InitializeRow(this.checkBoxCategory, "&Category", this.comboBoxCategoryOperator, this.comboBoxCategoryValue, 16);
			InitializeRow(this.checkBoxPriority, "&Priority", this.comboBoxPriorityOperator, this.comboBoxPriorityValue, 48);
			InitializeRow(this.checkBoxPercentComplete, "% C&omplete", this.comboBoxPercentCompleteOperator, this.numericUpDownPercentCompleteValue, 80);
			InitializeButton(this.buttonOK, "OK", 192);
			InitializeButton(this.buttonCancel, "Cancel", 264);
			InitializeButton(this.buttonHelp, "&Help", 336);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(416, 156);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TaskCompositeFilterForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Composite Filter";
			this.ResumeLayout(false);
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			m_taskCompositeFilterSettings.SetMemento(m_originalState);
		}
	}
}
