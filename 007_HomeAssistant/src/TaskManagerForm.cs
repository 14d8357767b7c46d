/*
 * Shows the task list in a window with a status bar that reports the visible count, the active
 * filter and the current sort. The constructor builds the controls, restores the saved column
 * widths and form state, subscribes to application events, loads tasks only when the task manager
 * was started on its own, binds the list control and fills the status bar. Application events
 * refresh the list, and task changes also refresh the status bar. Closing saves tasks when started
 * on its own, then stores the column widths under StateName. Dispose removes the event
 * subscriptions.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Icons;
using HomeAssistantLibrary;
using HomeAssistantControls;

namespace HomeAssistant {
	public class TaskManagerForm : MainUIFormBase {
		#region ...Constructor and Destructor...
		public TaskManagerForm(
			HomeAssistantApplicationContext homeAssistantApplicationContext,
			HomeAssistantApplicationModel homeAssistantApplicationModel,
			string topicHtmlFileName)
			: base(homeAssistantApplicationContext, homeAssistantApplicationModel, topicHtmlFileName) {
			// While this is true, the TasksChanged handler does nothing, so a change raised before
			// BindTo runs cannot reach the not-yet-bound control.
			IsLoadingForm = true;

			this.InitializeComponent();
			// Needs taskManagerControl, so it must follow InitializeComponent.
			this.InitializeColumnWidths();
			this.LoadFormState();
			this.InitializeEvents();

			if (this.ApplicationModel.TaskManagerWasStartedIndependently) {
				// Only a standalone task manager loads the tasks itself and reports the load
				// result; otherwise the tasks are expected to be loaded already.
				FormLibrary.DisplayLoadMessage(HomeAssistantApplication.LoadTasks(),
					ApplicationName,
					((IUserInterfaceOptions)HomeAssistantApplication.UserOptions).SupressLoadAndSaveMessages,
					((IUserInterfaceOptions)HomeAssistantApplication.UserOptions).WarnAboutNetworkProblems);
			}

			taskManagerControl.BindTo(
				this,
				this.HomeAssistantApplication.TaskManager,
				this.HomeAssistantApplication.UserOptions,
				(IUserInterfaceOptions)this.HomeAssistantApplication.UserOptions,
				ApplicationName);


			if (EnvironmentLibrary.GetIsWindowsXPOrSibling()) {
				this.Icon = IconFactory.Instance.PropertiesIcon_16;
			}
			else {
				this.Icon = IconFactory.Instance.PropertiesIcon_16_256;
			}

			// Reads taskManagerControl.TaskManager, so it must follow BindTo.
			this.RefreshStatusBar();

			IsLoadingForm = false;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Unsubscribing stops the application's events from keeping this disposed form
				// reachable and calling its handlers.
				DisposeEvents();

				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Private implementation: component designer generated code
		private System.Windows.Forms.StatusBar statusBarTasks;
		private System.Windows.Forms.StatusBarPanel statusBarPanelTasks;
		/// <summary>
		/// The three text panels are filled by RefreshStatusBar; statusBarPanelVoid is never given
		/// text.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel statusBarPanelActiveFilter;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCurrentSort;
		private System.Windows.Forms.StatusBarPanel statusBarPanelVoid;
		private TaskManagerControl taskManagerControl;
		
		private System.ComponentModel.Container components = null;

		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TaskManagerForm));
			this.statusBarTasks = new System.Windows.Forms.StatusBar();
			this.statusBarPanelTasks = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelActiveFilter = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelCurrentSort = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelVoid = new System.Windows.Forms.StatusBarPanel();
			this.taskManagerControl = new HomeAssistant.TaskManagerControl();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelActiveFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCurrentSort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelVoid)).BeginInit();
			this.SuspendLayout();
			// 
			// statusBarTasks
			// 
			this.statusBarTasks.Location = new System.Drawing.Point(0, 304);
			this.statusBarTasks.Name = "statusBarTasks";
			this.statusBarTasks.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							  this.statusBarPanelTasks,
																							  this.statusBarPanelActiveFilter,
																							  this.statusBarPanelCurrentSort,
																							  this.statusBarPanelVoid});
			this.statusBarTasks.ShowPanels = true;
			this.statusBarTasks.Size = new System.Drawing.Size(552, 22);
			this.statusBarTasks.TabIndex = 1;
			// 
			// statusBarPanelTasks
			// 
			this.statusBarPanelTasks.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelTasks.Width = 496;
			// 
			// statusBarPanelActiveFilter
			// 
			this.statusBarPanelActiveFilter.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelActiveFilter.Width = 10;
			// 
			// statusBarPanelCurrentSort
			// 
			this.statusBarPanelCurrentSort.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelCurrentSort.Width = 10;
			// 
			// statusBarPanelVoid
			// 
			this.statusBarPanelVoid.Width = 20;
			// 
			// taskManagerControl
			// 
			this.taskManagerControl.ActiveFilter = HomeAssistantLibrary.TaskFilter.None;
			this.taskManagerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.taskManagerControl.FilterCategory = "";
			this.taskManagerControl.Location = new System.Drawing.Point(0, 0);
			this.taskManagerControl.Name = "taskManagerControl";
			this.taskManagerControl.Size = new System.Drawing.Size(552, 304);
			this.taskManagerControl.TabIndex = 2;
			// 
			// TaskManagerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(552, 326);
			this.Controls.Add(this.taskManagerControl);
			this.Controls.Add(this.statusBarTasks);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TaskManagerForm";
			this.Text = "Task List";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TaskManagerForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelActiveFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCurrentSort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelVoid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region ...Events...
		/// <summary>
		/// Only task changes update the status bar, because they can change the task count.
		/// </summary>
		private void HomeAssistantApplication_TasksChanged(object sender, System.EventArgs e) {
			if (!IsLoadingForm) {
				taskManagerControl.RefreshControl();
				taskManagerControl.EnsureSelectedIndexIsVisible();
				this.RefreshStatusBar();
			}
		}

		private void HomeAssistantApplication_EventsChanged(object sender, EventsChangedEventArgs e) {
			// Events from other event managers are ignored.
			if (e.EventManagerType == EventManagerType.Tasks) {
				taskManagerControl.RefreshControl();
				taskManagerControl.EnsureSelectedIndexIsVisible();
			}
		}

		private void HomeAssistantApplication_UserInterfaceOptionsChanged(object sender, System.EventArgs e) {
			taskManagerControl.RefreshControl();
		}

		/// <summary>
		/// CloseCanceled from SaveTasks cancels the close and skips saving column widths. Succeeded
		/// and SaveSkipped only play the click sound.
		/// </summary>
		private void TaskManagerForm_Closing(object sender, CancelEventArgs e) {
			if (TaskManagerWasStartedIndependently) {
				SaveCloseResult saveResult = ApplicationModel.SaveTasks(true);
				if (SaveCloseResult.CloseCanceled == saveResult) {
					e.Cancel = true;
					return;
				}
				else if (SaveCloseResult.Succeeded != saveResult
					&& SaveCloseResult.SaveSkipped != saveResult) {
					// Since the dialog wasn't displayed, we need to display the save result message manually,
					// unless we saved successfully or canceled the operation.
					FormLibrary.DisplaySaveMessage(saveResult, ApplicationName, true, false);
				}
				else {
					ApplicationModel.PlayClickSound();
				}
			}
			else {
				// When the form was opened from the main application, tasks are not saved here;
				// only the column widths below are stored.
				ApplicationModel.PlayClickSound();
			}

			//... Save the width of the columns.
			this.HomeAssistantApplication.SaveColumnWidths(this.StateName, this.taskManagerControl.GetActualColumnWidths());
		}
		#endregion

		#region ...Properties...
		#region Public
		public bool TaskManagerWasStartedIndependently {
			get { return this.ApplicationModel.TaskManagerWasStartedIndependently; }
		}
		#endregion

		#region Protected
		/// <summary>
		/// Key used both for the saved form state and for the saved column widths.
		/// </summary>
		protected override string StateName {
			get { return "TaskManagerForm"; }
		}

		protected override int HeightAdjustment {
			get { return 0; }
		}

		#endregion

		#region Private
		private bool IsLoadingForm {
			get { return this.m_isLoadingForm; }
			set { this.m_isLoadingForm = value; }
		}
		#endregion
		#endregion

		#region ...Operations...
		#region Public
		public void RefreshStatusBar() {
			// Plural for every count except 1: 0 tasks gives "Displaying 0 of 0 tasks.", one task
			// gives "Displaying 1 of 1 task.".
			int taskCount = taskManagerControl.TaskManager.Count;
			string localizedItems = string.Empty;

			if (taskCount != 1) {
				localizedItems = " tasks.";
			}
			else {
				localizedItems = " task.";
			}

			statusBarPanelTasks.Text = "Displaying " +
				taskManagerControl.VisibleItemsCount.ToString() + " of " +
				taskManagerControl.TaskManager.Count.ToString() + localizedItems;

			statusBarPanelActiveFilter.Text = "Active Filter : ";
			// A composite filter shows its own description, and other filters show their enum
			// text. A category filter also appends its category, as in "Active Filter : <filter
			// text> (Work)".
			if (taskManagerControl.ActiveFilter == TaskFilter.Composite) {
				statusBarPanelActiveFilter.Text += taskManagerControl.CompositeFilterDescription;
			}
			else {
				statusBarPanelActiveFilter.Text += FormLibrary.TaskFilterToString(taskManagerControl.ActiveFilter);
			}
			if (taskManagerControl.ActiveFilter == TaskFilter.Category) {
				statusBarPanelActiveFilter.Text += " (" + taskManagerControl.FilterCategory + ")";
			}

			// Shows the sort header and order, separated by a slash.
			statusBarPanelCurrentSort.Text = "Current Sort : " +
				taskManagerControl.CurrentSortColumnHeader + "/" +
				EnumerationText.SortOrderToString(taskManagerControl.CurrentSortOrder);
		}
		#endregion

		#region Private
		private void InitializeEvents() {
			HomeAssistantApplication.TasksChanged += new EventHandler(HomeAssistantApplication_TasksChanged);
			HomeAssistantApplication.UserInterfaceOptionsChanged += new EventHandler(HomeAssistantApplication_UserInterfaceOptionsChanged);
			HomeAssistantApplication.EventsChanged += new EventsChangedHandler(HomeAssistantApplication_EventsChanged);
		}

		private void DisposeEvents() {
			HomeAssistantApplication.TasksChanged -= new EventHandler(HomeAssistantApplication_TasksChanged);
			HomeAssistantApplication.UserInterfaceOptionsChanged -= new EventHandler(HomeAssistantApplication_UserInterfaceOptionsChanged);
			HomeAssistantApplication.EventsChanged -= new EventsChangedHandler(HomeAssistantApplication_EventsChanged);
		}

		private void InitializeColumnWidths() {
			// Requests as many entries as there are default columns (six). A null first entry
			// means nothing was saved, and then all defaults apply.
			ArrayList columnWidths = HomeAssistantApplication.LoadColumnWidths(this.StateName, GetDefaultColumnWidths().Count);

			// If the object wasn't found, there's nothing to do.
			// otherwise verify that all columns exists, and restore them to their original value.
			if (columnWidths[0] == null) {
				// Set the default widths.
				columnWidths = GetDefaultColumnWidths();
			}

			// Always verify the columns that could be added at a later time - to ensure that persisted state files
			// are backward compatible.
			if (columnWidths[4] == null) {
				// Replacing the null in place keeps the list length and column order, so a state
				// saved before columns 4 and 5 existed still loads, with width 80 for those
				// columns.
				columnWidths.RemoveAt(4);
				columnWidths.Insert(4, 80);
			}
			if (columnWidths[5] == null) {
				columnWidths.RemoveAt(5);
				columnWidths.Insert(5, 80);
			}

			// Set the columns in the list.
			this.taskManagerControl.InitializeColumnWidths(columnWidths);
		}

		/// <summary>
		/// Widths by column index: 0 gets 130, 1 to 4 get 70, and 5 gets 120. A saved state missing
		/// column 5 gets 80 from InitializeColumnWidths instead.
		/// </summary>
		private ArrayList GetDefaultColumnWidths() {
			ArrayList widths = new ArrayList();
			widths.Add(130);
			widths.Add(70);
			widths.Add(70);
			widths.Add(70);
			widths.Add(70);
			widths.Add(120);
			return widths;
		}
		#endregion
		#endregion

		#region ...Fields...
		private bool m_isLoadingForm = false;
		#endregion
	}
}
