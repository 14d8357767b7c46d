/*
 * Presents a task collection as list view rows, layering columns, filtering, per-priority styling
 * and sorting on CollectionListViewBase. When a row is built, NewListViewItem asks
 * HomeAssistantSupport.MeetsFilter whether the task passes the filter state stored by
 * SetActiveFilter and SetCompositeFilterProperties. Only rows that pass get sub-items and styling.
 * Sorting is handed to the task manager, which is the same object as the base collection, using
 * the field mapped from the sorted column's header text. Ctrl+F, Ctrl+R and Ctrl+M are turned into
 * events for the host to handle.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel; 

using WELBELIX.CommonLibrary;
using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	public class TaskManagerListView : CollectionListViewBase
	{
		/// <summary>
		/// These constants are both the column header text and the case labels in
		/// ColumnLabelToSortField, so changing one string changes the header and the sort mapping
		/// together.
		/// </summary>
		private struct ColumnLabels
		{
			public const string TaskLabel = "Task Label";
			public const string PercentComplete = "% Complete";
			public const string Category = "Category";
			public const string Priority = "Priority";
			public const string Notes = "Notes";
			public const string HasReminder = "Has Reminder?";
			public const string Version = "Version";
			public const string Guid = "Guid";
			public const string HasBeenSynchronized = "HasBeenSynchronized";
		}

		/// <summary>
		/// Raised from KeyUp handling; the list view itself takes no other action on these
		/// shortcuts.
		/// </summary>
		public event EventHandler FilterShortCutPressed;
		public event EventHandler ResetShortCutPressed;
		public event EventHandler MarkCompleteShortCutPressed;

		/// <summary>
		/// Filter state is read each time a row is built. It starts as no filter, an empty category
		/// and no composite settings.
		/// </summary>
		private TaskFilter m_activeFilter = TaskFilter.None;
		private string m_filterCategory = string.Empty;
		private TaskCompositeFilterSettings m_taskCompositeFilterSettings = null;

		public TaskManagerListView()
		{
			InitializeEvents();
		}

		#region Event Handling
		private void TaskManagerListView_KeyUp(object sender, KeyEventArgs e)
		{
			// The equality test means Control must be the only modifier held, so Ctrl+Shift+F does
			// not match. Any other key is ignored.
			if (e.Modifiers == Keys.Control)
			{
				switch(e.KeyCode)
				{
					case Keys.F:
						OnFilterShortCutPressed();
						break;

					case Keys.R:
						OnResetShortCutPressed();
						break;

					case Keys.M:
						OnMarkCompleteShortCutPressed();
						break;
				}

			}
		}
		#endregion

		public void AddAndSelectTask(ITask taskObject)
		{
			AddAndSelectObject(taskObject);
		}

		/// <summary>
		/// Only stores the values. Rows already built keep their ShouldDisplay until they are built
		/// again.
		/// </summary>
		public void SetActiveFilter(TaskFilter activeFilter, string filterCategory)
		{
			ActiveFilter = activeFilter;
			FilterCategory = filterCategory;
		}

		public void SetCompositeFilterProperties(TaskCompositeFilterSettings taskCompositeFilterSettings)
		{
			TaskCompositeFilterSettings = taskCompositeFilterSettings;
		}

		/// <summary>
		/// Removing a freshly created delegate still unsubscribes, because delegate removal matches
		/// on target and method.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			DisposeEvents();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Widths are taken from InitialColumnWidths by position, so it must hold at least six
		/// entries. The column order here must match the sub-item order in NewListViewItem, so
		/// reordering one requires reordering the other.
		/// </summary>
		protected override void AddListViewColumns()
		{
			this.Columns.Add(ColumnLabels.TaskLabel, (int)InitialColumnWidths[0], HorizontalAlignment.Left);
			this.Columns.Add(ColumnLabels.Category, (int)InitialColumnWidths[1], HorizontalAlignment.Left);
			this.Columns.Add(ColumnLabels.Priority, (int)InitialColumnWidths[2], HorizontalAlignment.Left);
			this.Columns.Add(ColumnLabels.PercentComplete, (int)InitialColumnWidths[3], HorizontalAlignment.Left);
			this.Columns.Add(ColumnLabels.HasReminder, (int)InitialColumnWidths[4], HorizontalAlignment.Left);
			this.Columns.Add(ColumnLabels.Notes, (int)InitialColumnWidths[5], HorizontalAlignment.Left);

			// developers only
			if (TaskManager.Owner.IsDeveloperMode)
			{
				// Developer columns use fixed widths instead of InitialColumnWidths and always
				// come after the six regular columns.
				this.Columns.Add(ColumnLabels.Version, 100, HorizontalAlignment.Left);
				this.Columns.Add(ColumnLabels.Guid, 250, HorizontalAlignment.Left);
				this.Columns.Add(ColumnLabels.HasBeenSynchronized, 100, HorizontalAlignment.Left);
			}
		}

		protected override ICollectionBase NewCollection()
		{
			// The TaskCollection and TaskManager properties below cast the base collection, so the
			// object returned here must support the interfaces they cast to.
			return new TaskCollection();
		}

		protected override ListViewItemEx NewListViewItem(IPersistableObject persistableObject)
		{
			ITask taskObject = (ITask) persistableObject;

			ListViewItemEx listViewItem = base.NewListViewItem(persistableObject);
			// A row that fails the filter is returned with nothing added beyond what the base item
			// holds: no sub-items and no styling. Callers rely on ShouldDisplay to skip it.
			listViewItem.ShouldDisplay = HomeAssistantSupport.MeetsFilter(taskObject, TaskCompositeFilterSettings, ActiveFilter, FilterCategory);
			if(listViewItem.ShouldDisplay == true)
			{
				// Sub-items follow the column order from AddListViewColumns: category, priority,
				// percent complete, reminder, then notes.
				listViewItem.SubItems.Add(taskObject.Category);
				listViewItem.SubItems.Add(EnumerationText.TaskPriorityToString(taskObject.Priority));
				listViewItem.SubItems.Add(taskObject.PercentComplete.ToString());

				if (taskObject.HasReminder) 
				{
					listViewItem.SubItems.Add("Yes");
				}
				else
				{
					listViewItem.SubItems.Add("No");
				}

				// Control characters in the notes are swapped for spaces so they do not break the
				// cell's single-line text.
				listViewItem.SubItems.Add(StringLibrary.ReplaceNonPrintableCharacters(taskObject.Notes, " "));

				// set list view item font and font color
				SetListViewItemStyle(listViewItem, taskObject);

				// developers only
				if (TaskManager.Owner.IsDeveloperMode)
				{
					// These three values line up with the developer columns only because both
					// places test IsDeveloperMode in the same way.
					listViewItem.SubItems.Add(persistableObject.Version.ToString());
					listViewItem.SubItems.Add(persistableObject.Guid.ToString());
					listViewItem.SubItems.Add(persistableObject.HasBeenSynchronized.ToString());
				}
			}
			
			return listViewItem;
		}

		protected override int DefaultCurrentSortColumnIndex
		{
			// Given the order in AddListViewColumns, index 2 is the Priority column.
			get { return 2; }
		}

		protected override void Sort(bool nextSortOrder)
		{
			// Headers are resolved by their text. Developer columns such as Version, Guid and
			// HasBeenSynchronized have no mapping and fall through to sorting by label.
			ColumnHeader currentColumn = Columns[CurrentSortColumnIndex];
			TaskSortField taskSortField = ColumnLabelToSortField(currentColumn.Text);
			// The flag picks between advancing to the base's next sort order and reapplying the
			// current one.
			if (nextSortOrder == true)
			{
				TaskManager.Sort(taskSortField, GetNextSortOrder());
			}
			else
			{
				TaskManager.Sort(taskSortField, GetCurrentSortOrder());
			}
		}

		private void InitializeEvents()
		{
			this.KeyUp += new KeyEventHandler(this.TaskManagerListView_KeyUp);
		}

		private void DisposeEvents()
		{
			this.KeyUp -= new KeyEventHandler(this.TaskManagerListView_KeyUp);
		}

		#region Event Handling
		private void OnFilterShortCutPressed()
		{
			// The null check avoids invoking an event that has no subscribers. A new EventArgs is
			// passed each time.
			if (FilterShortCutPressed != null)
				FilterShortCutPressed(this, new EventArgs());
		}
		private void OnResetShortCutPressed()
		{
			if(ResetShortCutPressed != null)
				ResetShortCutPressed(this, new EventArgs());
		}
		private void OnMarkCompleteShortCutPressed()
		{
			if(MarkCompleteShortCutPressed != null)
				MarkCompleteShortCutPressed(this, new EventArgs());
		}
		#endregion

		/// <summary>
		/// The foreground color comes from the user option for the task's priority. Bold is chosen
		/// when DisplayBoldTasks is on and the numeric value of StartingPriorityForBold is at least
		/// the task's priority value. Low is the exception and needs an exact match. A priority
		/// outside the four cases keeps its existing color and font.
		/// </summary>
		private void SetListViewItemStyle(System.Windows.Forms.ListViewItem listViewItem, ITask taskObject)
		{
			// set list view item font and font color
			bool displayInBoldFont = false;
			switch (taskObject.Priority)
			{
				case TaskPriority.UberAlles:
					listViewItem.ForeColor = Color.FromArgb(UserInterfaceOptions.UberAllesPriorityTaskColor);
					if (UserInterfaceOptions.DisplayBoldTasks && (int) UserInterfaceOptions.StartingPriorityForBold >= (int) TaskPriority.UberAlles)
					{
						displayInBoldFont = true;
					}
					break;

				case TaskPriority.High:
					listViewItem.ForeColor = Color.FromArgb(UserInterfaceOptions.HighPriorityTaskColor);
					if (UserInterfaceOptions.DisplayBoldTasks && (int) UserInterfaceOptions.StartingPriorityForBold >= (int) TaskPriority.High)
					{
						displayInBoldFont = true;
					}
					break;

				case TaskPriority.Normal:
					listViewItem.ForeColor = Color.FromArgb(UserInterfaceOptions.NormalPriorityTaskColor);
					if (UserInterfaceOptions.DisplayBoldTasks && (int) UserInterfaceOptions.StartingPriorityForBold >= (int) TaskPriority.Normal)
					{
						displayInBoldFont = true;
					}
					break;

				case TaskPriority.Low:
					listViewItem.ForeColor = Color.FromArgb(UserInterfaceOptions.LowPriorityTaskColor);
					if (UserInterfaceOptions.DisplayBoldTasks && UserInterfaceOptions.StartingPriorityForBold == TaskPriority.Low)
					{
						displayInBoldFont = true;
					}
					break;
			}

			// strike through completed tasks
			if (taskObject.PercentComplete>=100)
			{
				// A completed bold task gets strikeout and bold together in gray text. It returns
				// early so the plain strikeout below does not replace the bold style.
				if(displayInBoldFont == true)
				{
					listViewItem.Font = new Font(listViewItem.Font, FontStyle.Strikeout | FontStyle.Bold);
					listViewItem.ForeColor = SystemColors.GrayText;
					return;
				}
			}

			// At 100 or more, the task is complete and gray text overrides the priority color. An
			// incomplete task only gains bold if it was chosen above.
			if (taskObject.PercentComplete>=100)
			{
				listViewItem.Font = new Font(listViewItem.Font, FontStyle.Strikeout);
				listViewItem.ForeColor = SystemColors.GrayText;
			}
			else
			{
				if(displayInBoldFont == true)
				{
					listViewItem.Font = new Font(listViewItem.Font, FontStyle.Bold);
				}
			}
		}

		private bool MeetsFilter(ITask taskObject)
		{
			switch(ActiveFilter)
			{
				case TaskFilter.CompletedTasks:
					if (taskObject.PercentComplete>=100)
						return true;
					else
						return false;

				case TaskFilter.High:
					if(taskObject.Priority ==  TaskPriority.High)
						return true;
					else
						return false;

				case TaskFilter.Low:
					if(taskObject.Priority ==  TaskPriority.Low)
						return true;
					else
						return false;
				
				case TaskFilter.None:
					return true;

				case TaskFilter.Normal:
					if(taskObject.Priority ==  TaskPriority.Normal)
						return true;
					else
						return false;

				case TaskFilter.UberAlles:
					if(taskObject.Priority==TaskPriority.UberAlles)
						return true;
					else
						return false;

				case TaskFilter.IncompleteTasks:
					if(taskObject.PercentComplete < 100)
						return true;
					else
						return false;

				case TaskFilter.Category:
					if(taskObject.Category == FilterCategory)
						return true;
					else
						return false;

				case TaskFilter.Composite:
					bool meetsCategory = false;
					bool meetsPriority = false;
					bool meetsPercentComplete = false;

					if (this.TaskCompositeFilterSettings.FilterOnCategory == false | (this.TaskCompositeFilterSettings.FilterOnCategory == true && MeetsComparison(taskObject.Category, this.TaskCompositeFilterSettings.CategoryOperator, this.TaskCompositeFilterSettings.CategoryValueTokens)))
						meetsCategory = true;
					if (this.TaskCompositeFilterSettings.FilterOnPriority == false || (this.TaskCompositeFilterSettings.FilterOnPriority == true && MeetsComparison(taskObject.Priority, this.TaskCompositeFilterSettings.PriorityOperator, this.TaskCompositeFilterSettings.PriorityValue)))
						meetsPriority = true;
					if (this.TaskCompositeFilterSettings.FilterOnPercentComplete == false || (this.TaskCompositeFilterSettings.FilterOnPercentComplete == true && MeetsComparison(taskObject.PercentComplete, this.TaskCompositeFilterSettings.PercentCompleteOperator, this.TaskCompositeFilterSettings.PercentCompleteValue)))
						meetsPercentComplete = true;

					if(meetsCategory==true && meetsPriority==true && meetsPercentComplete==true)
						return true;
					else
						return false;

				default:
					return true;
			}
		}

		private bool MeetsComparison(string currentValue, FilterOperator filterOperator, IList filterValues)
		{
			switch(filterOperator)
			{
				case FilterOperator.Equal:
					foreach(string filterValue in filterValues)
					{
						if(currentValue==filterValue)
							return true;
					}
					return false;

				case FilterOperator.NotEqual:
					bool allNotEqual = true;
					foreach(string filterValue in filterValues)
					{
						if(currentValue==filterValue)
							allNotEqual = false;
					}
					return allNotEqual;

				case FilterOperator.Contains:
					foreach(string filterValue in filterValues)
					{
						if(currentValue.IndexOf(filterValue)!=-1)
							return true;
					}
					return false;

				case FilterOperator.DoesntContain:
					bool allNotFound = true;
					foreach(string filterValue in filterValues)
					{
						if(currentValue.IndexOf(filterValue)!=-1)
							allNotFound = false;
					}
					return allNotFound;

				case FilterOperator.StartsWith:
					foreach(string filterValue in filterValues)
					{
						if(currentValue.StartsWith(filterValue))
							return true;
					}
					return false;

				case FilterOperator.EndsWith:
					foreach(string filterValue in filterValues)
					{
						if(currentValue.EndsWith(filterValue))
							return true;
					}
					return false;

				default:
					return false;
			}
		}

		private bool MeetsComparison(TaskPriority currentValue, FilterOperator filterOperator, TaskPriority filterValue)
		{
			return MeetsComparison((int) filterValue, filterOperator, (int) currentValue);
		}

		private bool MeetsComparison(int currentValue, FilterOperator filterOperator, int filterValue)
		{
			switch(filterOperator)
			{
				case FilterOperator.Equal:
					return (currentValue==filterValue);

				case FilterOperator.NotEqual:
					return (currentValue!=filterValue);

				case FilterOperator.GreaterThan:
					return (currentValue>filterValue);

				case FilterOperator.GreaterThanOrEqual:
					return (currentValue>=filterValue);

				case FilterOperator.LessThan:
					return (currentValue<filterValue);

				case FilterOperator.LessThanOrEqual:
					return (currentValue<=filterValue);

				default:
					return false;
			}
		}

		private TaskSortField ColumnLabelToSortField(string columnLabel)
		{
			switch(columnLabel)
			{
				case ColumnLabels.TaskLabel:
					return TaskSortField.Label;

				case ColumnLabels.Category:
					return TaskSortField.Category;

				case ColumnLabels.Priority:
					return TaskSortField.Priority;

				case ColumnLabels.PercentComplete:
					return TaskSortField.PercentComplete;

				case ColumnLabels.HasReminder:
					return TaskSortField.HasReminder;

				case ColumnLabels.Notes:
					return TaskSortField.Notes;

				default:
					return TaskSortField.Label;
			}
		}

		#region Properties
		protected ITaskCollection TaskCollection
		{
			// Casts the base collection. An InvalidCastException is thrown if that object does not
			// implement ITaskCollection.
			get { return (ITaskCollection) CollectionBase; }
		}

		private ITaskManager TaskManager
		{
			// Casts the same base collection object as TaskCollection does. An
			// InvalidCastException is thrown if it does not implement ITaskManager.
			get {return (ITaskManager) CollectionBase;}
		}
		
		public ITask SelectedTask
		{
			get { return (ITask) SelectedObject; }
			set { SelectedObject = value; }
		}

		public TaskCollection SelectedTasks
		{
			// Casts the base's selection to the concrete TaskCollection class, not to an
			// interface.
			get { return (TaskCollection) SelectedObjects; }
		}

		private TaskFilter ActiveFilter
		{
			get { return m_activeFilter; }
			set { m_activeFilter = value; }
		}

		private string FilterCategory
		{
			get { return m_filterCategory; }
			set { m_filterCategory = value; }
		}

		/// <summary>
		/// May stay null until SetCompositeFilterProperties is called. It is passed to
		/// HomeAssistantSupport.MeetsFilter as it stands.
		/// </summary>
		private TaskCompositeFilterSettings TaskCompositeFilterSettings
		{
			get { return m_taskCompositeFilterSettings; }
			set { m_taskCompositeFilterSettings = value; }
		}
		#endregion
	}
}
