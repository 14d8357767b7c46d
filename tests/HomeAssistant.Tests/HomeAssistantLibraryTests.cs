using System;
using System.Collections.Generic;
using System.IO;
using HomeAssistantLibrary;
using Microsoft.Win32;
using WELBELIX.CommonLibrary;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// 009's jobs through HomeAssistantApplication, the object the program creates, on stores in a
	/// temporary folder.
	/// </summary>
	public class HomeAssistantLibraryTests
	{
		/// <summary>
		/// Casts to Event, so only manager types whose AddNew creates an Event may be passed.
		/// </summary>
		private static Event AddEvent(HomeAssistantApplication application, EventManagerType type, string label, int daysFromToday, int noticePeriod)
		{
			Event added = (Event)application.GetManager(type).AddNew();
			added.Label = label;
			added.ReferenceDate = DateTime.Today.AddDays(daysFromToday);
			added.NoticePeriod = noticePeriod;
			return added;
		}

		[Fact]
		public void EventsOfEveryCategoryAndTasksAreReadBackWithEveryField()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				DateTime reference = DateTime.Today.AddDays(10);
				// One event per supported type, always read back at index 0. After reloading,
				// Count is checked to be 1.
				foreach (EventManagerType type in application.SupportedEventManagerTypes)
				{
					IEventManager manager = application.GetManager(type);
					// The Tasks manager gets a TaskEvent built with a known task guid instead of
					// AddNew, so the reload can check TaskGuid.
					if (type == EventManagerType.Tasks)
					{
						manager.Add(new TaskEvent(manager, "task-guid"));
					}
					else
					{
						manager.AddNew();
					}
					EventBase added = (EventBase)manager[0];
					added.Label = type + " event";
					// Only Meetings is public and only Others is dismissed, so a field read back
					// into the wrong category shows as a mismatch.
					added.IsPublic = type == EventManagerType.Meetings;
					added.ReferenceDate = reference;
					added.NoticePeriod = 4;
					added.RecurrenceInterval = RecurrenceInterval.Monthly;
					// The rule fields exist only on Event. Other subclasses skip them here and in
					// the checks below.
					if (added is Event)
					{
						((Event)added).RuleEveryValue = RuleEveryValue.Last;
						((Event)added).RuleDayOfTheWeek = DayOfWeek.Friday;
						((Event)added).RuleMonthValue = RuleMonthValue.March;
					}
					added.IsDismissed = type == EventManagerType.Others;
				}
				ITask task = application.TaskManager.AddNew();
				task.Label = "Paint the fence";
				task.Category = "Garden";
				task.Priority = TaskPriority.High;
				task.PercentComplete = 40;
				task.Notes = "White";
				Assert.Equal(SaveCloseResult.Succeeded, application.SaveEvents());
				Assert.Equal(SaveCloseResult.Succeeded, application.SaveTasks());

				// A second application on the same stores reads only what the first one saved.
				HomeAssistantApplication reloaded = stores.NewApplication();
				foreach (EventManagerType type in application.SupportedEventManagerTypes)
				{
					EventBase saved = (EventBase)application.GetManager(type)[0];
					Assert.Equal(1, reloaded.GetManager(type).Count);
					EventBase read = (EventBase)reloaded.GetManager(type)[0];
					Assert.Equal(type + " event", read.Label);
					Assert.Equal(saved.Guid, read.Guid);
					// Guid, Version, RecurrenceInterval and DismissedDate are compared with the
					// saved object rather than fixed values. The library sets them, and birthdays
					// force Yearly.
					Assert.Equal(saved.Version, read.Version);
					Assert.Equal(type == EventManagerType.Meetings, read.IsPublic);
					Assert.Equal(reference, read.ReferenceDate);
					Assert.Equal(4, read.NoticePeriod);
					Assert.Equal(saved.RecurrenceInterval, read.RecurrenceInterval);
					Assert.Equal(type == EventManagerType.Others, read.IsDismissed);
					Assert.Equal(saved.DismissedDate, read.DismissedDate);
					// An event that has just been read must not be dirty.
					Assert.False(read.IsDirty);
					if (read is Event)
					{
						Assert.Equal(RuleEveryValue.Last, ((Event)read).RuleEveryValue);
						Assert.Equal(DayOfWeek.Friday, ((Event)read).RuleDayOfTheWeek);
						Assert.Equal(RuleMonthValue.March, ((Event)read).RuleMonthValue);
					}
				}
				Assert.IsType<YearlyEvent>(reloaded.GetManager(EventManagerType.Birthdays)[0]);
				Assert.Equal("task-guid", ((TaskEvent)reloaded.GetManager(EventManagerType.Tasks)[0]).TaskGuid);
				ITask readTask = reloaded.TaskManager[0];
				Assert.Equal(new object[] { task.Guid, "Paint the fence", "Garden", TaskPriority.High, 40, "White" },
					new object[] { readTask.Guid, readTask.Label, readTask.Category, readTask.Priority, readTask.PercentComplete, readTask.Notes });
			}
		}

		[Fact]
		public void EventsAndTasksAreExportedAndImportedAndNewerFilesAreRefused()
		{
			using (Stores stores = new Stores())
			{
				string eventsFile = Path.Combine(stores.Folder, "all" + ".events");
				string tasksFile = Path.Combine(stores.Folder, "all" + ".tasks");
				HomeAssistantApplication application = stores.NewApplication();
				AddEvent(application, EventManagerType.Appointments, "Dentist", 3, 1);
				application.TaskManager.AddNew().Label = "Taxes";
				Assert.True(application.ExportEvents(eventsFile));
				Assert.True(application.ExportTasks(tasksFile));

				// Both stores are emptied first, so what follows comes from the files alone.
				application.ClearAllEvents();
				application.TaskManager.Clear();
				Assert.Equal(LoadResult.Succeeded, application.ImportEvents(eventsFile));
				Assert.Equal(LoadResult.Succeeded, application.ImportTasks(tasksFile));
				Assert.Equal("Dentist", application.GetManager(EventManagerType.Appointments)[0].Label);
				// Importing marks the application dirty, so the imported events get saved.
				Assert.True(application.IsDirty);
				Assert.Equal("Taxes", application.TaskManager[0].Label);
				// Importing the same file again leaves the count at 1, so events already present
				// are not duplicated.
				Assert.Equal(LoadResult.Succeeded, application.ImportEvents(eventsFile));
				Assert.Equal(1, application.GetManager(EventManagerType.Appointments).Count);

				// Each import refuses the other kind's file.
				Assert.Equal(LoadResult.Failed, application.ImportEvents(tasksFile));
				Assert.Equal(LoadResult.Failed, application.ImportTasks(eventsFile));
				// A header with a file version one above FileVersion must give NewerVersion, not
				// Failed.
				WriteHeader(eventsFile, 665432, application.FileVersion + 1);
				WriteHeader(tasksFile, 677754, application.FileVersion + 1);
				Assert.Equal(LoadResult.NewerVersion, application.ImportEvents(eventsFile));
				Assert.Equal(LoadResult.NewerVersion, application.ImportTasks(tasksFile));
			}
		}

		/// <summary>
		/// Overwrites the whole file with an 8-byte header: the marker, then the file version, each
		/// a little-endian Int32 from BinaryWriter.
		/// </summary>
		private static void WriteHeader(string fileName, int marker, int fileVersion)
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
			{
				writer.Write(marker);
				writer.Write(fileVersion);
			}
		}

		[Fact]
		public void CheckAllEventsRaisesTheDueEventsAndPurgeRemovesTheExpired()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				// Rent is due in 2 days with a notice of 5, so it is due. Insurance is due in 30
				// days, so it is not. Missed is 3 days past, so it is overdue. The two dismissed
				// events stay silent.
				Event due = AddEvent(application, EventManagerType.BillsAndPayments, "Rent", 2, 5);
				AddEvent(application, EventManagerType.BillsAndPayments, "Insurance", 30, 5);
				Event overdue = AddEvent(application, EventManagerType.Meetings, "Missed", -3, 0);
				Event dismissed = AddEvent(application, EventManagerType.Others, "Seen", 1, 5);
				dismissed.IsDismissed = true;
				Event recurringDismissed = AddEvent(application, EventManagerType.Others, "Weekly", 1, 5);
				recurringDismissed.RecurrenceInterval = RecurrenceInterval.Weekly;
				recurringDismissed.IsDismissed = true;

				List<IEvent> raised = new List<IEvent>();
				application.RemindersRaised += delegate(object sender, RemindersRaisedEventArgs e)
				{
					foreach (IEvent reminder in e.EventCollection)
					{
						raised.Add(reminder);
					}
				};
				application.CheckAllEvents(true);
				// The order is asserted too: the due event comes before the overdue one.
				Assert.Equal(new IEvent[] { due, overdue }, raised);

				// With overdue reminders switched off, only the upcoming event is raised.
				application.UserOptions.DisplayRemindersForOverdueEvents = false;
				raised.Clear();
				application.CheckAllEvents(true);
				Assert.Equal(new IEvent[] { due }, raised);

				// Purging removes only the dismissed one-off "Seen". The dismissed weekly event
				// stays because it recurs.
				Assert.Equal(1, application.PurgeAllEvents());
				Assert.Equal(new[] { "Weekly" }, new[] { application.GetManager(EventManagerType.Others)[0].Label });
				Assert.Equal(1, application.GetManager(EventManagerType.Others).Count);
			}
		}

		[Fact]
		public void UserOptionsColumnWidthsAndFormStateAreKept()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				UserOptions options = (UserOptions)application.UserOptions;
				options.AutoPurgeExpiredOnSave = true;
				options.DisplayBoldEvents = false;
				options.ApplicationAppearance = WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance.Office2002;
				options.ColorScheme = WELBELIX.MenuFacade.ColorScheme.Silver;
				options.NetworkTaskPath = "/srv/shared/tasks";
				// The options are written on exit, and the application built below reads them from
				// the stores.
				application.ExitApplication();
				application.SaveColumnWidths("Tests", new System.Collections.ArrayList { 120, 45 });
				HomeAssistantApplication.FormState state = new HomeAssistantApplication.FormState { Top = 10, Left = 20, Width = 300, Height = 200, WindowState = 0 };
				application.SaveFormState("TestForm", state, true);

				UserOptions read = (UserOptions)stores.NewApplication().UserOptions;
				Assert.True(read.AutoPurgeExpiredOnSave);
				Assert.False(read.DisplayBoldEvents);
				Assert.Equal(WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance.Office2002, read.ApplicationAppearance);
				Assert.Equal(WELBELIX.MenuFacade.ColorScheme.Silver, read.ColorScheme);
				Assert.Equal("/srv/shared/tasks", read.NetworkTaskPath);
				// Asking for three widths when two were saved gives null for the third.
				Assert.Equal(new object[] { 120, 45, null }, application.LoadColumnWidths("Tests", 3).ToArray());
				HomeAssistantApplication.FormState loaded;
				application.LoadFormState("TestForm", out loaded);
				Assert.Equal(new object[] { 10, 20, 300, 200, 0 }, new[] { loaded.Top, loaded.Left, loaded.Width, loaded.Height, loaded.WindowState });
				// Column widths and form state sit in the current user's registry under the
				// settings location. They are deleted here so later runs start without them.
				RegistryLibrary.DeleteSubKey(Registry.CurrentUser, read.RegistrySettingsLocation + @"\Columns");
				RegistryLibrary.DeleteSubKey(Registry.CurrentUser, read.RegistrySettingsLocation + @"\FormState");
			}
		}

		[Fact]
		public void PublicEventsAndTasksAreMergedWithTheNetworkFolderNewerVersionWinning()
		{
			using (Stores stores = new Stores())
			{
				string network = Path.Combine(stores.Folder, "network");
				Directory.CreateDirectory(network);
				HomeAssistantApplication first = stores.NewApplication();
				// Public events and tasks are both pointed at the same network folder.
				first.UserOptions.UsePublicEvents = true;
				first.UserOptions.SynchronizePublicEvents = true;
				first.UserOptions.NetworkPublicEventPath = network;
				first.UserOptions.SynchronizeTasks = true;
				first.UserOptions.NetworkTaskPath = network;
				// The options are saved so the second application on these stores starts with the
				// same network settings.
				first.UserOptions.Save();
				AddEvent(first, EventManagerType.Holidays, "Trip", 20, 3);
				first.TaskManager.AddNew().Label = "Pack";
				Assert.Equal(SaveCloseResult.Succeeded, first.SaveEvents());
				Assert.Equal(SaveCloseResult.Succeeded, first.SaveTasks());
				Assert.True(File.Exists(Path.Combine(network, "Holidays.wrmdr")));
				Assert.True(File.Exists(Path.Combine(network, "Tasks.wrmdr")));

				// The second application starts with the event and task the first one saved. Its
				// edits are saved and must win when the first one synchronises.
				HomeAssistantApplication second = stores.NewApplication();
				second.GetManager(EventManagerType.Holidays)[0].Label = "Trip to the sea";
				second.TaskManager[0].Label = "Pack bags";
				Assert.Equal(SaveCloseResult.Succeeded, second.SaveEvents());
				Assert.Equal(SaveCloseResult.Succeeded, second.SaveTasks());

				Assert.Equal(SynchronizeResult.Succeeded, first.SynchronizeEvents());
				Assert.Equal(SynchronizeResult.Succeeded, first.SynchronizeTasks());
				Assert.Equal("Trip to the sea", first.GetManager(EventManagerType.Holidays)[0].Label);
				Assert.Equal("Pack bags", first.TaskManager[0].Label);

				// An 8-byte header one version above makes the network copy newer. Saving then
				// fails on the network side only, and the files keep their 8 bytes.
				WriteHeader(Path.Combine(network, "Holidays.wrmdr"), 0, first.FileVersion + 1);
				WriteHeader(Path.Combine(network, "Tasks.wrmdr"), 0, first.FileVersion + 1);
				Assert.Equal(SaveCloseResult.FailedNetworkOnly, first.SaveEvents());
				Assert.Equal(SaveCloseResult.FailedNetworkOnly, first.SaveTasks());
				Assert.Equal(8, new FileInfo(Path.Combine(network, "Holidays.wrmdr")).Length);
				Assert.Equal(8, new FileInfo(Path.Combine(network, "Tasks.wrmdr")).Length);

				// A folder that does not exist makes synchronising fail, while saving still fails
				// only on the network side.
				first.UserOptions.NetworkPublicEventPath = Path.Combine(network, "missing");
				first.UserOptions.NetworkTaskPath = Path.Combine(network, "missing");
				Assert.Equal(SynchronizeResult.Failed, first.SynchronizeEvents());
				Assert.Equal(SaveCloseResult.FailedNetworkOnly, first.SaveEvents());
				Assert.Equal(SaveCloseResult.FailedNetworkOnly, first.SaveTasks());
			}
		}
	}
}
