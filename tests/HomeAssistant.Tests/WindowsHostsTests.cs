using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HomeAssistant;
using HomeAssistantControls;
using HomeAssistantLibrary;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Windows.Forms.Forms;
using WELBELIX.CommonLibrary.Windows.Forms.Libraries;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// The jobs that reach Windows and the internet, and the second start, on the stand-ins of
	/// stubs/WindowsHosts and a product web site served on loopback.
	/// </summary>
	public class WindowsHostsTests
	{
		/// <summary>
		/// These libc calls need a Unix-like system, as under Mono.
		/// </summary>
		[DllImport("libc")]
		private static extern int dup(int fileDescriptor);

		[DllImport("libc")]
		private static extern int dup2(int fileDescriptor, int newFileDescriptor);

		[DllImport("libc")]
		private static extern int close(int fileDescriptor);

		/// <summary>
		/// What the native stand-ins write on standard error while the action runs.
		/// </summary>
		internal static string Heard(Action action)
		{
			string file = Path.GetTempFileName();
			using (FileStream capture = new FileStream(file, FileMode.Open, FileAccess.Write))
			{
				// Standard error is duplicated to keep it, then descriptor 2 is pointed at the
				// temp file so native writes land there.
				int saved = dup(2);
				dup2(capture.SafeFileHandle.DangerousGetHandle().ToInt32(), 2);
				try
				{
					action();
				}
				finally
				{
					// Restored in finally, so a throwing action does not leave standard error
					// redirected.
					dup2(saved, 2);
					close(saved);
				}
			}
			// Read only after the stream has closed, so every write has reached the file.
			string heard = File.ReadAllText(file);
			File.Delete(file);
			return heard;
		}

		/// <summary>
		/// Serves the product site's text files on a loopback port until disposed.
		/// </summary>
		private sealed class Site : IDisposable
		{
			public readonly string Address;
			private readonly HttpListener m_listener = new HttpListener();

			public Site(Dictionary<string, string> files)
			{
				// The port falls between 20000 and 59999; if it is already taken, Start throws.
				int port = new Random().Next(20000, 60000);
				Address = "http://127.0.0.1:" + port + "/";
				m_listener.Prefixes.Add(Address);
				m_listener.Start();
				new Thread(delegate()
				{
					while (m_listener.IsListening)
					{
						HttpListenerContext request;
						// Closing the listener makes a waiting GetContext throw, which ends this
						// thread.
						try { request = m_listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
						// Only the last segment names the file, so folders in the URL are ignored;
						// unknown names get 404 with an empty body.
						string name = request.Request.Url.Segments.Last();
						request.Response.StatusCode = files.ContainsKey(name) ? 200 : 404;
						byte[] body = Encoding.ASCII.GetBytes(files.ContainsKey(name) ? files[name] : "");
						request.Response.OutputStream.Write(body, 0, body.Length);
						request.Response.Close();
					}
				}) { IsBackground = true }.Start();
			}

			public void Dispose()
			{
				m_listener.Close();
			}
		}

		private static void ClearRegistration(UserOptions options)
		{
			foreach (Microsoft.Win32.RegistryKey root in new[] { Microsoft.Win32.Registry.LocalMachine, Microsoft.Win32.Registry.CurrentUser })
			{
				RegistryLibrary.DeleteValueKey(root, options.RegistrySettingsLocation, "UserName");
				RegistryLibrary.DeleteValueKey(root, options.RegistrySettingsLocation, "RegCode");
			}
		}

		[Fact]
		public void RegistrationStatusFollowsTheTypingOkKeepsAndCancelRestores()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				UserOptions options = (UserOptions)application.UserOptions;
				// A settings key with no user name: the program's own default name and its status stand.
				ClearRegistration(options);
				string defaultName = options.UserName;
				try
				{
					using (HomeAssistantMainForm form = Ui.MainForm(application))
					{
						List<string> status = new List<string>();
						// Each dialog records the status twice, before and after typing, so two
						// dialogs give four entries.
						Action<Form> type = delegate(Form dialog)
						{
							RegistrationControl fields = BehindTheChecks.Find<RegistrationControl>(dialog);
							status.Add(BehindTheChecks.Field<TextBox>(fields, "textBoxRegistrationStatus").Text);
							BehindTheChecks.Field<TextBox>(fields, "textBoxUserName").Text = "Anne Example";
							BehindTheChecks.Field<TextBox>(fields, "textBoxRegistrationCode").Text = "12345";
							status.Add(BehindTheChecks.Field<TextBox>(fields, "textBoxRegistrationStatus").Text);
							dialog.ValidateChildren();
						};
						string help = null;
						using (new Dialogs(delegate(Form dialog)
						{
							type(dialog);
							// Help is pressed inside Heard so the help call it makes on standard
							// error is captured.
							help = Heard(delegate { Dialogs.Press("Help")(dialog); });
							Dialogs.Press("Cancel")(dialog);
						}))
						{
							Ui.Menu(form, "Help", "Registration...");
						}
						// Cancel restores the default name even though the fields were typed into.
						Assert.Equal(defaultName, options.UserName);
						Assert.Contains(@"HtmlHelp: WinReminders.chm command 0 topic html\EnterRegistrationForm.html", help);

						using (new Dialogs(delegate(Form dialog) { type(dialog); Dialogs.Press("OK")(dialog); }))
						{
							Ui.Menu(form, "Help", "Registration...");
						}
						Assert.Equal("Anne Example", options.UserName);
						Assert.Equal("12345", options.RegCode);
						Assert.NotEqual("Invalid registration. Evaluation expired.", status[0]);
						// Typing a user name with code 12345 always shows the expired message; the
						// first status must differ from it.
						Assert.Equal(new[] { status[0], "Invalid registration. Evaluation expired.", status[0], "Invalid registration. Evaluation expired." }, status);
					}
				}
				finally
				{
					ClearRegistration(options);
				}
			}
		}

		[Fact]
		public void HowToRegisterShowsTheActivationCodeOfThisVolumeAndCopiesIt()
		{
			using (Stores stores = new Stores())
			using (HomeAssistantMainForm form = Ui.MainForm(stores.NewApplication()))
			{
				string code = RegistrationLibrary.GetActivationCode();
				string shown = null;
				using (new Dialogs(delegate(Form registration)
				{
					Dialogs.Press("How to Register...")(registration);
					Dialogs.Press("Cancel")(registration);
				}, delegate(Form howTo)
				{
					shown = string.Join(" ", BehindTheChecks.All<Label>(howTo).Select(label => label.Text));
					Dialogs.Press("Copy Activation Code")(howTo);
					howTo.Close();
				}))
				{
					Ui.Menu(form, "Help", "Registration...");
				}
				// Four digits with no leading zero.
				Assert.Matches("^[1-9][0-9]{3}$", code);
				Assert.Contains("activation code (4 digits) : " + code + ".", shown);
				Assert.Equal(code, Clipboard.GetText());
			}
		}

		[Fact]
		public void AboutShowsTheProductTheWelcomeTextAndTheLicenceTopic()
		{
			using (Stores stores = new Stores())
			using (HomeAssistantMainForm form = Ui.MainForm(stores.NewApplication()))
			{
				string labels = null, welcome = null, licence = null;
				using (new Dialogs(delegate(Form about)
				{
					labels = string.Join(" ", BehindTheChecks.All<Label>(about).Select(label => label.Text));
					licence = Heard(delegate { Dialogs.Press("License Agreement")(about); });
					Dialogs.Press("Welcome Message")(about);
					Dialogs.Press("OK")(about);
				}, delegate(Form welcomeForm)
				{
					welcome = BehindTheChecks.Find<RichTextBox>(welcomeForm).Text;
					welcomeForm.Close();
				}))
				{
					Ui.Menu(form, "Help", "About");
				}
				Assert.Contains("Build 1.8.11.0", labels);
				Assert.StartsWith("Welcome\n\nThis program keeps your events", welcome);
				Assert.Contains(@"topic html\LicenseAgreement.html", licence);
			}
		}

		[Fact]
		public void HelpContentsSearchAndF1ReachTheHelpViewer()
		{
			using (Stores stores = new Stores())
			using (HomeAssistantMainForm form = Ui.MainForm(stores.NewApplication()))
			{
				string heard = Heard(delegate
				{
					Ui.Menu(form, "Help", "Contents...");
					Ui.Menu(form, "Help", "Search...");
					using (new Dialogs(delegate(Form options)
					{
						// Raises HelpRequested on the Options dialog, as F1 does.
						typeof(Control).GetMethod("OnHelpRequested", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(options, new object[] { new HelpEventArgs(Point.Empty) });
						Dialogs.Press("Cancel")(options);
					}))
					{
						Ui.Menu(form, "Tools", "Options...");
					}
				});
				// Contents and Search give help commands 1 and 3; F1 gives command 0 with the
				// dialog's topic.
				Assert.Contains("HtmlHelp: WinReminders.chm command 1\n", heard);
				Assert.Contains("HtmlHelp: WinReminders.chm command 3\n", heard);
				Assert.Contains(@"HtmlHelp: WinReminders.chm command 0 topic html\OptionsForm.html", heard);
			}
		}

		[Fact]
		public void CheckForUpdatesReportsANewerOrTheSameVersionOrAFailure()
		{
			using (Form owner = new Form())
			{
				owner.Show();
				List<string> answers = new List<string>();
				Dictionary<string, string> files = new Dictionary<string, string> { { "latest_version.txt", "1.9.0.0\n" }, { "update_info.txt", "A new calendar." } };
				using (Site site = new Site(files))
				{
					using (new Dialogs(Dialogs.Remember(answers)))
					{
						FormsInternetLibrary.CheckForNewVersion(site.Address, "latest_version.txt", "update_info.txt", "1.8.11.0", "WinReminders", site.Address + "download.html", owner);
					}
					// The same version gives the latest-version message.
					files["latest_version.txt"] = "1.8.11.0";
					using (new Dialogs(Dialogs.Remember(answers)))
					{
						FormsInternetLibrary.CheckForNewVersion(site.Address, "latest_version.txt", "update_info.txt", "1.8.11.0", "WinReminders", site.Address + "download.html", owner);
					}
					// A reply that is not a version number counts as a failure.
					files["latest_version.txt"] = "<html>Page not found</html>";
					using (new Dialogs(Dialogs.Remember(answers)))
					{
						FormsInternetLibrary.CheckForNewVersion(site.Address, "latest_version.txt", "update_info.txt", "1.8.11.0", "WinReminders", site.Address + "download.html", owner);
					}
				}
				using (new Dialogs(Dialogs.Remember(answers)))
				{
					// The site has been disposed, so this address serves nothing and the check
					// fails too.
					FormsInternetLibrary.CheckForNewVersion("http://127.0.0.1:9/", "latest_version.txt", "update_info.txt", "1.8.11.0", "WinReminders", "", owner);
				}
				Assert.Contains("New version: 1.9.0.0", answers[0]);
				Assert.Contains("Update description: A new calendar.", answers[0]);
				Assert.Contains("You have the latest version of WinReminders.", answers[1]);
				Assert.Contains("Check for updates failed.", answers[2]);
				Assert.Contains("Check for updates failed.", answers[3]);
			}
		}

		[Fact]
		public void SilentCheckFindsANewVersionThatTheTenthStartOffers()
		{
			using (Stores stores = new Stores())
			using (Site site = new Site(new Dictionary<string, string> { { "latest_version.txt", "1.9.0.0" }, { "update_info.txt", "A new calendar." } }))
			{
				HomeAssistantApplication application = stores.NewApplication();
				UserOptions options = (UserOptions)application.UserOptions;
				bool exists;
				string version, info;
				InternetLibrary.NewVersionExistsSilent(site.Address, "latest_version.txt", "update_info.txt", "1.8.11.0", out exists, out version, out info);
				Assert.True(exists);
				options.NewVersionAvailable = exists;
				options.NewVersion = version;
				options.NewVersionInfo = info;
				options.AutomaticallyCheckForUpdates = true;
				// With 9 starts counted, the first call only moves the count to 10; the second
				// shows the offer and resets it to 0.
				options.StartsSinceLastUpdateNotification = 9;
				HomeAssistantApplicationModel model = BehindTheChecks.NewModel(application);

				model.CheckForNewVersionAvailableOnStart();
				Assert.Equal(10, options.StartsSinceLastUpdateNotification);
				List<string> answers = new List<string>();
				using (new Dialogs(Dialogs.Remember(answers)))
				{
					model.CheckForNewVersionAvailableOnStart();
				}
				Assert.Contains("New version: 1.9.0.0.", answers.Single());
				Assert.Equal(0, options.StartsSinceLastUpdateNotification);
			}
		}

		[Fact]
		public void ASecondStartBringsTheFirstForwardAndEnds()
		{
			using (Stores stores = new Stores())
			{
				// Mono names another process after the file it runs, so the first instance is a
				// process run from a file named HomeAssistant.
				string first = Path.Combine(stores.Folder, "HomeAssistant");
				// sleep 60 keeps the first instance alive; it is killed once the second start has
				// ended.
				File.Copy("/bin/sleep", first);
				using (Process running = Process.Start(first, "60"))
				{
					ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HomeAssistant.exe") + "\"");
					start.UseShellExecute = false;
					start.RedirectStandardError = true;
					// Any log or stores the second start made would land under the temp folder,
					// where the last assertion looks.
					start.EnvironmentVariables["XDG_DATA_HOME"] = stores.Folder;
					using (Process second = Process.Start(start))
					{
						string heard = second.StandardError.ReadToEnd();
						// Fails if the second start is still running after 60 seconds.
						Assert.True(second.WaitForExit(60000));
						running.Kill();
						// Bringing the first instance forward is seen as a SetForegroundWindow
						// line on standard error.
						Assert.Contains("SetForegroundWindow", heard);
					}
				}
				Assert.False(Directory.Exists(Path.Combine(stores.Folder, @"WELBELIX\WinReminders 2005")), "the second start made its own log and stores");
			}
		}
	}
}
