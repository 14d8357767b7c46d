using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HomeAssistant;
using HomeAssistantControls;
using HomeAssistantLibrary;
using WELBELIX.CommonLibrary.Enumerations;
using WELBELIX.TaskScheduler;
using Xunit;
using ColorScheme = WELBELIX.MenuFacade.ColorScheme;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// The Options dialog, the reminder schedule and the Office looks.
	/// </summary>
	public class OptionsJobsTests
	{
		/// <summary>
		/// Shows the tab, changes its controls as a person would and leaves them, so that their
		/// bindings write the options.
		/// </summary>
		private static void OnTab(Form dialog, string tab, Action<UserOptionsControl> change)
		{
			UserOptionsControl control = BehindTheChecks.Find<UserOptionsControl>(dialog);
			TabControl tabs = BehindTheChecks.Field<TabControl>(control, "tabControlOptions");
			tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(page => page.Text == tab);
			// Pumps messages so the selected page's controls exist before they are changed.
			Application.DoEvents();
			change(control);
			Application.DoEvents();
			dialog.ValidateChildren();
		}

		/// <summary>
		/// The reminder schedule job is found by this name, which holds the current user name.
		/// </summary>
		private static string TaskFile
		{
			get { return Path.Combine(TaskSchedulerService.Scheduler.TasksFolder, "WinReminders Reminder Schedule for " + Environment.UserName + ".job"); }
		}

		[Fact]
		public void OkAppliesTheReminderScheduleThroughTheTaskSchedulerAndSwitchingItOffDeletesIt()
		{
			using (Stores stores = new Stores())
			using (HomeAssistantMainForm form = Ui.MainForm(stores.NewApplication()))
			{
				using (new Dialogs(delegate(Form dialog)
				{
					OnTab(dialog, "Reminders", delegate(UserOptionsControl control)
					{
						// Weekly, every 2 weeks, with Saturday and Sunday cleared, so Days lists
						// Monday to Friday.
						BehindTheChecks.Field<CheckBox>(control, "checkBoxScheduleReminders").Checked = true;
						BehindTheChecks.Field<ComboBox>(control, "comboBoxScheduleReminders").SelectedValue = TaskTimeTrigger.Weekly;
						BehindTheChecks.Field<TextBox>(control, "textBoxWeeks").Text = "2";
						BehindTheChecks.Field<CheckBox>(control, "checkBoxSaturday").Checked = false;
						BehindTheChecks.Field<CheckBox>(control, "checkBoxSunday").Checked = false;
					});
					Dialogs.Press("OK")(dialog);
				}))
				{
					Ui.Menu(form, "Tools", "Options...");
				}
				// The job file is read as key=value lines.
				string[] task = File.ReadAllLines(TaskFile);
				Assert.Contains("Parameters=/check", task);
				Assert.Contains("Trigger=Weekly", task);
				Assert.Contains("Interval=2", task);
				Assert.Contains("Days=Monday,Tuesday,Wednesday,Thursday,Friday", task);

				using (new Dialogs(delegate(Form dialog)
				{
					// Unchecking the schedule and pressing OK deletes the job file.
					OnTab(dialog, "Reminders", control => BehindTheChecks.Field<CheckBox>(control, "checkBoxScheduleReminders").Checked = false);
					Dialogs.Press("OK")(dialog);
				}))
				{
					Ui.Menu(form, "Tools", "Options...");
				}
				Assert.False(File.Exists(TaskFile));
			}
		}

		[Fact]
		public void CancelRestoresTheSettingsAndOkKeepsThemAcrossARestart()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				using (HomeAssistantMainForm form = Ui.MainForm(application))
				{
					Action<Form> change = delegate(Form dialog)
					{
						// Three tabs are changed and then cancelled. All three options must return
						// to true, true and Standard.
						OnTab(dialog, "Sounds", control => BehindTheChecks.Field<CheckBox>(control, "checkBoxAudibleReminders").Checked = false);
						OnTab(dialog, "Events", control => BehindTheChecks.Field<CheckBox>(control, "checkBoxDisplayBoldEvents").Checked = false);
						OnTab(dialog, "General", control => BehindTheChecks.Field<ComboBox>(control, "comboBoxApplicationTheme").SelectedValue = ApplicationAppearance.Office2002);
					};
					using (new Dialogs(delegate(Form dialog) { change(dialog); Dialogs.Press("Cancel")(dialog); }))
					{
						Ui.Menu(form, "Tools", "Options...");
					}
					UserOptions options = (UserOptions)application.UserOptions;
					Assert.Equal(new object[] { true, true, ApplicationAppearance.Standard }, new object[] { options.AudibleReminders, options.DisplayBoldEvents, options.ApplicationAppearance });

					// The second handler answers with OK the dialog that follows the Options
					// dialog's OK.
					using (new Dialogs(delegate(Form dialog) { change(dialog); Dialogs.Press("OK")(dialog); }, Dialogs.Press("OK")))
					{
						Ui.Menu(form, "Tools", "Options...");
					}
				}
				// The options reach the stores on exit, and a new application reads them back.
				application.ExitApplication();
				UserOptions read = (UserOptions)stores.NewApplication().UserOptions;
				Assert.Equal(new object[] { false, false, ApplicationAppearance.Office2002 }, new object[] { read.AudibleReminders, read.DisplayBoldEvents, read.ApplicationAppearance });
			}
		}

		[Fact]
		public void OkValidatesTheNetworkFoldersAndANewerTaskStoreSwitchesOffTaskSynchronisation()
		{
			using (Stores stores = new Stores())
			{
				string events = Path.Combine(stores.Folder, "events"), tasks = Path.Combine(stores.Folder, "tasks");
				Directory.CreateDirectory(events);
				Directory.CreateDirectory(tasks);
				// An 8-byte header with file version 99, which must be reported as created by a
				// newer version.
				using (BinaryWriter newer = new BinaryWriter(File.Create(Path.Combine(tasks, "Tasks.wrmdr"))))
				{
					newer.Write(0);
					newer.Write(99);
				}
				HomeAssistantApplication application = stores.NewApplication();
				UserOptions options = (UserOptions)application.UserOptions;
				List<string> messages = new List<string>();
				using (HomeAssistantMainForm form = Ui.MainForm(application))
				{
					// Handlers in order: the Options dialog, a Yes, then a message recorded as
					// messages[0]. Afterwards the event stores exist in the events folder.
					using (new Dialogs(delegate(Form dialog)
					{
						OnTab(dialog, "Network", delegate(UserOptionsControl control)
						{
							BehindTheChecks.Field<CheckBox>(control, "checkBoxSynchronizeEventsToNetwork").Checked = true;
							BehindTheChecks.Field<TextBox>(control, "textBoxEventsNetworkLocation").Text = events;
						});
						Dialogs.Press("OK")(dialog);
					}, Dialogs.Press("Yes"), Dialogs.Remember(messages)))
					{
						Ui.Menu(form, "Tools", "Options...");
					}
					Assert.True(File.Exists(Path.Combine(events, "Birthdays.wrmdr")));

					bool stillOpen = false, synchronizeEvents = false, synchronizeTasks = true;
					// The first OK, with a missing tasks folder, fails and leaves the dialog open.
					// The second OK, with a folder holding the newer Tasks.wrmdr, switches task
					// synchronisation off and leaves event synchronisation on.
					using (new Dialogs(delegate(Form dialog)
					{
						OnTab(dialog, "Network", delegate(UserOptionsControl control)
						{
							BehindTheChecks.Field<CheckBox>(control, "checkBoxSynchronizeTasksToNetwork").Checked = true;
							BehindTheChecks.Field<TextBox>(control, "textBoxTasksNetworkLocation").Text = Path.Combine(stores.Folder, "missing");
						});
						Dialogs.Press("OK")(dialog);
						OnTab(dialog, "Network", control => BehindTheChecks.Field<TextBox>(control, "textBoxTasksNetworkLocation").Text = tasks);
						Dialogs.Press("OK")(dialog);
						// Read while the dialog is still open after both OKs, before Cancel closes
						// it.
						stillOpen = dialog.Visible;
						synchronizeEvents = options.SynchronizePublicEvents;
						synchronizeTasks = options.SynchronizeTasks;
						Dialogs.Press("Cancel")(dialog);
					}, Dialogs.Press("Yes"), Dialogs.Remember(messages), Dialogs.Press("Yes"), Dialogs.Remember(messages)))
					{
						Ui.Menu(form, "Tools", "Options...");
					}
					Assert.True(stillOpen);
					Assert.True(synchronizeEvents);
					Assert.False(synchronizeTasks);
				}
				Assert.Contains("No valid WinReminders store was found", messages[0]);
				Assert.Contains("was unsuccessful", messages[1]);
				Assert.Contains("created by a newer version", messages[2]);
			}
		}

		[Fact]
		public void SoundTestsAndTheVolumeAndDateAppletsReachTheStandIns()
		{
			// Five levels up from the test output folder to stubs/Shell, put first on PATH (':'
			// separated), so commands found there run first.
			string shell = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/Shell"));
			Environment.SetEnvironmentVariable("PATH", shell + ":" + Environment.GetEnvironmentVariable("PATH"));
			// A temporary file gives the sound-file box a path that exists.
			string soundFile = Path.GetTempFileName();
			using (Stores stores = new Stores())
			using (HomeAssistantMainForm form = Ui.MainForm(stores.NewApplication()))
			{
				string heard = WindowsHostsTests.Heard(delegate
				{
					using (new Dialogs(delegate(Form dialog)
					{
						OnTab(dialog, "Sounds", control => BehindTheChecks.Field<RadioButton>(control, "radioButtonPlaySystemNotification").Checked = true);
						// There are two Test Sound buttons. The first enabled one tests the system
						// sound, and the last one tests the file.
						BehindTheChecks.All<Button>(dialog).First(button => button.Text.Replace("&", "") == "Test Sound" && button.Enabled).PerformClick();
						OnTab(dialog, "Sounds", delegate(UserOptionsControl control)
						{
							BehindTheChecks.Field<RadioButton>(control, "radioButtonPlaySoundFile").Checked = true;
							BehindTheChecks.Field<TextBox>(control, "textBoxSoundFileText").Text = soundFile;
						});
						BehindTheChecks.All<Button>(dialog).Last(button => button.Text.Replace("&", "") == "Test Sound").PerformClick();
						Ui.Button(dialog, "Volume...").PerformClick();
						OnTab(dialog, "General", control => Ui.Button(control, "System Date...").PerformClick());
						// Gives the applets started by the buttons a second to run before the
						// dialog closes.
						Thread.Sleep(1000);
						Dialogs.Press("Cancel")(dialog);
					}))
					{
						Ui.Menu(form, "Tools", "Options...");
					}
				});
				// Each recorded line ends with "\n".
				Assert.Contains("PlaySound: SystemNotification\n", heard);
				Assert.Contains("PlaySound: " + soundFile + "\n", heard);
				Assert.Contains("rundll32.exe shell32.dll,Control_RunDLL mmsys.cpl", heard);
				Assert.Contains("rundll32.exe shell32.dll,Control_RunDLL timedate.cpl", heard);
			}
			File.Delete(soundFile);
		}

		[Fact]
		public void AudibleRemindersPlayTheChosenSoundAsTheRemindersShow()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				UserOptions options = (UserOptions)application.UserOptions;
				options.UseSystemSound = true;
				options.SystemSound = "SystemExclamation";
				// One event, so the reminders window has something to show and a sound to play.
				application.GetManager(EventManagerType.Others).AddNew().Label = "Call home";
				using (HomeAssistantMainForm form = Ui.MainForm(application))
				{
					bool closeShown = false;
					string heard = WindowsHostsTests.Heard(delegate
					{
						using (new Dialogs(delegate(Form reminders)
						{
							Button close = Ui.Button(reminders, "Close");
							// The Close button must lie inside its parent's client area.
							closeShown = close.Parent.ClientRectangle.Contains(close.Bounds);
							close.PerformClick();
						}))
						{
							Ui.Menu(form, "File", "View Reminders...");
						}
					});
					Assert.Contains("PlaySound: SystemExclamation", heard);
					Assert.True(closeShown, "the Close button lies outside the reminders window");
				}
			}
		}

		[Fact]
		public void OfficeLooksBuildTheSandBarMenusAndToolbarsInTheSchemeColour()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				UserOptions options = (UserOptions)application.UserOptions;
				options.ApplicationAppearance = ApplicationAppearance.Office2003;
				options.ColorScheme = ColorScheme.Olive;
				TD.SandBar.Office2003Renderer olive = new TD.SandBar.Office2003Renderer { ColorScheme = TD.SandBar.Office2003Renderer.Office2003ColorScheme.NormalOlive };
				using (HomeAssistantMainForm form = new HomeAssistantMainForm(null, BehindTheChecks.NewModel(application), "MainForm.html"))
				{
					// Showing and pumping messages lets the menus, toolbars and colours be built
					// before they are checked.
					form.Show();
					Application.DoEvents();
					// The Office look leaves form.Menu null and uses a MenuBar and ToolBar
					// instead.
					Assert.Null(form.Menu);
					Assert.NotEmpty(BehindTheChecks.All<TD.SandBar.MenuBar>(form));
					Assert.NotEmpty(BehindTheChecks.All<TD.SandBar.ToolBar>(form));
					// The main form and the task list both take the olive renderer's second
					// gradient colour as their back colour.
					Assert.Equal(olive.BackgroundGradientColor2, form.BackColor);

					TD.SandBar.MenuBarItem tools = BehindTheChecks.All<TD.SandBar.MenuBar>(form).First().Items.OfType<TD.SandBar.MenuBarItem>().First(item => item.Text == "&Tools");
					tools.DropDownItems.Cast<ToolStripItem>().First(item => item.Text.Replace("&", "") == "Task List...").PerformClick();
					TaskManagerForm taskList = Application.OpenForms.OfType<TaskManagerForm>().Last();
					Assert.NotEmpty(BehindTheChecks.All<TD.SandBar.ToolBar>(taskList));
					Assert.Equal(olive.BackgroundGradientColor2, taskList.BackColor);
					taskList.Close();
				}
			}
		}

		[Fact]
		public void TheReminderScheduleMapsTheTriggerToItsTimeIntervalAndDays()
		{
			using (Stores stores = new Stores())
			{
				UserOptions options = (UserOptions)stores.NewApplication().UserOptions;
				TaskScheduler scheduler = new TaskScheduler();
				scheduler.StartTaskSchedulerService();
				// Starts at 07:45, every 3 days. Daily writes StartTime and Interval but no Days,
				// and AtLogon writes none of the three.
				options.StartTime = new DateTime(2026, 1, 1, 7, 45, 0);
				options.DailyInterval = 3;
				options.TaskTrigger = TaskTimeTrigger.Daily;
				scheduler.CreateTask("ann", "Daily", "/opt/HomeAssistant.exe", "/check", "comment", options);
				options.TaskTrigger = TaskTimeTrigger.AtLogon;
				scheduler.CreateTask("ann", "Logon", "/opt/HomeAssistant.exe", "/check", "comment", options);
				string daily = File.ReadAllText(Path.Combine(TaskSchedulerService.Scheduler.TasksFolder, "Daily.job"));
				string logon = File.ReadAllText(Path.Combine(TaskSchedulerService.Scheduler.TasksFolder, "Logon.job"));
				Assert.Contains("Trigger=Daily\nStartTime=07:45\nInterval=3\n", daily);
				Assert.DoesNotContain("Days=", daily);
				Assert.Contains("Trigger=AtLogon\n", logon);
				Assert.DoesNotContain("StartTime=", logon);
				Assert.DoesNotContain("Interval=", logon);
			}
		}

		[Fact]
		public void OptionsOfAnOlderVersionLoadTheirFieldsAndKeepTheDefaultsOfLaterOnes()
		{
			using (Stores stores = new Stores())
			{
				// The options file, placed where the application built below reads it from the
				// stores folder.
				string file = Path.Combine(Path.Combine(stores.Folder, @"WELBELIX\WinReminders 2005"), "UserOptions.wrmdr");
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
				{
					// Version 2: the fields that every version holds, in Save's order.
					writer.Write(2);
					writer.Write(true); writer.Write(true); writer.Write("/srv/events");
					writer.Write(false); writer.Write(true); writer.Write("SystemHand"); writer.Write("/srv/ding.wav"); writer.Write(false);
					writer.Write(false); writer.Write(false); writer.Write(true);
					writer.Write(1); writer.Write(2);
					writer.Write(false); writer.Write(3); writer.Write(false); writer.Write(true); writer.Write(true);
					writer.Write(4); writer.Write(5); writer.Write(6); writer.Write(7); writer.Write(false);
					writer.Write((int)TaskPriority.Low); writer.Write(false); writer.Write(true);
				}
				UserOptions options = (UserOptions)stores.NewApplication().UserOptions;
				// The ints 2, 3 and 7 come back as PublicEventForeColor, AlternatingRowBackColor
				// and LowPriorityTaskColor, so any reordering of Save's fields breaks this read.
				Assert.Equal(new object[] { true, "/srv/events", false, "SystemHand", "/srv/ding.wav", true, 2, 3, 7, TaskPriority.Low, true },
					new object[] { options.SynchronizePublicEvents, options.NetworkPublicEventPath, options.AudibleReminders, options.SystemSound, options.SoundFile, options.AutoPurgeExpiredOnSave, options.PublicEventForeColor, options.AlternatingRowBackColor, options.LowPriorityTaskColor, options.StartingPriorityForBold, options.StartTaskManager });
				// Fields from later versions keep their defaults: SynchronizeTasks false, both
				// checks true and the Office2003 look.
				Assert.Equal(new object[] { false, true, true, ApplicationAppearance.Office2003 },
					new object[] { options.SynchronizeTasks, options.AutomaticallyCheckForUpdates, options.DisplayToolTips, options.ApplicationAppearance });
			}
		}
	}
}
