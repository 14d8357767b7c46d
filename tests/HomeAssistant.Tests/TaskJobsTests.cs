using System;
using System.Linq;
using System.Windows.Forms;
using HomeAssistant;
using HomeAssistantControls;
using HomeAssistantLibrary;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// The task list opened from the main window as the model opens it.
	/// </summary>
	public class TaskJobsTests
	{
		private static TaskManagerForm OpenTaskList(HomeAssistantMainForm main)
		{
			// DoEvents lets the menu's window open and register before OpenForms is read; the
			// newest task list is last.
			Ui.Menu(main, "Tools", "Task List...");
			Application.DoEvents();
			return Application.OpenForms.OfType<TaskManagerForm>().Last();
		}

		private static Control ToolBarPanel(TaskManagerForm form)
		{
			// The toolbar sits in the private panelButtons field; buttons are pressed by their
			// tag.
			return BehindTheChecks.Field<Panel>(BehindTheChecks.Find<TaskManagerControl>(form), "panelButtons");
		}

		/// <summary>
		/// Fields are found by their private names, so renaming a control breaks this at run time.
		/// </summary>
		private static Action<Form> EditTask(string label, string category, TaskPriority priority, string percent)
		{
			return delegate(Form editor)
			{
				TaskEditorControl fields = BehindTheChecks.Find<TaskEditorControl>(editor);
				BehindTheChecks.Field<TextBox>(fields, "textBoxLabel").Text = label;
				BehindTheChecks.Field<ComboBox>(fields, "comboBoxCategory").Text = category;
				BehindTheChecks.Field<ComboBox>(fields, "comboBoxTaskPriority").SelectedValue = priority;
				BehindTheChecks.Field<ComboBox>(fields, "comboBoxPercentComplete").Text = percent;
				// Validates before OK so the typed text reaches the task before the dialog accepts
				// it.
				editor.ValidateChildren();
				Dialogs.Press("OK")(editor);
			};
		}

		private static Action<Form> EditReminder(string label, int noticePeriod)
		{
			return delegate(Form editor)
			{
				EventEditorControl fields = BehindTheChecks.Find<EventEditorControl>(editor);
				BehindTheChecks.Field<TextBox>(fields, "textBoxLabel").Text = label;
				BehindTheChecks.Field<TextBox>(fields, "textBoxNoticePeriod").Text = noticePeriod.ToString();
				editor.ValidateChildren();
				Dialogs.Press("OK")(editor);
			};
		}

		[Fact]
		public void TasksAreAddedEditedDuplicatedAndDeletedWithTheirReminders()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				using (HomeAssistantMainForm main = Ui.MainForm(application))
				using (TaskManagerForm form = OpenTaskList(main))
				{
					TaskManagerListView list = BehindTheChecks.Find<TaskManagerListView>(form);
					using (new Dialogs(EditTask("Paint the fence", "Garden", TaskPriority.High, "40")))
					{
						Ui.ToolBar(ToolBarPanel(form), "add");
					}
					ITask task = application.TaskManager[0];
					Assert.Equal(new object[] { "Paint the fence", "Garden", TaskPriority.High, 40 }, new object[] { task.Label, task.Category, task.Priority, task.PercentComplete });
					// Priority is shown by name and the percentage as a plain number.
					Assert.Equal(new[] { "Paint the fence", "Garden", "High", "40", "No" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(item => item.Text).ToArray());

					Ui.Select(list, 0);
					using (new Dialogs(EditReminder("Paint the fence", 2)))
					{
						Ui.Context(list, "Create Reminder...");
					}
					// The reminder is linked to its task through TaskGuid.
					TaskEvent reminder = (TaskEvent)application.GetManager(EventManagerType.Tasks)[0];
					Assert.Equal(task.Guid, reminder.TaskGuid);
					Assert.True(task.HasReminder);
					Ui.Select(list, 0);
					using (new Dialogs(EditReminder("Paint the fence white", 5)))
					{
						Ui.Context(list, "Edit Reminder...");
					}
					Assert.Equal(new object[] { "Paint the fence white", 5 }, new object[] { reminder.Label, reminder.NoticePeriod });

					Ui.Select(list, 0);
					using (new Dialogs(EditTask("Paint the fence", "Garden", TaskPriority.Low, "40")))
					{
						Ui.Context(list, "Edit...");
					}
					Assert.Equal(TaskPriority.Low, task.Priority);
					Ui.Select(list, 0);
					// Confirms the duplicate.
					using (new Dialogs(Dialogs.Press("Yes")))
					{
						Ui.Context(list, "Duplicate...");
					}
					Assert.Equal(2, application.TaskManager.Count);

					// Found by Tag, since the duplicate may now sit at row 0.
					Ui.Select(list, list.Items.Cast<ListViewItem>().First(item => item.Tag == task).Index);
					// Two prompts, both answered Yes; afterwards the task and its reminder are
					// both gone.
					using (new Dialogs(Dialogs.Press("Yes"), Dialogs.Press("Yes")))
					{
						Ui.ToolBar(ToolBarPanel(form), "delete");
					}
					Assert.Equal(1, application.TaskManager.Count);
					Assert.Equal(0, application.GetManager(EventManagerType.Tasks).Count);
				}
			}
		}
	
		private static ITask AddTask(HomeAssistantApplication application, string label, string category, TaskPriority priority, int percent)
		{
			ITask task = application.TaskManager.AddNew();
			task.Label = label;
			task.Category = category;
			task.Priority = priority;
			task.PercentComplete = percent;
			// The properties were set on the manager's task directly, so the change is announced
			// to open windows.
			application.NotifyTasksChanged();
			return task;
		}

		[Fact]
		public void CategoryPriorityAndCompletionAreSetAndTasksMarkedComplete()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				AddTask(application, "Mow", "Garden", TaskPriority.Normal, 0);
				ITask tax = AddTask(application, "Tax", "Office", TaskPriority.Low, 0);
				using (HomeAssistantMainForm main = Ui.MainForm(application))
				using (TaskManagerForm form = OpenTaskList(main))
				{
					TaskManagerListView list = BehindTheChecks.Find<TaskManagerListView>(form);
					// Recomputed before each command, since each Set may reorder the rows.
					Func<int> taxRow = () => list.Items.Cast<ListViewItem>().First(item => item.Tag == tax).Index;
					Ui.Select(list, taxRow());
					Ui.Context(list, "Set", "Category", "Garden");
					Ui.Select(list, taxRow());
					Ui.Context(list, "Set", "Priority", "Uber Alles");
					Ui.Select(list, taxRow());
					Ui.Context(list, "Set", "% Complete", "75%");
					Assert.Equal(new object[] { "Garden", TaskPriority.UberAlles, 75 }, new object[] { tax.Category, tax.Priority, tax.PercentComplete });
					Ui.Select(list, taxRow());
					Ui.ToolBar(ToolBarPanel(form), "markcomplete");
					Assert.Equal(100, tax.PercentComplete);
					// A completed task's row is struck out.
					Assert.True(list.Items.Cast<ListViewItem>().First(item => item.Tag == tax).Font.Strikeout);
				}
			}
		}

		[Fact]
		public void QuickAndCompositeFiltersApplyResetAndAreKeptBetweenRuns()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				AddTask(application, "Mow", "Garden", TaskPriority.High, 0);
				AddTask(application, "Weed", "Garden", TaskPriority.Low, 100);
				AddTask(application, "Tax", "Office", TaskPriority.High, 50);
				using (HomeAssistantMainForm main = Ui.MainForm(application))
				{
					using (TaskManagerForm form = OpenTaskList(main))
					{
						TaskManagerListView list = BehindTheChecks.Find<TaskManagerListView>(form);
						Ui.Context(list, "Filter", "Quick Filter", "Priority", "High");
						// Sorted here because only which rows show is checked, not their order.
						Assert.Equal(new[] { "Mow", "Tax" }, Ui.Column(list, 0).OrderBy(label => label).ToArray());
						Ui.Context(list, "Filter", "Quick Filter", "% Complete", "Completed Tasks");
						// Weed is Low, so the completion filter replaced the priority filter
						// rather than narrowing it.
						Assert.Equal(new[] { "Weed" }, Ui.Column(list, 0));
						Ui.Context(list, "Filter", "Quick Filter", "Category", "Office");
						// Tax is only half done, so the category filter likewise replaced the
						// completion filter.
						Assert.Equal(new[] { "Tax" }, Ui.Column(list, 0));

						// Category starting with "gar" ignoring case and under 100% complete
						// leaves only Mow; Weed is at 100.
						using (new Dialogs(delegate(Form dialog)
						{
							BehindTheChecks.Field<CheckBox>(dialog, "checkBoxCategory").Checked = true;
							BehindTheChecks.Field<ComboBox>(dialog, "comboBoxCategoryOperator").SelectedValue = FilterOperator.StartsWith;
							BehindTheChecks.Field<ComboBox>(dialog, "comboBoxCategoryValue").Text = "gar";
							BehindTheChecks.Field<CheckBox>(dialog, "checkBoxPercentComplete").Checked = true;
							BehindTheChecks.Field<ComboBox>(dialog, "comboBoxPercentCompleteOperator").SelectedValue = FilterOperator.LessThan;
							BehindTheChecks.Field<NumericUpDown>(dialog, "numericUpDownPercentCompleteValue").Value = 100;
							dialog.ValidateChildren();
							Dialogs.Press("OK")(dialog);
						}))
						{
							Ui.Context(list, "Filter", "Composite Filter...");
						}
						Assert.Equal(new[] { "Mow" }, Ui.Column(list, 0));
						// Cancel drops the unticked box, so the list stays as it was.
						using (new Dialogs(delegate(Form dialog)
						{
							BehindTheChecks.Field<CheckBox>(dialog, "checkBoxPercentComplete").Checked = false;
							dialog.ValidateChildren();
							Dialogs.Press("Cancel")(dialog);
						}))
						{
							Ui.Context(list, "Filter", "Composite Filter...");
						}
						Assert.Equal(new[] { "Mow" }, Ui.Column(list, 0));
						form.Close();
					}
					using (TaskManagerForm form = OpenTaskList(main))
					{
						TaskManagerListView list = BehindTheChecks.Find<TaskManagerListView>(form);
						// The filter outlives the window and applies when the list opens again.
						Assert.Equal(new[] { "Mow" }, Ui.Column(list, 0));
						Ui.Context(list, "Filter", "Reset");
						// Reset shows all three tasks.
						Assert.Equal(3, list.Items.Count);
						form.Close();
					}
				}
			}
		}

		[Fact]
		public void TasksSortCopySaveAndTheListCloses()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				AddTask(application, "Beta", "B", TaskPriority.Low, 0);
				AddTask(application, "Alpha", "A", TaskPriority.High, 0);
				// No using blocks: the close button disposes the task list and main.Close is under
				// test.
				HomeAssistantMainForm main = Ui.MainForm(application);
				TaskManagerForm form = OpenTaskList(main);
				TaskManagerListView list = BehindTheChecks.Find<TaskManagerListView>(form);
				// The list opens sorted ascending by label.
				Assert.Equal(new[] { "Alpha", "Beta" }, Ui.Column(list, 0));
				// Clicking the sorted column again reverses it.
				BehindTheChecks.Call(list, "OnColumnClick", new ColumnClickEventArgs(0));
				Assert.Equal(new[] { "Beta", "Alpha" }, Ui.Column(list, 0));
				// Ctrl+A selects both rows, so the copy gives one line per task.
				BehindTheChecks.Call(list, "OnKeyUp", new KeyEventArgs(Keys.Control | Keys.A));
				list.ExecuteCopySelectedRowsToClipboardCommand();
				Assert.Equal(2, Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
				Ui.Context(list, "Auto Size Columns");
				Ui.ToolBar(ToolBarPanel(form), "close");
				Assert.True(form.IsDisposed);
				// Answers the save prompt on close; the reload below shows both tasks stored.
				using (new Dialogs(Dialogs.Press("Yes")))
				{
					main.Close();
				}
				Assert.Equal(2, stores.NewApplication().TaskManager.Count);
			}
		}

		/// <summary>
		/// The task list runs independently and opens at start, without the main window.
		/// </summary>
		private static HomeAssistantApplicationModel IndependentTaskList(Stores stores, out HomeAssistantApplication application)
		{
			application = stores.NewApplication();
			UserOptions options = (UserOptions)application.UserOptions;
			options.ApplicationAppearance = WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance.Standard;
			options.RunTaskManagerIndependently = true;
			options.StartTaskManager = true;
			return BehindTheChecks.NewModel(application);
		}

		[Fact]
		public void CancelAtTheTaskListsSavePromptKeepsTheWindowAndBothPrompts()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application;
				HomeAssistantApplicationModel model = IndependentTaskList(stores, out application);
				application.GetManager(EventManagerType.Others).AddNew().Label = "Unsaved event";
				bool keptOpen = false;
				// First close: Cancel keeps the window. Second close: No skips the tasks, then Yes
				// saves the event, so both prompts came back after the Cancel.
				using (new Dialogs(delegate(Form taskList)
					{
						AddTask(application, "Unsaved task", "Home", TaskPriority.Normal, 0);
						taskList.Close();
						keptOpen = !taskList.IsDisposed;
						taskList.Close();
					},
					Dialogs.Press("Cancel"),
					Dialogs.Press("No"),
					Dialogs.Press("Yes")))
				{
					BehindTheChecks.Call(model, "RunApplication", true, false);
				}
				Assert.True(keptOpen);
				HomeAssistantApplication reloaded = stores.NewApplication();
				Assert.Equal("Unsaved event", reloaded.GetManager(EventManagerType.Others)[0].Label);
				Assert.Equal(0, reloaded.TaskManager.Count);
			}
		}

		[Fact]
		public void IndependentTaskListHandsOverToTheMainWindowAndTheLastWindowAsksToSave()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application;
				HomeAssistantApplicationModel model = IndependentTaskList(stores, out application);
				string[] tags = null;
				bool handedOver = false;
				using (new Dialogs(delegate(Form taskList)
					{
						// The first toolbar in the independent task list carries the save and
						// hand-over buttons.
						tags = BehindTheChecks.All<ToolBar>(taskList).First().Buttons.Cast<ToolBarButton>().Select(button => (string)button.Tag).ToArray();
						AddTask(application, "Saved task", "Home", TaskPriority.Normal, 0);
						// Hands over to the main window, whose handler runs next.
						Ui.ToolBar(ToolBarPanel((TaskManagerForm)taskList), "showeventmanager");
					},
					delegate(Form main)
					{
						Ui.Menu(main, "Tools", "Task List...");
						Form taskList = Application.OpenForms.OfType<TaskManagerForm>().Single();
						// A task list opened from the main window closes alone; the main window
						// stays.
						taskList.Close();
						handedOver = taskList.IsDisposed && !main.IsDisposed;
						application.GetManager(EventManagerType.Others).AddNew().Label = "Saved event";
						Ui.Menu(main, "File", "Exit");
					},
					Dialogs.Press("Yes"),
					Dialogs.Press("Yes")))
				{
					BehindTheChecks.Call(model, "RunApplication", true, false);
				}
				Assert.Contains("save", tags);
				Assert.Contains("showeventmanager", tags);
				Assert.True(handedOver);
				HomeAssistantApplication reloaded = stores.NewApplication();
				Assert.Equal("Saved task", reloaded.TaskManager[0].Label);
				Assert.Equal("Saved event", reloaded.GetManager(EventManagerType.Others)[0].Label);
			}
		}
}
}
