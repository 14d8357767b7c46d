/*
 * Starts the reminder program, decides whether this process may edit the shared data, and then
 * acts as the model that every form calls to load, save, import, export, show help and check for
 * updates. Main reads the command line and a small owner file in a shared folder to decide what to
 * do: bring an earlier instance forward, claim ownership, or run read-only. The constructor then
 * runs the whole lifetime in order: log, application object, key, data and license checks, an
 * update check on its own thread, the message loop, and exit. Most other members wrap the
 * application object and add a click sound plus confirmation or result message boxes.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;

using HomeAssistantLibrary;
using HomeAssistantControls;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Interfaces;
using WELBELIX.CommonLibrary.Windows.Forms.Libraries;
using WELBELIX.CommonLibrary.Windows.Forms.Forms;

namespace HomeAssistant
{
	/// <summary>
	/// Owns the application object and the read-only and task-window flags that the save and import
	/// paths consult. Main builds one instance, and it lives for the whole run.
	/// </summary>
	public class HomeAssistantApplicationModel {
		private bool					m_isStartUp							= false;
		private HomeAssistantApplication m_homeAssistantApplication			= null;
		/// <summary>
		/// Set by RunApplication before the loop starts. When true, tasks live in their own window,
		/// so saving events leaves tasks alone and importing tasks saves them straight away.
		/// </summary>
		private bool					m_taskManagerWasStartedIndependently= false;
		/// <summary>
		/// Comes from the ownership check in Main, not from the stored options that ReadOnlyMode
		/// reads. When true, the finalizer leaves the shared owner file untouched.
		/// </summary>
		private bool					m_isReadOnlyMode					= false;
		
		/// <summary>
		/// Assigned only after the constructor returns, which is after the message loop and
		/// ExitApplication have finished.
		/// </summary>
		private static HomeAssistantApplicationModel m_homeAssistantApplicationModel = null;
		
		/// <summary>
		/// Registered first in Main, so any exception not caught elsewhere, including during the
		/// start-up checks, is shown with its stack trace in a message box instead of ending the
		/// process silently.
		/// </summary>
		private static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs args) {
			System.Exception ex = (System.Exception)args.ExceptionObject;
			MessageBox.Show(ex.Message + System.Environment.NewLine + System.Environment.NewLine + ex.StackTrace, "WinReminders", MessageBoxButtons.OK, MessageBoxIcon.Error);

		}


		[STAThread]
		private static void Main(string[] args) {
			bool		isReadOnlyMode		= false;

			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);
			// With an earlier process running and the OS check passing, the owner file decides. No
			// owner lets this process claim the data, and another user's name forces read-only
			// mode. On any other OS, or when this same user owns the data, the earlier window is
			// brought forward and this process quits.
			if (ProcessLibrary.GetPreviousInstanceExists()) {
				// A failed read returns a non-empty marker rather than an empty string, so unless
				// the marker matches the user name, this process falls into read-only mode.
				string	currentUser			= ReadCurrentUser();
				if (EnvironmentLibrary.GetIsWindowsXPOrSibling() && currentUser != System.Environment.UserName) {
					if (currentUser == string.Empty) {
						if (!WriteCurrentUser(System.Environment.UserName)) {
							return;
						}
					} else {
						MessageBox.Show("Another windows user has WinReminders open. WinReminders will now run in Read Only mode.\n\nYou will be able to view events and tasks, and get reminders, but you will not be able to make any changes.", "WinReminders", MessageBoxButtons.OK, MessageBoxIcon.Information);
						isReadOnlyMode	= true;
					}
				} else {
					ProcessLibrary.ShowPreviousInstance();
					return;
				}
			} else {
				// First instance: claim ownership by writing this user's name. If the shared file
				// cannot be written, the program does not start.
				if (!WriteCurrentUser(System.Environment.UserName)) {
					return;
				}
			}

			bool		isDeveloperMode		= false;
			bool		isCheck				= false;
			bool		isStartUp			= false;
			bool		startsApplication	= false;

			// Flags are matched by position, not searched for. /check and /developer count only as
			// the first argument, /start as the first or second, and /startup only as the second
			// of exactly two or the third of exactly three. For example "/check /start /startup"
			// sets check, start and startup, while "/startup" alone sets nothing.
			if (args.Length >= 1) {
				if (args[0].ToString() == "/check") {
					isCheck = true;
				}
			}
			
			if ((args.Length >= 1 && args[0].ToString() == "/start") || (args.Length >= 2 && args[1].ToString() == "/start")) {
				startsApplication = true;
			}
			
			if ((args.Length == 2 && args[1].ToString() == "/startup") || (args.Length == 3 && args[2].ToString() == "/startup")) {
				isStartUp = true;
				// A /startup launch waits 30 seconds before doing any other work.
				Thread.Sleep(30000);
			}

			if (args.Length >= 1) {
				if (args[0].ToString() == "/developer") {
					isDeveloperMode = true;
				}
			}

			// The constructor does not return until the program has finished running, so this
			// assignment happens at the very end of the run.
			m_homeAssistantApplicationModel = new HomeAssistantApplicationModel(isDeveloperMode, isCheck, isStartUp, startsApplication, isReadOnlyMode);
		}


		/// <summary>
		/// Each validation that fails returns early, which skips the update check, the message loop
		/// and ExitApplication. The application is created in check-only mode when /check is given
		/// without /start.
		/// </summary>
		public HomeAssistantApplicationModel(bool isDeveloperMode, bool isCheck, bool isStartUp, bool isStartApplication, bool isReadOnlyMode) {
			// The log is initialized before anything else, beside the user's data.
			WELBELIX.CommonLibrary.Support.Log.Current.InitializeLog(Path.Combine(FileLibrary.GetLocalUserPath("WELBELIX", "WinReminders 2005"), "WinReminders.log"));
			IsStartUp					= isStartUp;
			m_isReadOnlyMode			= isReadOnlyMode;
			// Reads IsReadOnlyMode, so m_isReadOnlyMode must already be set on the line before.
			m_homeAssistantApplication	= new HomeAssistantApplication(isDeveloperMode, isCheck && !isStartApplication, IsReadOnlyMode);

			// The order is key tokens, then data files, then license. Each check can stop start-up
			// before any UI loop runs.
			if (!SecurityLibrary.ValidatePublicKeyTokens()) {
				return;
			}
			
			if (!this.ValidateProgramData()) {
				return;
			}
			
			if(!this.ValidateLicense()) {
				return;
			}
			
			CheckForNewVersionSilent();

			// Subscribed before RunApplication so that reminders raised by the first event check,
			// including on the check-only path, reach the viewer.
			HomeAssistantApplication.RemindersRaised		+= new RemindersRaisedHandler(HomeAssistantApplication_RemindersRaised);

			RunApplication(isStartApplication, isCheck);

			// Reached after the message loop ends or, in check-only mode, straight after the check
			// and save.
			HomeAssistantApplication.ExitApplication();
		}

		/// <summary>
		/// Releases ownership by writing an empty name, which the next instance reads as nobody
		/// owning the data. A read-only process never owned the file and leaves it alone.
		/// </summary>
		~HomeAssistantApplicationModel() {
			if (!IsReadOnlyMode) {
				WriteCurrentUser(string.Empty);
			}
		}


		/// <summary>
		/// Shows the viewer only when reminders are requested and at least one event is present.
		/// While IsStartUp is true there is no message loop yet, so the form runs as its own loop
		/// via Application.Run. The flag is then cleared so later reminders use ShowDialog instead.
		/// </summary>
		private void HomeAssistantApplication_RemindersRaised(object sender, RemindersRaisedEventArgs e){
			if (e.ShouldShowReminders && e.EventCollection.Count > 0) {
				EventViewerForm		eventViewerForm		= new EventViewerForm(HomeAssistantApplication, e.EventCollection, "NotificationForm.html");
				if (IsStartUp) {
					IsStartUp = false;
					Application.Run(eventViewerForm);
				} else {
					eventViewerForm.ShowDialog();
				}
			}
		}


        /// <summary>
        /// Exposed as the interface. Members that need more than the interface cast it back to the
        /// concrete HomeAssistantApplication.
        /// </summary>
        public IHomeAssistantApplication HomeAssistantApplication {
            get {
				return m_homeAssistantApplication;
			}
		}


        public string ApplicationBuild {
            get { 
				return ApplicationDescription.ApplicationBuild; 
			}
        }


        public string ApplicationName {
            get {
				return ApplicationDescription.ApplicationName;
			}
        }


        public string HelpFileName {
            get { 
				return HomeAssistantApplication.HelpFileName; 
			}
        }


        public string ApplicationCopyright {
            get {
				return ApplicationDescription.ApplicationCopyright;
			}
        }


		public string CompanyName {
            get { 
				return ApplicationDescription.CompanyName;
			}
        }


        public string ProductWebSite {
            get { 
				return ApplicationDescription.ProductWebSite; 
			}
        }


		public bool TaskManagerWasStartedIndependently {
			get {
				return m_taskManagerWasStartedIndependently;
			}
		}


		public bool SupressLoadAndSaveMessages {
			get {
				return UserInterfaceOptions.SupressLoadAndSaveMessages;
			}
		}


		public bool WarnAboutNetworkProblems {
			get {
				return UserInterfaceOptions.WarnAboutNetworkProblems;
			}
		}


		public bool IsBetaBuild {
			get {
				return ApplicationDescription.IsBetaBuild;
			}
		}


		/// <summary>
		/// Reads the stored user options, which can differ from IsReadOnlyMode, the flag Main
		/// derives from the owner file.
		/// </summary>
		public bool ReadOnlyMode {
			get {
				return ((HomeAssistantLibrary.UserOptions)UserOptions).ReadOnlyMode;
			}
		}


		/// <summary>
		/// True only until the first reminder window has been shown or the application's loop
		/// starts.
		/// </summary>
		private bool IsStartUp {
			get {
				return m_isStartUp;
			}
			set {
				m_isStartUp = value;
			}
		}


		private bool IsReadOnlyMode {
			get {
				return m_isReadOnlyMode;
			}
		}


		/// <summary>
		/// The application object also implements IApplicationDescription, so this is the same
		/// object as HomeAssistantApplication seen through another interface.
		/// </summary>
		private IApplicationDescription ApplicationDescription {
			get {
				return m_homeAssistantApplication;
			}
		}


		private IUserOptions UserOptions {
			get {
				return HomeAssistantApplication.UserOptions;
			}
		}


		/// <summary>
		/// UserOptions, RegistrationInfo and this property are casts of one options object, so that
		/// object must implement every interface involved or the cast throws InvalidCastException.
		/// </summary>
		private IUserInterfaceOptions UserInterfaceOptions {
			get {
				return (IUserInterfaceOptions)HomeAssistantApplication.UserOptions;
			}
		}


		private IRegistrationInfo RegistrationInfo {
			get {
				return (IRegistrationInfo)UserOptions;
			}
		}


		public void PlayClickSound(){
			((HomeAssistantApplication)HomeAssistantApplication).PlayClickSound();
		}


		public bool GetIsValidRegistration(){
			return RegistrationLibrary.GetIsValidRegistration(RegistrationInfo);
		}


		/// <summary>
		/// Reloading replaces unsaved edits, so a dirty set prompts first. Answering No returns
		/// LoadResult.None and nothing is reloaded.
		/// </summary>
		public LoadResult LoadEvents(){
			PlayClickSound();
			if (HomeAssistantApplication.IsDirty){
				DialogResult	result		= MessageBox.Show("Do you wish to discard the changes you made?", ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.No){
					return LoadResult.None;
				}
			}
			return HomeAssistantApplication.LoadEvents();
		}


		/// <summary>
		/// Unlike LoadEvents, this plays no click sound and shows no discard prompt.
		/// </summary>
		public LoadResult LoadTasks(){
			return HomeAssistantApplication.LoadTasks();
		}


		/// <summary>
		/// When the task window runs on its own it saves tasks itself, so only events are saved
		/// here. Otherwise events and tasks are saved together. The 250 ms pause follows the click
		/// sound.
		/// </summary>
		public SaveCloseResult SaveEvents(bool closing){
			PlayClickSound();
			Thread.Sleep(250);
			if (TaskManagerWasStartedIndependently) {
				return SaveEventsOnly(closing);
			}
			return SaveEventsAndTasks(closing);
		}


		/// <summary>
		/// "No" discards the changes and returns SaveSkipped, while "Cancel" returns CloseCanceled so the caller
		/// can abort. Without a prompt a dirty task list is saved directly.
		/// </summary>
		public SaveCloseResult SaveTasks(bool promptIfDirty){
			// A clean task list returns NoSaveRequired without prompting. Answering Yes falls
			// through to the save.
			if (HomeAssistantApplication.TaskManager.IsDirty){
				if (promptIfDirty){
					DialogResult		result		= MessageBox.Show("Do you wish to save the changes to your tasks?", ApplicationName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (result == DialogResult.No){
						return SaveCloseResult.SaveSkipped;
					} else if (result == DialogResult.Cancel) {
						return SaveCloseResult.CloseCanceled;
					}
				}
				return HomeAssistantApplication.SaveTasks();
			}
			return SaveCloseResult.NoSaveRequired;
		}


		public void ExportEvents(IWin32Window owner){
			PlayClickSound();
			SaveFileDialog		saveFileDialog1			= new SaveFileDialog();
			// The same extension is used in the label and the pattern, giving a filter of the form
			// "label (*ext)|*ext".
			saveFileDialog1.Filter = ("WinReminders events files (*" + ((HomeAssistantApplication)HomeAssistantApplication).EventExportFileExtension + ")|*" + ((HomeAssistantApplication)HomeAssistantApplication).EventExportFileExtension);
			saveFileDialog1.Title = "Specify the export file name";
			if (saveFileDialog1.ShowDialog(owner) == DialogResult.OK){
				if (!HomeAssistantApplication.ExportEvents(saveFileDialog1.FileName))
					MessageBox.Show("Failed to export events.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				else
					MessageBox.Show("Events exported successfully.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}


		public void ImportEvents(IWin32Window owner){
			PlayClickSound();
			OpenFileDialog		openFileDialog1			= new OpenFileDialog();
			openFileDialog1.Filter = ("WinReminders events files (*" + ((HomeAssistantApplication)HomeAssistantApplication).EventExportFileExtension + ")|*" + ((HomeAssistantApplication)HomeAssistantApplication).EventExportFileExtension);
			openFileDialog1.Title = "Choose the file to import";
			if (openFileDialog1.ShowDialog(owner) == DialogResult.OK){
				// Only Failed, NewerVersion and Succeeded produce a message. Any other result
				// stays silent.
				LoadResult			result			= HomeAssistantApplication.ImportEvents(openFileDialog1.FileName);
				switch (result){
					case LoadResult.Failed:
						MessageBox.Show("Failed to import events. Make sure the specified file is a WinReminders events file.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					case LoadResult.NewerVersion:
						MessageBox.Show("The specified file is from a newer version of WinReminders. Cannot import this file.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					case LoadResult.Succeeded:
						MessageBox.Show("Imported events successfully.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
				}
			}
		}


		public void ExportTasks(IWin32Window owner){
			PlayClickSound();
			SaveFileDialog		saveFileDialog1			= new SaveFileDialog();
			saveFileDialog1.Filter = ("WinReminders tasks files (*" + ((HomeAssistantApplication)HomeAssistantApplication).TaskExportFileExtension + ")|*" + ((HomeAssistantApplication)HomeAssistantApplication).TaskExportFileExtension);
			saveFileDialog1.Title = "Specify the export file name";
			if (saveFileDialog1.ShowDialog(owner) == DialogResult.OK){
				if (!HomeAssistantApplication.ExportTasks(saveFileDialog1.FileName))
					MessageBox.Show("Failed to export tasks.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				else
					MessageBox.Show("Tasks exported successfully.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}


		public void ImportTasks(IWin32Window owner){
			PlayClickSound();
			// In independent mode the import is followed by an automatic save, so the user
			// confirms that up front. No returns before the file dialog opens.
			if (TaskManagerWasStartedIndependently) {
				DialogResult	result		= MessageBox.Show("This action will save your tasks (including any changes you have made to your tasks) after importing. Do you wish to continue?", ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.No) return;
			}
			OpenFileDialog		openFileDialog1			= new OpenFileDialog();
			openFileDialog1.Filter = ("WinReminders tasks files (*" + ((HomeAssistantApplication)HomeAssistantApplication).TaskExportFileExtension + ")|*" + ((HomeAssistantApplication)HomeAssistantApplication).TaskExportFileExtension);
			openFileDialog1.Title = "Choose the file to import";
			if (openFileDialog1.ShowDialog(owner) == DialogResult.OK){
				LoadResult			result			= HomeAssistantApplication.ImportTasks(openFileDialog1.FileName);
				switch (result){
					case LoadResult.Failed:
						MessageBox.Show("Failed to import tasks. Make sure the specified file is a WinReminders tasks file.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					case LoadResult.NewerVersion:
						MessageBox.Show("The specified file is from a newer version of WinReminders. Cannot import this file.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					case LoadResult.Succeeded:
						if (TaskManagerWasStartedIndependently) {
							// Saves without a prompt, and only if the import left the task list
							// dirty.
							SaveTasks(false);
						}
						MessageBox.Show("Imported tasks successfully.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
				}
			}
		}


		public void CheckAllEvents(bool shouldShowReminders){
			// The click sound plays only for a visible check that can raise reminders.
			if (shouldShowReminders) {
				PlayClickSound();
			}
			HomeAssistantApplication.CheckAllEvents(shouldShowReminders);
		}


		public void ShowCalendarForm(IWin32Window owner){
			PlayClickSound();
			// The form starts with an empty collection and is given each supported manager in
			// turn, so the calendar shows events from every manager type.
			EventCollection		events				= new EventCollection();
			CalendarForm		form				= new CalendarForm(HomeAssistantApplication, events, "CalendarForm.html");

			foreach (EventManagerType managerType in HomeAssistantApplication.SupportedEventManagerTypes){
				IEventManager	manager				= HomeAssistantApplication.GetManager(managerType);
				form.AddEventCollection(manager);
			}

			form.ShowDialog(owner);
		}


		public void ShowDateCalculator(IWin32Window owner){
			PlayClickSound();
			DateCalculatorForm	form				= new DateCalculatorForm((HomeAssistantApplication)HomeAssistantApplication, "DateCalculatorForm.html");
			form.ShowDialog(owner);
		}


		public void ShowTaskManager(){
			PlayClickSound();
			// Shown modeless, without an owner, and given this model, so it can call back into the
			// model while other windows stay usable.
			TaskManagerForm		form				= new TaskManagerForm(null, this, "TaskManagerForm.html");
			form.Show();
		}


		public void ShowUserOptionsDialog(IWin32Window owner){
			PlayClickSound();
			UserOptionsForm		form				= new UserOptionsForm((HomeAssistantApplication)HomeAssistantApplication, ApplicationName, HelpFileName, "OptionsForm.html");
			form.ShowDialog(owner);
		}


		public void ShowRegistrationForm(IWin32Window owner){
			PlayClickSound();
			RegistrationForm	form				= new RegistrationForm(RegistrationInfo, ApplicationDescription, HelpFileName, "EnterRegistrationForm.html");
			form.ShowDialog(owner);
		}


		public void SuggestAFeature(){
			PlayClickSound();
			try {
				// Opens a mail message through the shell, with the program name and build in the
				// subject. Any failure to start the mail handler is ignored.
				System.Diagnostics.Process.Start("mailto:feedback@support.example?subject=" + ApplicationName + " Feature Suggestion [Build " + ApplicationBuild + "]");
			} catch {
			}
		}


		public void CheckForNewVersionManual(Form ownerForm){
			PlayClickSound();
			FormsInternetLibrary.CheckForNewVersion(ProductWebSite, ApplicationDescription.LatestVersionFile, ApplicationDescription.UpdateInfoFile, HomeAssistantApplication.ApplicationBuild, ApplicationName, ApplicationDescription.DownloadURL, ownerForm);
		}


		public void CheckForNewVersionAvailableOnStart(){
			// Counts program starts. With automatic checks on and the counter at 10 or more, an
			// available update prompts and resets the counter to 0, whatever the answer. Otherwise
			// the counter is incremented and stored. Example: a stored 9 becomes 10 on this start;
			// on the next start, if the update check reported a new version, the prompt shows and
			// the counter returns to 0. At 10 or more with no update, the counter stays unchanged.
			int			count				= ((HomeAssistantLibrary.UserOptions)UserOptions).StartsSinceLastUpdateNotification;
			if (UserOptions.AutomaticallyCheckForUpdates && count >= 10) {
				if (((HomeAssistantLibrary.UserOptions)UserOptions).NewVersionAvailable) {
					DialogResult		result		= MessageBox.Show("A newer version of " + ApplicationName + " is available. Would you like to download it now?" + System.Environment.NewLine + System.Environment.NewLine + "Your version: " + ApplicationBuild + ". New version: " + ((HomeAssistantLibrary.UserOptions)UserOptions).NewVersion + "." + System.Environment.NewLine + System.Environment.NewLine + "Update description: " + ((HomeAssistantLibrary.UserOptions)UserOptions).NewVersionInfo, "Check for updates", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					((HomeAssistantLibrary.UserOptions)UserOptions).StartsSinceLastUpdateNotification = 0;
					if (result == DialogResult.No) return;
					try {
						// Opens the download address through the shell; failures are ignored.
						System.Diagnostics.Process.Start(ApplicationDescription.DownloadURL);
					} catch {
					}
				}
			} else {
				count++;
				((HomeAssistantLibrary.UserOptions)UserOptions).StartsSinceLastUpdateNotification = count;
			}
		}


		/// <summary>
		/// Runs the network check on a named STA thread so start-up does not wait for it, and the
		/// results reach the user options when it finishes. With checks turned off, the available
		/// flag is cleared, so CheckForNewVersionAvailableOnStart has nothing to offer.
		/// </summary>
		private void CheckForNewVersionSilent(){
			if (UserOptions.AutomaticallyCheckForUpdates) {
				Thread		thread			= new Thread(new ThreadStart(DoSilentNewVersionCheck));
				thread.ApartmentState		= ApartmentState.STA;
				thread.Name					= ApplicationName + "_updatecheck";
				thread.Start();
			} else {
				((HomeAssistantLibrary.UserOptions)UserOptions).NewVersionAvailable	= false;
			}
		}


		/// <summary>
		/// Called only on the update thread. It writes all three results, so NewVersion and
		/// NewVersionInfo are replaced even when no new version exists.
		/// </summary>
		private void DoSilentNewVersionCheck(){
			InternetLibrary.NewVersionExistsSilent(ApplicationDescription.ProductWebSite, ApplicationDescription.LatestVersionFile, ApplicationDescription.UpdateInfoFile, ApplicationDescription.ApplicationBuild, out bool newVersionExists, out string newVersion, out string newVersionInfo);
			((HomeAssistantLibrary.UserOptions)UserOptions).NewVersionAvailable	= newVersionExists;
			((HomeAssistantLibrary.UserOptions)UserOptions).NewVersion			= newVersion;
			((HomeAssistantLibrary.UserOptions)UserOptions).NewVersionInfo		= newVersionInfo;
		}


		public void ShowAboutForm(IWin32Window owner){
			PlayClickSound();
			AboutForm			form				= new AboutForm(ApplicationDescription, RegistrationInfo, HelpFileName);
			form.ShowDialog(owner);
		}


		public void ShowHelpContents(IntPtr ownerHandle){
			PlayClickSound();
            HelpLibrary.ShowHelp(HelpFileName, ownerHandle, HelpLibrary.HelpWindowStyle.TableOfContents, string.Empty);
		}


		public void ShowHelpIndex(IntPtr ownerHandle){
			PlayClickSound();
            HelpLibrary.ShowHelp(HelpFileName, ownerHandle, HelpLibrary.HelpWindowStyle.Index, string.Empty);
		}


		public void ShowHelpSearch(IntPtr ownerHandle){
			PlayClickSound();
            HelpLibrary.ShowHelp(HelpFileName, ownerHandle, HelpLibrary.HelpWindowStyle.Search, string.Empty);
		}


		public void SaveColumnWidths(string manager, ArrayList columnWidths){
			((HomeAssistantApplication)HomeAssistantApplication).SaveColumnWidths(manager, columnWidths);
		}


		public ArrayList LoadColumnWidths(string manager, int numberOfCols){
			return ((HomeAssistantApplication)HomeAssistantApplication).LoadColumnWidths(manager, numberOfCols);
		}


		/// <summary>
		/// Stores the owner name as a length-prefixed string, the format BinaryWriter.Write(string)
		/// produces and ReadCurrentUser reads back with ReadString. Any failure returns false,
		/// which makes Main quit. The temp file is deleted in every case, and errors during that
		/// cleanup are ignored.
		/// </summary>
		private static bool WriteCurrentUser(string userName) {
			BinaryWriter	streamOut			= null;
			string			outputFile			= Path.Combine(FileLibrary.GetCommonUserPath("WELBELIX", "WinReminders 2005"), "user.nfo");
			// Writes a temp file first, then copies it over the shared file once the write has
			// completed so the shared file is replaced in one step.
			string			tempOutputFile		= Path.GetTempFileName();

			try {
				FileLibrary.EnsurePathExists(outputFile);
				FileStream			fsOut		= new FileStream(tempOutputFile, FileMode.OpenOrCreate);
				streamOut	= new BinaryWriter(fsOut);
				streamOut.Write(userName);
				streamOut.Close();
				// Cleared after closing so the finally block does not close the writer a second
				// time.
				streamOut	= null;
				// Overwrite is true so that a name left by an earlier run is replaced.
				File.Copy(tempOutputFile, outputFile, true);
				return true;
			} catch {
				return false;
			} finally {
				try {
					if (streamOut != null) {
						streamOut.Close();
					}
					File.Delete(tempOutputFile);
				} catch {
				}
			}
		}


		/// <summary>
		/// Returns the stored owner name, or an empty string when the file does not exist. Any read
		/// or format failure returns a non-empty marker, so Main treats an unreadable file as owned
		/// by another user unless the marker equals this user's name.
		/// </summary>
		private static string ReadCurrentUser() {
			BinaryReader	streamIn		= null;
			try {
				string			inputFile		= Path.Combine(FileLibrary.GetCommonUserPath("WELBELIX", "WinReminders 2005"), "user.nfo");
				if (!File.Exists(inputFile)) {
					return string.Empty;
				}
				FileStream		fsIn			= new FileStream(inputFile, FileMode.Open);
				streamIn						= new BinaryReader(fsIn);
				return streamIn.ReadString();
			} catch {
				return "***ERROR***";
			} finally {
				if (streamIn != null) {
					streamIn.Close();
				}
			}
		}


		/// <summary>
		/// Chooses one of three paths. Check without /start: check all events with reminders, save,
		/// and return with no message loop, so the program exits. Task window set to run on its
		/// own: an application context hosts the windows. Otherwise: the main form is the loop. A
		/// /check given with /start still checks and saves first on both loop paths.
		/// </summary>
		private void RunApplication(bool isStartApplication, bool isCheck){
			if (isCheck && !isStartApplication){
				HomeAssistantApplication.CheckAllEvents(true);
				HomeAssistantApplication.SaveEvents();
			} else 	if (UserInterfaceOptions.RunTaskManagerIndependently) {
				m_taskManagerWasStartedIndependently = true;
				if (isCheck){
					HomeAssistantApplication.CheckAllEvents(true);
					HomeAssistantApplication.SaveEvents();
				}
				// Reminders raised from here on show inside the running loop.
				IsStartUp = false;
				Application.Run(new HomeAssistantApplicationContext(this, UserInterfaceOptions.StartTaskManager));
			} else {
				m_taskManagerWasStartedIndependently = false;
				if (isCheck){
					HomeAssistantApplication.CheckAllEvents(true);
					HomeAssistantApplication.SaveEvents();
				}
				// Reminders raised from here on show inside the running loop.
				IsStartUp = false;
				Application.Run(new HomeAssistantMainForm(null, this, "MainForm.html"));
			}
		}


		/// <summary>
		/// Returns false only when the trial has ended and the registration form, run as its own
		/// loop, still leaves no valid registration. A registered copy passes without any prompt.
		/// During the trial, a reminder is offered only at 30, 20, 10, and 5 down to 1 days left.
		/// </summary>
		private bool ValidateLicense(){
			bool				validRegistration	= GetIsValidRegistration();
			bool				inEval				= RegistrationLibrary.GetIsInEvaluationPeriod(RegistrationInfo.ProductID, HomeAssistantApplication.EvaluationPeriod);

			if (!validRegistration && !inEval){
				MessageBox.Show("The trial period for " + HomeAssistantApplication.ApplicationName + " has expired. You may continue to use " + HomeAssistantApplication.ApplicationName + " by registering the application.", HomeAssistantApplication.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Application.Run(new RegistrationForm(RegistrationInfo, HomeAssistantApplication, HomeAssistantApplication.HelpFileName, "EnterRegistrationForm.html"));
				if (!GetIsValidRegistration()){
					return false;
				}
			} else if (!validRegistration && inEval){
				int				daysLeft			= RegistrationLibrary.GetRemainingEvaluationDays(RegistrationInfo.ProductID, HomeAssistantApplication.EvaluationPeriod);
				switch(daysLeft){
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 10:
					case 20:
					case 30:
						DisplayRegistrationReminder(daysLeft);
						break;
				}
			}
			return true;
		}


		/// <summary>
		/// Stores the last day count shown under LastReminder in the current user's registry key
		/// and prompts only when the count differs, so each milestone appears once. Example: stored
		/// 20 with 10 days left shows the prompt and stores 10; a second start with 10 days left
		/// shows nothing. The count is stored whether or not the prompt appeared.
		/// </summary>
		private void DisplayRegistrationReminder(int daysLeft){
			int			lastReminder		= 0;
			object		val					= RegistryLibrary.GetValue(Registry.CurrentUser, ((HomeAssistantLibrary.UserOptions)UserOptions).RegistrySettingsLocation, "LastReminder");
			if (val != null){
				lastReminder	= (int)val;
			}

			if (val == null || lastReminder != daysLeft){
				DialogResult			result					= MessageBox.Show("The " + HomeAssistantApplication.ApplicationName + " trial period has only " + daysLeft.ToString() + " days left.\n\nDo you wish to register now?", HomeAssistantApplication.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (result == DialogResult.Yes){
					Application.Run(new RegistrationForm(RegistrationInfo, HomeAssistantApplication, HomeAssistantApplication.HelpFileName, "EnterRegistrationForm.html"));
				}
			}
			RegistryLibrary.SetValue(Registry.CurrentUser, ((HomeAssistantLibrary.UserOptions)UserOptions).RegistrySettingsLocation, "LastReminder", daysLeft);
		}


		/// <summary>
		/// Only data written by a newer file version stops start-up. Network problems and newly
		/// created network stores produce warnings, but the method still returns true.
		/// </summary>
		private bool ValidateProgramData(){
			string			synchWarning		= string.Empty;
			string			synchError			= string.Empty;
			string			synchNew			= string.Empty;

			if (m_homeAssistantApplication.NewerEventFileVersionEncountered || m_homeAssistantApplication.NewerTaskFileVersionEncountered){
				MessageBox.Show(ApplicationName + " detected a valid data store, however, it appears to have been created by a newer version of this software.\n\nInstalling the latest version of " + ApplicationName + " should rectify this situation.\n\nVisit " + HomeAssistantApplication.ProductWebSite + " to download the latest version.", ApplicationName + " - New File Format Detected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			if (UserInterfaceOptions.WarnAboutNetworkProblems){
				// Placeholders are filled per case: {0} location or locations, {1} which data, {2}
				// is or are, {3} store or stores, {4} it or they, {5} becomes or become. When both
				// locations fail, the plural set gives "network locations for events and tasks".
				synchError		= ApplicationName + " was unable to access the network {0} for {1} specified in the program options.\n\nPlease check to make sure you have the correct setting and that the network {0} {2} available.\n\n" + ApplicationName + " will continue with your local data {3}. Any changes you make will be synchronized to the network {3} when {4} next {5} available.";
				if (!m_homeAssistantApplication.AbleToInitializeEventNetworkLocation && !m_homeAssistantApplication.AbleToInitializeTaskNetworkLocation) {
					synchWarning	= ApplicationName + " - Event and Task Synchronization";
					synchError		= string.Format(synchError, "locations", "events and tasks", "are", "stores", "they", "become");
				} else if (!m_homeAssistantApplication.AbleToInitializeEventNetworkLocation){
					synchWarning	= ApplicationName + " - Event Synchronization";
					synchError		= string.Format(synchError, "location", "events", "is", "store", "it", "becomes");
				} else if (!m_homeAssistantApplication.AbleToInitializeTaskNetworkLocation){
					synchWarning	= ApplicationName + " - Task Synchronization";
					synchError		= string.Format(synchError, "location", "tasks", "is", "store", "it", "becomes");
				}

				// Shows at most one warning, built by whichever branch above matched.
				if (!m_homeAssistantApplication.AbleToInitializeEventNetworkLocation || !m_homeAssistantApplication.AbleToInitializeTaskNetworkLocation){
					MessageBox.Show(synchError, synchWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// {0} is location or locations, {1} store or stores, {2} was or were, and {3} opens
			// the sentence with "New" or "A new".
			synchNew			= ApplicationName + " was able to access the network {0} specified in the program options, however, no " + ApplicationName + " data {1} {2} found at the specified {0}.\n\n{3} network {1} {2} automatically created at the specified network {0} and synchronized with your local data.";
			if (m_homeAssistantApplication.CreatedNewEventNetworkFiles && m_homeAssistantApplication.CreatedNewTaskNetworkFiles){
				synchWarning	= ApplicationName + " - Event and Task Synchronization";
				synchNew		= string.Format(synchNew, "locations", "stores", "were", "New");
			} else if (m_homeAssistantApplication.CreatedNewEventNetworkFiles){
				synchWarning	= ApplicationName + " - Event Synchronization";
				synchNew		= string.Format(synchNew, "location", "store", "was", "A new");
			} else if (m_homeAssistantApplication.CreatedNewTaskNetworkFiles){
				synchWarning	= ApplicationName + " - Task Synchronization";
				synchNew		= string.Format(synchNew, "location", "store", "was", "A new");
			}

			if (m_homeAssistantApplication.CreatedNewEventNetworkFiles || m_homeAssistantApplication.CreatedNewTaskNetworkFiles){
				MessageBox.Show(synchNew, synchWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return true;
		}


		/// <summary>
		/// When closing, "No" returns SaveSkipped and "Cancel" returns CloseCanceled. When not closing, dirty
		/// events are saved without asking.
		/// </summary>
		private SaveCloseResult SaveEventsOnly(bool closing){
			if (HomeAssistantApplication.IsDirty){
				if (closing){
					DialogResult		result		= MessageBox.Show("Do you wish to save the changes to your events?", ApplicationName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (result == DialogResult.No){
						return SaveCloseResult.SaveSkipped;
					} else if (result == DialogResult.Cancel) {
						return SaveCloseResult.CloseCanceled;
					}
					return HomeAssistantApplication.SaveEvents();
				}
			}
			// Reached when not closing, or when nothing is dirty; only a dirty set is saved, and
			// no prompt is shown.
			if (HomeAssistantApplication.IsDirty){
				return HomeAssistantApplication.SaveEvents();
			}
			return SaveCloseResult.NoSaveRequired;
		}


		private SaveCloseResult SaveEventsAndTasks(bool closing){
			// Dirty events or dirty tasks lead to one combined prompt when closing and a silent
			// save otherwise.
			if (HomeAssistantApplication.IsDirty || HomeAssistantApplication.TaskManager.IsDirty){
				if (closing){
					DialogResult		result		= MessageBox.Show("Do you wish to save your changes?", ApplicationName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (result == DialogResult.No){
						return SaveCloseResult.SaveSkipped;
					} else if (result == DialogResult.Cancel) {
						return SaveCloseResult.CloseCanceled;
					}
					// Tasks are saved first. A Failed task save returns at once and leaves events
					// unsaved. Any other task result is dropped and the events result is returned
					// instead.
					SaveCloseResult		tempResult	= HomeAssistantApplication.SaveTasks();
					if (tempResult == SaveCloseResult.Failed){
						return tempResult;
					}
					return HomeAssistantApplication.SaveEvents();
				}
			}
			if (HomeAssistantApplication.IsDirty || HomeAssistantApplication.TaskManager.IsDirty){
				SaveCloseResult		tempResult	= HomeAssistantApplication.SaveTasks();
				if (tempResult == SaveCloseResult.Failed){
					return tempResult;
				}
				return HomeAssistantApplication.SaveEvents();
			}
			return SaveCloseResult.NoSaveRequired;
		}
	}
}
