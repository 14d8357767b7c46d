using System;
using System.Linq;
using System.Windows.Forms;
using HomeAssistant;
using HomeAssistantControls;
using HomeAssistantLibrary;
using WELBELIX.CommonLibrary.Enumerations;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// What RunApplication runs once the start-up checks have passed, and the save prompt the
	/// closes rest on.
	/// </summary>
	public class StartUpModesTests
	{
		/// <summary>
		/// Must be called inside the Stores block, since the application reads the folder Stores
		/// put in the environment.
		/// </summary>
		private static HomeAssistantApplication NewApplication(Stores stores, bool developer)
		{
			HomeAssistantApplication application = new HomeAssistantApplication(developer, false, false);
			((UserOptions)application.UserOptions).ApplicationAppearance = ApplicationAppearance.Standard;
			return application;
		}

		/// <summary>
		/// Called by name through reflection, so renaming RunApplication fails here at run time,
		/// not at compile time.
		/// </summary>
		private static void Run(HomeAssistantApplicationModel model, bool isStartApplication, bool isCheck)
		{
			BehindTheChecks.Call(model, "RunApplication", isStartApplication, isCheck);
		}

		/// <summary>
		/// The tests treat a newly added Others event as due, so it shows in the reminders window.
		/// </summary>
		private static IEvent AddDueEvent(HomeAssistantApplication application, string label)
		{
			IEvent due = application.GetManager(EventManagerType.Others).AddNew();
			due.Label = label;
			return due;
		}

		[Fact]
		public void CheckShowsTheRemindersThenSavesWithoutTheMainWindow()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = NewApplication(stores, false);
				AddDueEvent(application, "Pay the gardener");
				string[] listed = null;
				// Each handler answers the next window that opens, in the order given.
				using (new Dialogs(delegate(Form reminders)
				{
					listed = Ui.Column(BehindTheChecks.Find<EventViewerListView>(reminders), 0);
					Ui.Button(reminders, "Close").PerformClick();
				}))
				{
					// Not the start application, check mode on: reminders only.
					Run(BehindTheChecks.NewModel(application), false, true);
				}
				Assert.Equal(new[] { "Pay the gardener" }, listed);
				Assert.Empty(Application.OpenForms.OfType<HomeAssistantMainForm>());
				// A fresh application reads the stores, showing the event was saved without any
				// prompt.
				Assert.Equal("Pay the gardener", stores.NewApplication().GetManager(EventManagerType.Others)[0].Label);
			}
		}

		[Fact]
		public void StartUpWithoutRemindersRunsTheMainWindowWhoseLaterRemindersAreDialogs()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = NewApplication(stores, false);
				HomeAssistantApplicationModel model = BehindTheChecks.NewModel(application);
				// Set through reflection to run the start-up path.
				BehindTheChecks.SetField(model, "m_isStartUp", true);
				bool remindersWereADialog = false;
				using (new Dialogs(delegate(Form main)
					{
						// Added only once the main window runs, so the start-up shows no reminders
						// window and View Reminders opens one later.
						AddDueEvent(application, "Call the plumber");
						Ui.Menu(main, "File", "View Reminders...");
						Ui.Menu(main, "File", "Exit");
					},
					delegate(Form reminders)
					{
						remindersWereADialog = reminders.Modal;
						Ui.Button(reminders, "Close").PerformClick();
					},
					Dialogs.Press("No")))
				{
					Run(model, true, false);
				}
				Assert.True(remindersWereADialog);
			}
		}

		[Fact]
		public void TheStartUpRemindersWindowClosesAndTheMainWindowFollows()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = NewApplication(stores, false);
				AddDueEvent(application, "Water the plants");
				HomeAssistantApplicationModel model = BehindTheChecks.NewModel(application);
				BehindTheChecks.SetField(model, "m_isStartUp", true);
				bool closedByItsButton = false;
				using (new Dialogs(delegate(Form reminders)
					{
						Ui.Button(reminders, "Close").PerformClick();
						// Read before the Dispose below, so it records what the Close button alone
						// did.
						closedByItsButton = reminders.IsDisposed;
						// Ends the window's own loop whatever the button did.
						reminders.Dispose();
					},
					delegate(Form main) { Ui.Menu(main, "File", "Exit"); }))
				{
					// Start application and check both on: the reminders window first, then the
					// main window.
					Run(model, true, true);
				}
				Assert.True(closedByItsButton);
			}
		}

		[Fact]
		public void DeveloperModeAddsTheDeveloperColumns()
		{
			using (Stores stores = new Stores())
			using (HomeAssistantMainForm form = Ui.MainForm(NewApplication(stores, true)))
			{
				string[] columns = BehindTheChecks.Find<EventManagerListView>(form).Columns.Cast<ColumnHeader>().Select(column => column.Text).ToArray();
				Assert.Contains("Guid", columns);
				Assert.Contains("Should Show Reminder?", columns);
			}
		}

		[Fact]
		public void SavePromptAnswersGiveTheCloseResults()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = NewApplication(stores, false);
				HomeAssistantApplicationModel model = BehindTheChecks.NewModel(application);
				// Nothing changed yet, so no prompt is shown and no handler is used.
				Assert.Equal(SaveCloseResult.NoSaveRequired, model.SaveEvents(true));
				AddDueEvent(application, "Dirty");
				// The three answers go to the three SaveEvents calls below, in order.
				using (new Dialogs(Dialogs.Press("Cancel"), Dialogs.Press("No"), Dialogs.Press("Yes")))
				{
					Assert.Equal(SaveCloseResult.CloseCanceled, model.SaveEvents(true));
					Assert.Equal(SaveCloseResult.SaveSkipped, model.SaveEvents(true));
					// Answering No leaves the changes unsaved and the application still dirty.
					Assert.True(application.IsDirty);
					Assert.Equal(SaveCloseResult.Succeeded, model.SaveEvents(true));
				}
				Assert.False(application.IsDirty);
			}
		}
	}
}
