using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HomeAssistantControls;
using HomeAssistantLibrary;
using WELBELIX.CommonLibrary.Enumerations;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// The program's start and its main window.
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void StartCreatesTheUserFileAndStoresThenStopsAtTheTokenCheck()
		{
			using (Stores stores = new Stores())
			{
				// The path is quoted so a base directory containing spaces stays one argument.
				ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HomeAssistant.exe") + "\"");
				// EnvironmentVariables applies to the child only when UseShellExecute is false.
				start.UseShellExecute = false;
				// Points the child's private stores at the temporary folder, as Stores does for
				// this process.
				start.EnvironmentVariables["XDG_DATA_HOME"] = stores.Folder;
				using (Process program = Process.Start(start))
				{
					// A main window would keep the process running, so the 60 second wait fails if
					// the program gets past the token check.
					Assert.True(program.WaitForExit(60000), "the program opened a window instead of ending");
					Assert.Equal(0, program.ExitCode);
				}
				string local = Path.Combine(stores.Folder, @"WELBELIX\WinReminders 2005");
				Assert.True(File.Exists(Path.Combine(local, "WinReminders.log")));
				Assert.True(File.Exists(Path.Combine(local, "Birthdays.wrmdr")));
				Assert.True(File.Exists(Path.Combine(local, "Tasks.wrmdr")));
				// The user file goes to the shared public folder, not the temporary one; Stores
				// removes it.
				Assert.True(File.Exists(Path.Combine(Stores.PublicFolder, "user.nfo")));
			}
		}

		[Fact]
		public void MainWindowOpensWithItsCategoriesMenusToolbarAndStatusBar()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				((UserOptions)application.UserOptions).ApplicationAppearance = ApplicationAppearance.Standard;
				using (HomeAssistantMainForm form = new HomeAssistantMainForm(null, BehindTheChecks.NewModel(application), "MainForm.html"))
				{
					form.Show();
					// Lets the shown form handle pending messages so its controls and status texts
					// are filled before they are read.
					Application.DoEvents();

					ListView categories = BehindTheChecks.Find<ListView>(BehindTheChecks.Find<EventTypeTabControl>(form));
					// The categories are expected in alphabetical order.
					Assert.Equal(new[] { "Anniversaries", "Appointments", "Bills And Payments", "Birthdays", "Holidays", "Meetings", "Miscellaneous", "Social Engagements", "Tasks" },
						categories.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray());
					Assert.Equal(new[] { "&File", "&Tools", "&Help" }, form.Menu.MenuItems.Cast<MenuItem>().Select(item => item.Text).ToArray());
					// Only push buttons on the toolbar parented by the form itself are counted;
					// separators and toolbars inside child controls are left out.
					Assert.Equal(10, BehindTheChecks.All<ToolBar>(form).First(bar => bar.Parent == form).Buttons.Cast<ToolBarButton>().Count(button => button.Style == ToolBarButtonStyle.PushButton));
					string[] status = BehindTheChecks.Find<StatusBar>(form).Panels.Cast<StatusBarPanel>().Select(panel => panel.Text).ToArray();
					Assert.Contains("Anniversaries - 0 events.", status);
					Assert.Contains("Current Sort : Next Date/Ascending", status);
					Assert.Contains("0 current reminders.", status);
					Assert.Contains("Build " + application.ApplicationBuild, status);
				}
			}
		}
	}
}
