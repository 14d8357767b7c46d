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
	/// The event jobs of the main window, in the Standard look.
	/// </summary>
	public class EventJobsTests
	{
		private static string[] Status(Form form)
		{
			// Gives the text of every panel, so a test can look for one message without knowing
			// which panel holds it.
			return BehindTheChecks.Find<StatusBar>(form).Panels.Cast<StatusBarPanel>().Select(panel => panel.Text).ToArray();
		}

		private static void ShowCategory(Form form, string label)
		{
			ListView categories = BehindTheChecks.Find<ListView>(BehindTheChecks.Find<EventTypeTabControl>(form));
			// DoEvents lets the pending selection messages run, so the list and status bar show
			// the new category before the caller reads them.
			Ui.Select(categories, categories.Items.Cast<ListViewItem>().First(item => item.Text == label).Index);
			Application.DoEvents();
		}

		/// <summary>
		/// Dates are counted from DateTime.Today, so the dates the tests assert are computed the
		/// same way. NotifyEventsChanged comes after the label and date are set, so views see the
		/// finished event.
		/// </summary>
		private static Event AddEvent(HomeAssistantApplication application, EventManagerType type, string label, int daysFromToday)
		{
			Event added = (Event)application.GetManager(type).AddNew();
			added.Label = label;
			added.ReferenceDate = DateTime.Today.AddDays(daysFromToday);
			application.NotifyEventsChanged(type);
			return added;
		}

		[Fact]
		public void CategoriesSwitchTheListAndStatusBarAndKeepColumnWidths()
		{
			using (Stores stores = new Stores())
			using (HomeAssistantMainForm form = Ui.MainForm(stores.NewApplication()))
			{
				EventManagerListView events = BehindTheChecks.Find<EventManagerListView>(form);
				// The width is set before switching away and checked after passing through two
				// other categories.
				events.Columns[0].Width = 150;
				ShowCategory(form, "Birthdays");
				Assert.Contains("Birthdays - 0 events.", Status(form));
				// Birthdays adds an Age column at index 6. Meetings has six columns, 0 to 5, so
				// that column is gone there.
				Assert.Equal("Age", events.Columns[6].Text);
				ShowCategory(form, "Meetings");
				Assert.Equal(6, events.Columns.Count);
				ShowCategory(form, "Anniversaries");
				Assert.Equal(150, events.Columns[0].Width);
			}
		}

		[Fact]
		public void EventsAreAddedAndEditedInTheEditorWithRuleBasedRecurrence()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				using (HomeAssistantMainForm form = Ui.MainForm(application))
				{
					ShowCategory(form, "Meetings");
					EventManagerControl control = BehindTheChecks.Find<EventManagerControl>(form);
					// The handlers answer the forms that the block opens, in the order given.
					using (new Dialogs(delegate(Form editor)
					{
						EventEditorControl fields = BehindTheChecks.Find<EventEditorControl>(editor);
						BehindTheChecks.Field<TextBox>(fields, "textBoxLabel").Text = "Book club";
						BehindTheChecks.Field<TextBox>(fields, "textBoxNoticePeriod").Text = "3";
						BehindTheChecks.Field<ComboBox>(fields, "comboBoxRecurrenceInterval").SelectedValue = RecurrenceInterval.RuleBased;
						BehindTheChecks.Field<ComboBox>(fields, "comboBoxEveryValue").SelectedValue = RuleEveryValue.Second;
						BehindTheChecks.Field<ComboBox>(fields, "comboBoxDayOfWeekValue").SelectedValue = DayOfWeek.Tuesday;
						// ValidateChildren raises the fields' validation events, as leaving each
						// field would, before OK is pressed.
						editor.ValidateChildren();
						Dialogs.Press("OK")(editor);
					}))
					{
						Ui.ToolBar(BehindTheChecks.Field<Panel>(control, "panelButtons"), "add");
					}
					Event added = (Event)application.GetManager(EventManagerType.Meetings)[0];
					Assert.Equal(new object[] { "Book club", 3, RecurrenceInterval.RuleBased, RuleEveryValue.Second, DayOfWeek.Tuesday },
						new object[] { added.Label, added.NoticePeriod, added.RecurrenceInterval, added.RuleEveryValue, added.RuleDayOfTheWeek });
					// The second Tuesday of any month falls on day 8 to 14, whichever month
					// NextDate lands in.
					Assert.Equal(DayOfWeek.Tuesday, added.NextDate.DayOfWeek);
					Assert.InRange(added.NextDate.Day, 8, 14);
					Assert.Contains("Meetings - 1 event.", Status(form));

					// It starts at First, so the check proves the editor loaded Second rather than
					// keeping this value.
					RuleEveryValue shown = RuleEveryValue.First;
					using (new Dialogs(delegate(Form editor)
					{
						EventEditorControl fields = BehindTheChecks.Find<EventEditorControl>(editor);
						shown = (RuleEveryValue)BehindTheChecks.Field<ComboBox>(fields, "comboBoxEveryValue").SelectedValue;
						BehindTheChecks.Field<TextBox>(fields, "textBoxLabel").Text = "Chess club";
						editor.ValidateChildren();
						Dialogs.Press("Cancel")(editor);
					}))
					{
						Ui.Context(BehindTheChecks.Find<EventManagerListView>(form), "Edit...");
					}
					// The label was changed before Cancel, so the event must still read "Book
					// club".
					Assert.Equal(RuleEveryValue.Second, shown);
					Assert.Equal(RuleEveryValue.Second, added.RuleEveryValue);
					Assert.Equal("Book club", added.Label);
				}
			}
		}

		[Fact]
		public void EventsAreDuplicatedMovedDismissedMadePrivateDeletedAndPurged()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				using (HomeAssistantMainForm form = Ui.MainForm(application))
				{
					ShowCategory(form, "Appointments");
					// Two days ahead, so the event is upcoming, not overdue.
					AddEvent(application, EventManagerType.Appointments, "Dentist", 2);
					EventManagerListView list = BehindTheChecks.Find<EventManagerListView>(form);
					IEventManager appointments = application.GetManager(EventManagerType.Appointments);
					IEventManager others = application.GetManager(EventManagerType.Others);

					Ui.Select(list, 0);
					using (new Dialogs(Dialogs.Press("Yes")))
					{
						Ui.Context(list, "Duplicate", "Here (in Appointments)");
					}
					// The copy goes into the same category, so the list shows both rows.
					Assert.Equal(new[] { "Dentist", "Dentist" }, Ui.Column(list, 0));
					Ui.Select(list, 1);
					using (new Dialogs(Dialogs.Press("Yes")))
					{
						// The "Miscellaneous" label stands for EventManagerType.Others.
						Ui.Context(list, "Move", "to Miscellaneous");
					}
					Assert.Equal(1, appointments.Count);
					Assert.Equal("Dentist", others[0].Label);

					Ui.Select(list, 0);
					using (new Dialogs(Dialogs.Press("No")))
					{
						Ui.Context(list, "Dismiss");
					}
					// Answering No still leaves the event dismissed.
					Assert.True(appointments[0].IsDismissed);
					Ui.Select(list, 0);
					Ui.Context(list, "Undismiss");
					Assert.False(appointments[0].IsDismissed);

					Ui.Select(list, 0);
					// Set directly, so "Make private" has something to change. Column 5 then reads
					// "No".
					appointments[0].IsPublic = true;
					using (new Dialogs(Dialogs.Press("Yes")))
					{
						Ui.Context(list, "Make private");
					}
					Assert.False(appointments[0].IsPublic);
					Assert.Equal("No", Ui.Column(list, 5)[0]);

					Ui.Select(list, 0);
					// Dismissed directly, so purge removes the only event and the count drops to
					// 0.
					appointments[0].IsDismissed = true;
					using (new Dialogs(Dialogs.Press("Yes")))
					{
						Ui.ToolBar(BehindTheChecks.Field<Panel>(BehindTheChecks.Find<EventManagerControl>(form), "panelButtons"), "purge");
					}
					Assert.Equal(0, appointments.Count);

					ShowCategory(form, "Miscellaneous");
					Ui.Select(list, 0);
					using (new Dialogs(Dialogs.Press("Yes")))
					{
						Ui.Context(list, "Delete");
					}
					Assert.Equal(0, others.Count);
					Assert.Contains("Miscellaneous - 0 events.", Status(form));
				}
			}
		}

		[Fact]
		public void EventsSortByTheClickedColumnAndCopyToTheClipboard()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				using (HomeAssistantMainForm form = Ui.MainForm(application))
				{
					ShowCategory(form, "Holidays");
					AddEvent(application, EventManagerType.Holidays, "Beach", 20);
					AddEvent(application, EventManagerType.Holidays, "Alps", 40);
					AddEvent(application, EventManagerType.Holidays, "City", 5);
					EventManagerListView list = BehindTheChecks.Find<EventManagerListView>(form);
					// Before any click the rows follow their dates: City in 5 days, Beach in 20,
					// Alps in 40.
					Assert.Equal(new[] { "City", "Beach", "Alps" }, Ui.Column(list, 0));
					// OnColumnClick is protected, so it is called through reflection. The first
					// click sorts labels descending, which matches the date order here.
					BehindTheChecks.Call(list, "OnColumnClick", new ColumnClickEventArgs(0));
					Assert.Equal(new[] { "City", "Beach", "Alps" }, Ui.Column(list, 0));
					Assert.Contains("Current Sort : Event Label/Descending", Status(form));
					BehindTheChecks.Call(list, "OnColumnClick", new ColumnClickEventArgs(0));
					Assert.Equal(new[] { "Alps", "Beach", "City" }, Ui.Column(list, 0));

					Ui.Select(list, 1);
					list.ExecuteCopySelectedRowsToClipboardCommand();
					// Row 1 after the ascending sort is Beach. The copy holds its columns
					// separated by tabs.
					Assert.StartsWith("Beach\t0\tNone\t", Clipboard.GetText());
				}
			}
		}
	
		[Fact]
		public void FileMenuSavesOpensExportsImportsAndExitAsksToSave()
		{
			using (Stores stores = new Stores())
			{
				string eventsFile = System.IO.Path.Combine(stores.Folder, "mine.events");
				string tasksFile = System.IO.Path.Combine(stores.Folder, "mine.tasks");
				HomeAssistantApplication application = stores.NewApplication();
				// Not in a using block, because Exit disposes the form and the test checks that.
				HomeAssistantMainForm form = Ui.MainForm(application);
				ShowCategory(form, "Meetings");
				Event party = AddEvent(application, EventManagerType.Meetings, "Party", 3);
				application.TaskManager.AddNew().Label = "Buy cake";
				Ui.Menu(form, "File", "Save Events");
				// A fresh application reading the same stores proves that Save Events wrote to
				// disk.
				Assert.Equal("Party", stores.NewApplication().GetManager(EventManagerType.Meetings)[0].Label);

				party.Label = "Changed";
				using (new Dialogs(Dialogs.Press("Yes")))
				{
					// Answering Yes reloads the saved events and drops the unsaved rename.
					Ui.Menu(form, "File", "Open Events");
				}
				Assert.Equal("Party", application.GetManager(EventManagerType.Meetings)[0].Label);

				// Each export shows a file dialog and then a message box, so the handlers come in
				// pairs in that order.
				using (new Dialogs(Dialogs.ChooseFile(eventsFile, "Save"), Dialogs.Press("OK"), Dialogs.ChooseFile(tasksFile, "Save"), Dialogs.Press("OK")))
				{
					Ui.Menu(form, "File", "Export", "Events...");
					Ui.Menu(form, "File", "Export", "Tasks...");
				}
				// Both are cleared, so the rows checked below can only come from the import.
				application.ClearAllEvents();
				application.TaskManager.Clear();
				using (new Dialogs(Dialogs.ChooseFile(eventsFile, "Open"), Dialogs.Press("OK"), Dialogs.ChooseFile(tasksFile, "Open"), Dialogs.Press("OK")))
				{
					Ui.Menu(form, "File", "Import", "Events...");
					Ui.Menu(form, "File", "Import", "Tasks...");
				}
				Assert.Equal(new[] { "Party" }, Ui.Column(BehindTheChecks.Find<EventManagerListView>(form), 0));
				Assert.Equal("Buy cake", application.TaskManager[0].Label);

				// Cancel at the save question keeps the window open. Yes saves and closes it, so
				// IsDirty is false and a new application finds the task.
				using (new Dialogs(Dialogs.Press("Cancel")))
				{
					Ui.Menu(form, "File", "Exit");
				}
				Assert.False(form.IsDisposed);
				using (new Dialogs(Dialogs.Press("Yes")))
				{
					Ui.Menu(form, "File", "Exit");
				}
				Assert.True(form.IsDisposed);
				Assert.False(application.IsDirty);
				Assert.Equal("Buy cake", stores.NewApplication().TaskManager[0].Label);
			}
		}

		[Fact]
		public void OpenEventsKeepsTheChangesQuietlyWhenTheyAreNotDiscarded()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				using (HomeAssistantMainForm form = Ui.MainForm(application))
				{
					AddEvent(application, EventManagerType.Meetings, "Party", 3);
					// No further message box may follow the answer.
					using (new Dialogs(Dialogs.Press("No")))
					{
						Ui.Menu(form, "File", "Open Events");
					}
					Assert.Equal("Party", application.GetManager(EventManagerType.Meetings)[0].Label);
				}
			}
		}

		[Fact]
		public void AnOverdueOneOffEventShowsAndIsFiledOnItsOwnDate()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				using (HomeAssistantMainForm form = Ui.MainForm(application))
				{
					// A one-off event three days past. The list, the reminders and the calendar
					// must all show this date rather than a later one.
					DateTime day = DateTime.Today.AddDays(-3);
					ShowCategory(form, "Miscellaneous");
					AddEvent(application, EventManagerType.Others, "Missed", -3);
					string[] reminded = null;
					DateTime[] bold = null;
					using (new Dialogs(delegate(Form reminders)
						{
							reminded = Ui.Column(BehindTheChecks.Find<EventViewerListView>(reminders), 2);
							Ui.Button(reminders, "Close").PerformClick();
						},
						delegate(Form calendar)
						{
							bold = BehindTheChecks.Find<MonthCalendar>(calendar).BoldedDates;
							Ui.Button(calendar, "Close").PerformClick();
						}))
					{
						Ui.Menu(form, "File", "View Reminders...");
						Ui.Menu(form, "Tools", "Calendar...");
					}
					Assert.Equal(new[] { day.ToShortDateString() }, Ui.Column(BehindTheChecks.Find<EventManagerListView>(form), 3));
					Assert.Equal(new[] { day.ToShortDateString() }, reminded);
					// The calendar bolds exactly that one day.
					Assert.Equal(new[] { day }, bold);
				}
			}
		}

		[Fact]
		public void RemindersWindowListsTheDueEventsToEditDeleteAndDismiss()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				using (HomeAssistantMainForm form = Ui.MainForm(application))
				{
					Event rent = AddEvent(application, EventManagerType.BillsAndPayments, "Rent", 1);
					rent.RecurrenceInterval = RecurrenceInterval.Monthly;
					rent.NoticePeriod = 3;
					AddEvent(application, EventManagerType.BillsAndPayments, "Gas", 2).NoticePeriod = 3;
					AddEvent(application, EventManagerType.Others, "Later", 60).NoticePeriod = 5;
					Event visit = AddEvent(application, EventManagerType.Others, "Visit", 0);
					// Rent (1 day, notice 3), Gas (2 days, notice 3) and Visit (today) are due.
					// Later is 60 days away with only 5 days' notice, so the count is 3.
					Assert.Contains("3 current reminders.", Status(form));

					string[] listed = null;
					using (new Dialogs(delegate(Form reminders)
						{
							EventViewerListView list = BehindTheChecks.Find<EventViewerListView>(reminders);
							listed = Ui.Column(list, 0);
							// Rows are found by label because the list keeps its own order, here
							// Visit, Rent, Gas.
							Ui.Select(list, Array.IndexOf(Ui.Column(list, 0), "Rent"));
							Ui.Button(reminders, "Dismiss").PerformClick();
							Ui.Select(list, Array.IndexOf(Ui.Column(list, 0), "Gas"));
							Ui.Button(reminders, "Delete").PerformClick();
							Ui.Select(list, 0);
							Ui.Button(reminders, "Edit...").PerformClick();
							Ui.Button(reminders, "Dismiss All").PerformClick();
							Ui.Button(reminders, "Close").PerformClick();
						},
						Dialogs.Press("Yes"),
						Dialogs.Press("Yes"),
						delegate(Form editor)
						{
							BehindTheChecks.Field<TextBox>(BehindTheChecks.Find<EventEditorControl>(editor), "textBoxLabel").Text = "Visit grandma";
							editor.ValidateChildren();
							Dialogs.Press("OK")(editor);
						},
						Dialogs.Press("Yes")))
					{
						Ui.Menu(form, "File", "View Reminders...");
					}
					Assert.Equal(new[] { "Visit", "Rent", "Gas" }, listed);
					Assert.True(rent.IsDismissed);
					// Gas was deleted. Rent stays, dismissed.
					Assert.Equal(1, application.GetManager(EventManagerType.BillsAndPayments).Count);
					Assert.Equal("Visit grandma", visit.Label);
					Assert.True(visit.IsDismissed);
					Assert.Contains("0 current reminders.", Status(form));
				}
			}
		}

		[Fact]
		public void CalendarBoldsEventDaysListsADaysEventsAndAddsOnADay()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				using (HomeAssistantMainForm form = Ui.MainForm(application))
				{
					DateTime day = DateTime.Today.AddDays(3);
					AddEvent(application, EventManagerType.Meetings, "Review", 3);
					DateTime[] bold = null;
					string[] listed = null;
					using (new Dialogs(delegate(Form calendar)
						{
							MonthCalendar month = BehindTheChecks.Find<MonthCalendar>(calendar);
							bold = month.BoldedDates;
							month.SetDate(day);
							listed = Ui.Column(BehindTheChecks.Find<EventViewerListView>(calendar), 0);
							// No real right click happens, so the clicked date is set directly.
							// The new event must take that date.
							BehindTheChecks.SetField(calendar, "m_rightClickedDate", day.AddDays(1));
							Ui.Context(month, "Add New", "Birthdays Event");
							Ui.Button(calendar, "Close").PerformClick();
						},
						delegate(Form editor)
						{
							BehindTheChecks.Field<TextBox>(BehindTheChecks.Find<EventEditorControl>(editor), "textBoxLabel").Text = "Sam";
							editor.ValidateChildren();
							Dialogs.Press("OK")(editor);
						}))
					{
						Ui.Menu(form, "Tools", "Calendar...");
					}
					Assert.Contains(day, bold);
					Assert.Equal(new[] { "Review" }, listed);
					IEvent sam = application.GetManager(EventManagerType.Birthdays)[0];
					Assert.Equal("Sam", sam.Label);
					Assert.Equal(day.AddDays(1), sam.ReferenceDate);
				}
			}
		}

		[Fact]
		public void DateCalculatorCountsTheTickedWeekdaysAndAddsDays()
		{
			using (Stores stores = new Stores())
			using (HomeAssistantMainForm form = Ui.MainForm(stores.NewApplication()))
			{
				string[] results = new string[4];
				using (new Dialogs(delegate(Form calculator)
				{
					DateCalculatorControl control = BehindTheChecks.Find<DateCalculatorControl>(calculator);
					Label result = BehindTheChecks.Field<Label>(control, "labelResult");
					BehindTheChecks.Field<DateTimePicker>(control, "dateTimePickerStartDate").Value = new DateTime(2026, 12, 14);
					BehindTheChecks.Field<DateTimePicker>(control, "dateTimePickerEndDate").Value = new DateTime(2026, 12, 21);
					results[0] = result.Text;
					BehindTheChecks.Field<Button>(control, "buttonWeekdays").PerformClick();
					results[1] = result.Text;
					BehindTheChecks.Field<ComboBox>(control, "comboBoxUnits").Text = "Weeks";
					results[2] = result.Text;
					BehindTheChecks.Field<TabControl>(control, "tabControlValue").SelectedIndex = 1;
					BehindTheChecks.Field<TextBox>(control, "textBoxDays").Text = "10";
					results[3] = result.Text;
					Ui.Button(calculator, "Close").PerformClick();
				}))
				{
					Ui.Menu(form, "Tools", "Date Calculator...");
				}
				// Monday 14 to Monday 21 December 2026 counts 8 days, of which 6 are weekdays (14
				// to 18 and 21). In weeks that is 6 / 7 = 0.857, shown as 0.86. 14 December plus
				// 10 days is Thursday 24 December.
				Assert.Equal(new[] { "8", "6", "0.86", new DateTime(2026, 12, 24).ToShortDateString() + "\n(Thursday)" }, results);
			}
		}
}
}
