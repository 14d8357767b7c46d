/*
 * A Windows Forms user control for editing one task. BindTo stores the task and snapshots it as a
 * memento. It then binds the label and notes text boxes and three combo boxes to the task's
 * properties. Each combo box takes its choices from a property on this control that builds the
 * list on first read and caches it. Percent-complete and category edits reach the task through
 * Validating handlers, while priority is written by its binding. BindTo must run before
 * RestoreOriginalState or any list property is read, since they all use the task.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace HomeAssistantControls
{
	/// <summary>
	/// Summary description for taskEditorControl.
	/// </summary>
	public class TaskEditorControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Captions the percent-complete combo box with "Percent Complete (%):", not a notice
		/// period.
		/// </summary>
		private System.Windows.Forms.Label labelNoticePeriod;
		/// <summary>
		/// Captions the priority combo box with "Task Priority:".
		/// </summary>
		private System.Windows.Forms.Label labelRecurrenceInterval;
		private System.Windows.Forms.TextBox textBoxLabel;
		private System.Windows.Forms.GroupBox groupBoxLabel;
		private System.Windows.Forms.ComboBox comboBoxTaskPriority;
		private System.Windows.Forms.GroupBox groupBoxTaskNotes;
		private System.Windows.Forms.TextBox textBoxNotes;
		private System.Windows.Forms.ComboBox comboBoxPercentComplete;
		private System.Windows.Forms.GroupBox groupBoxTaskInformation;
		private System.Windows.Forms.Label labelCategory;
		private System.Windows.Forms.ComboBox comboBoxCategory;
		private System.ComponentModel.Container components = null;

		public TaskEditorControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Bindings are cleared before the components are released, so the controls drop
				// the Binding objects that point at the task.
				DisposeBindings();
			
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelNoticePeriod = new System.Windows.Forms.Label();
			this.labelRecurrenceInterval = new System.Windows.Forms.Label();
			this.comboBoxTaskPriority = new System.Windows.Forms.ComboBox();
			this.textBoxLabel = new System.Windows.Forms.TextBox();
			this.groupBoxLabel = new System.Windows.Forms.GroupBox();
			this.groupBoxTaskInformation = new System.Windows.Forms.GroupBox();
			this.comboBoxPercentComplete = new System.Windows.Forms.ComboBox();
			this.labelCategory = new System.Windows.Forms.Label();
			this.comboBoxCategory = new System.Windows.Forms.ComboBox();
			this.groupBoxTaskNotes = new System.Windows.Forms.GroupBox();
			this.textBoxNotes = new System.Windows.Forms.TextBox();
			this.groupBoxLabel.SuspendLayout();
			this.groupBoxTaskInformation.SuspendLayout();
			this.groupBoxTaskNotes.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelNoticePeriod
			// 
			this.labelNoticePeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNoticePeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelNoticePeriod.Location = new System.Drawing.Point(8, 24);
			this.labelNoticePeriod.Name = "labelNoticePeriod";
			this.labelNoticePeriod.Size = new System.Drawing.Size(120, 16);
			this.labelNoticePeriod.TabIndex = 0;
			this.labelNoticePeriod.Text = "Percent Complete (%):";
			this.labelNoticePeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelRecurrenceInterval
			// 
			this.labelRecurrenceInterval.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelRecurrenceInterval.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRecurrenceInterval.Location = new System.Drawing.Point(264, 24);
			this.labelRecurrenceInterval.Name = "labelRecurrenceInterval";
			this.labelRecurrenceInterval.Size = new System.Drawing.Size(120, 16);
			this.labelRecurrenceInterval.TabIndex = 4;
			this.labelRecurrenceInterval.Text = "Task Priority:";
			this.labelRecurrenceInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxTaskPriority
			// 
			this.comboBoxTaskPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTaskPriority.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxTaskPriority.Location = new System.Drawing.Point(264, 40);
			this.comboBoxTaskPriority.Name = "comboBoxTaskPriority";
			this.comboBoxTaskPriority.Size = new System.Drawing.Size(120, 21);
			this.comboBoxTaskPriority.TabIndex = 5;
			// 
			// textBoxLabel
			// 
			this.textBoxLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxLabel.Location = new System.Drawing.Point(8, 24);
			this.textBoxLabel.Multiline = true;
			this.textBoxLabel.Name = "textBoxLabel";
			this.textBoxLabel.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxLabel.Size = new System.Drawing.Size(376, 80);
			this.textBoxLabel.TabIndex = 0;
			this.textBoxLabel.Text = "";
			// 
			// groupBoxLabel
			// 
			this.groupBoxLabel.Controls.Add(this.textBoxLabel);
			this.groupBoxLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxLabel.Location = new System.Drawing.Point(8, 8);
			this.groupBoxLabel.Name = "groupBoxLabel";
			this.groupBoxLabel.Size = new System.Drawing.Size(392, 112);
			this.groupBoxLabel.TabIndex = 0;
			this.groupBoxLabel.TabStop = false;
			this.groupBoxLabel.Text = "Task Label:";
			// 
			// groupBoxTaskInformation
			// 
			this.groupBoxTaskInformation.Controls.Add(this.comboBoxPercentComplete);
			this.groupBoxTaskInformation.Controls.Add(this.labelCategory);
			this.groupBoxTaskInformation.Controls.Add(this.comboBoxCategory);
			this.groupBoxTaskInformation.Controls.Add(this.labelNoticePeriod);
			this.groupBoxTaskInformation.Controls.Add(this.labelRecurrenceInterval);
			this.groupBoxTaskInformation.Controls.Add(this.comboBoxTaskPriority);
			this.groupBoxTaskInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTaskInformation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxTaskInformation.Location = new System.Drawing.Point(8, 128);
			this.groupBoxTaskInformation.Name = "groupBoxTaskInformation";
			this.groupBoxTaskInformation.Size = new System.Drawing.Size(392, 80);
			this.groupBoxTaskInformation.TabIndex = 1;
			this.groupBoxTaskInformation.TabStop = false;
			this.groupBoxTaskInformation.Text = "Task Information:";
			// 
			// comboBoxPercentComplete
			// 
			this.comboBoxPercentComplete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxPercentComplete.Location = new System.Drawing.Point(8, 40);
			this.comboBoxPercentComplete.Name = "comboBoxPercentComplete";
			this.comboBoxPercentComplete.Size = new System.Drawing.Size(120, 21);
			this.comboBoxPercentComplete.TabIndex = 1;
			this.comboBoxPercentComplete.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxPercentComplete_Validating);
			// 
			// labelCategory
			// 
			this.labelCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelCategory.Location = new System.Drawing.Point(136, 24);
			this.labelCategory.Name = "labelCategory";
			this.labelCategory.Size = new System.Drawing.Size(120, 16);
			this.labelCategory.TabIndex = 2;
			this.labelCategory.Text = "Category:";
			this.labelCategory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxCategory
			// 
			this.comboBoxCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxCategory.Location = new System.Drawing.Point(136, 40);
			this.comboBoxCategory.Name = "comboBoxCategory";
			this.comboBoxCategory.Size = new System.Drawing.Size(120, 21);
			this.comboBoxCategory.TabIndex = 3;
			this.comboBoxCategory.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxCategory_Validating);
			// 
			// groupBoxTaskNotes
			// 
			this.groupBoxTaskNotes.Controls.Add(this.textBoxNotes);
			this.groupBoxTaskNotes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTaskNotes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxTaskNotes.Location = new System.Drawing.Point(8, 216);
			this.groupBoxTaskNotes.Name = "groupBoxTaskNotes";
			this.groupBoxTaskNotes.Size = new System.Drawing.Size(392, 112);
			this.groupBoxTaskNotes.TabIndex = 2;
			this.groupBoxTaskNotes.TabStop = false;
			this.groupBoxTaskNotes.Text = "Task Notes:";
			// 
			// textBoxNotes
			// 
			this.textBoxNotes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxNotes.Location = new System.Drawing.Point(8, 24);
			this.textBoxNotes.Multiline = true;
			this.textBoxNotes.Name = "textBoxNotes";
			this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNotes.Size = new System.Drawing.Size(376, 80);
			this.textBoxNotes.TabIndex = 0;
			this.textBoxNotes.Text = "";
			// 
			// TaskEditorControl
			// 
			this.Controls.Add(this.groupBoxTaskNotes);
			this.Controls.Add(this.groupBoxTaskInformation);
			this.Controls.Add(this.groupBoxLabel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TaskEditorControl";
			this.Size = new System.Drawing.Size(408, 336);
			this.groupBoxLabel.ResumeLayout(false);
			this.groupBoxTaskInformation.ResumeLayout(false);
			this.groupBoxTaskNotes.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Form control events
		/// <summary>
		/// End-of-edit event for 'comboBoxCategory' control
		/// </summary>
		private void comboBoxCategory_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This combo box is not a DropDownList, so typed text that matches no listed category
			// is still written to the task.
			TaskObject.Category = comboBoxCategory.Text;

			// This bit of code forces the bound controls to update...
			((System.Windows.Forms.BindingManagerBase)comboBoxCategory.BindingContext[TaskObject]).ResumeBinding();
		}

		/// <summary>
		/// Handles the end-of-edit event for 'comboBoxPercentComplete'
		/// </summary>
		private void comboBoxPercentComplete_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Input that is not an integer, such as "abc", an empty box or "99999999999", makes
			// Int32.Parse throw. The handler then returns with the task unchanged and e.Cancel
			// left false, so focus can still leave the box. A parsed value such as 150 or -5 is
			// stored as it is.
			try
			{
				TaskObject.PercentComplete = Int32.Parse(comboBoxPercentComplete.Text);
			}
			catch(Exception)
			{
				return;
			}

			// This bit of code forces the bound controls to update...
			((System.Windows.Forms.BindingManagerBase)comboBoxPercentComplete.BindingContext[TaskObject]).ResumeBinding();
		}
		#endregion

		#region Public methods
		/// <summary>
		/// This method binds the controls of the view to data in
		/// the specified 'task' object
		/// </summary>
		public void BindTo(HomeAssistantLibrary.ITask taskObject)
		{
			TaskObject = taskObject;
			// The snapshot is taken before any binding exists, so RestoreOriginalState goes back
			// to the task as it was when bound.
			OriginalState = TaskObject.CreateMemento();

			textBoxLabel.DataBindings.Add(new Binding("Text", TaskObject, "Label"));
			textBoxNotes.DataBindings.Add(new Binding("Text", TaskObject, "Notes"));

			comboBoxPercentComplete.DisplayMember = "Value";
			comboBoxPercentComplete.ValueMember = "Key";
			// The list comes from this control's PercentCompleteList property. The task must
			// already be set, because building the list reads its current percentage.
			comboBoxPercentComplete.DataBindings.Add(new Binding("DataSource", this, "PercentCompleteList"));
			// The typed or chosen value reaches the task through the Validating handlers above; the
			// binding only shows it, so it cannot write an empty selection over typed text.
			comboBoxPercentComplete.DataBindings.Add(new Binding("SelectedValue", TaskObject, "PercentComplete", true, DataSourceUpdateMode.Never));

			comboBoxCategory.DisplayMember = "Value";
			// Display and value are both the category name, so SelectedValue compares directly
			// with the task's Category string, and the index key is unused.
			comboBoxCategory.ValueMember = "Value";
			comboBoxCategory.DataBindings.Add(new Binding("DataSource", this, "CategoryChoiceList"));
			comboBoxCategory.DataBindings.Add(new Binding("SelectedValue", TaskObject, "Category", true, DataSourceUpdateMode.Never));

			comboBoxTaskPriority.DisplayMember = "Value";
			comboBoxTaskPriority.ValueMember = "Key";
			comboBoxTaskPriority.DataBindings.Add(new Binding("DataSource", this, "TaskPriorityChoiceList"));
			// This binding uses the default update mode, so choosing a priority writes it straight
			// to the task without a Validating handler.
			comboBoxTaskPriority.DataBindings.Add(new Binding("SelectedValue", TaskObject, "Priority"));
		}

		/// <summary>
		/// This method restores the attached "Task" object
		/// to its original form.
		/// </summary>
		public void RestoreOriginalState()
		{
			// The memento is the one taken in BindTo, so any edits made since binding are undone.
			TaskObject.SetMemento(OriginalState);
		}

		/// <summary>
		/// This method selects the text in the 'label' text box
		/// </summary>
		public void InitializeSelection()
		{
			// Clearing the combo boxes' text selection leaves the label text as the only
			// highlighted text.
			comboBoxPercentComplete.SelectionLength = 0;
			comboBoxCategory.SelectionLength = 0;

			textBoxLabel.Focus();
			textBoxLabel.SelectAll();
		}
		#endregion

		#region Private properties and methods
		/// <summary>
		/// This method removes data bindings from controls
		/// in the view
		/// </summary>
		private void DisposeBindings()
		{
			textBoxLabel.DataBindings.Clear();
			textBoxNotes.DataBindings.Clear();
			comboBoxPercentComplete.DataBindings.Clear();
			comboBoxCategory.DataBindings.Clear();
			comboBoxTaskPriority.DataBindings.Clear();
		}

		/// <summary>
		/// This method creates a list of available categories
		/// with which to tag a new Task. 
		/// </summary>
		private IList GetCategoryChoiceList()
		{
			ArrayList choiceList = new ArrayList();
			// Only the category names are kept. Each entry pairs a running index (0, 1, 2 and so
			// on) with one name, in the order the keys enumerate.
			ICollection keys = TaskObject.Manager.GetCategories().Keys;

			foreach(string categoryName in keys)
			{
				choiceList.Add(new DictionaryEntry(choiceList.Count, categoryName));
			}
			return choiceList;
		}

		/// <summary>
		/// This method creates a list of possible 'percent complete'
		/// values.
		/// </summary>
		private IList GetPercentCompleteList()
		{
			ArrayList choiceList = new ArrayList();
			ArrayList percentages = new ArrayList();

			percentages.Add(0);
			percentages.Add(25);
			percentages.Add(50);
			percentages.Add(75);
			percentages.Add(100);

			// A value that is not one of the preset steps is appended so the combo box can still
			// show it. For example, 30 gives 0, 25, 50, 75, 100, 30.
			if(!percentages.Contains(TaskObject.PercentComplete))
			{
				percentages.Add(TaskObject.PercentComplete);
			}
		
			foreach(int percentComplete in percentages)
			{
				choiceList.Add(new DictionaryEntry(percentComplete, percentComplete.ToString()));
			}
			return choiceList;
		}

		public IList TaskPriorityChoiceList
		{
			get
			{
				// The list is built on first read and cached in m_taskPriorityList, and later
				// reads return the same list.
				if(m_taskPriorityList == null)
				{
					m_taskPriorityList = FormLibrary.GetTaskPriorityChoiceList();
				}
				return m_taskPriorityList;
			}
		}

		public IList CategoryChoiceList
		{
			get
			{
				if(m_categoryList == null)
				{
					m_categoryList = GetCategoryChoiceList();
				}
				return m_categoryList;
			}
		}

		public IList PercentCompleteList
		{
			get
			{
				if(m_percentCompleteList == null)
				{
					m_percentCompleteList = GetPercentCompleteList();
				}
				return m_percentCompleteList;
			}
		}

		private HomeAssistantLibrary.ITask TaskObject
		{
			get{return m_taskObject;}
			set{m_taskObject = value;	}
		}

		private WELBELIX.CommonLibrary.Interfaces.IMemento OriginalState
		{
			get{return m_originalState;	}
			set{m_originalState = value;	}
		}
		#endregion

		private WELBELIX.CommonLibrary.Interfaces.IMemento m_originalState = null;
		private HomeAssistantLibrary.ITask m_taskObject = null;
		private IList m_taskPriorityList = null;
		private IList m_categoryList = null;
		private IList m_percentCompleteList = null;
	}
}
