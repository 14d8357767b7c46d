using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using WELBELIX.CommonLibrary;
using WELBELIX.TaskScheduler;
using Microsoft.Win32;
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// Central application object: owns one event manager per category plus the task manager,
	/// builds their file paths, and relays change and reminder notifications to listeners.
	/// </summary>
	public class HomeAssistantApplication : IHomeAssistantApplication, IApplicationDescription, IEventChannel
	{
		public event RemindersRaisedHandler RemindersRaised;
		private void OnRemindersRaised(RemindersRaisedEventArgs e)
		{
			if ( RemindersRaised != null )
			{
				RemindersRaised(this, e);
			} //end if handler is not null
		} //end OnRemindersRaised


		#region member variables
		private IList m_eventManagers = null;
		private bool m_isDeveloperMode						= false;
		private IUserOptions m_userOptions					= null;
		private ITaskManager m_taskManager					= null;
		private bool m_ableToInitializeEventNetworkLocation	= true;
		private bool m_createdNewEventNetworkFiles  		= false;
		private bool m_newerEventFileVersionEncountered  	= false;	
		private bool m_ableToInitializeTaskNetworkLocation	= true;
		private bool m_createdNewTaskNetworkFiles  			= false;
		private bool m_newerTaskFileVersionEncountered  	= false;		
		#endregion

		#region constructors

		/// <summary>
		/// Order matters: event managers are created and loaded before UserOptions is touched, and
		/// ReadOnlyMode is set only after the initial load and any recovery save have run.
		/// </summary>
		public HomeAssistantApplication(bool isDeveloperMode, bool isCheckOnly, bool isReadOnlyMode)
		{
			m_isDeveloperMode = isDeveloperMode;
			this.InitializeEventManagers();

			// In check-only mode the task store is loaded only when task synchronization is turned
			// on; otherwise tasks load on first use through the TaskManager property.
			if(!isCheckOnly || (isCheckOnly && this.UserOptions.SynchronizeTasks))
			{
				this.InitializeTaskManager();
			} //end if check is complete and synchronize task is true then do not load

            ((UserOptions)this.UserOptions).ReadOnlyMode = isReadOnlyMode;
		} //end constructor

		#endregion


		#region common
		/// <summary>
		/// Returns the specific event manager.
		/// </summary>
		/// <param name="eventManagerType">Event manager to return.</param>
		/// <returns>The specific event manager.</returns>
		public IEventManager GetManager(EventManagerType eventManagerType)
		{
			foreach(IEventManager manager in this.EventManagers)
			{
				if(manager.EventManagerType == eventManagerType)
				{
					return manager;
				} //end if event manager type was found
			} //end looping thru all event managers

			// Reaching here means a type is listed in SupportedEventManagerTypes but no manager of
			// that type was added in InitializeEventManagers.
			throw new Exception("Event manager not found.");
		} //end GetManager of specific event manager type


		/// <summary>
		/// The order of this array is the order of blocks in an events export file, and
		/// ImportEvents reads them back in the same order, so reordering it breaks every existing
		/// export file.
		/// </summary>
		public EventManagerType[] SupportedEventManagerTypes
		{
			get
			{
				//WARNING adding a new event manager type requires a new file version or importing of that file type will fail
				EventManagerType[] supportedTypes = 
					{
						EventManagerType.Anniversaries,
						EventManagerType.Appointments,
						EventManagerType.BillsAndPayments,
						EventManagerType.Birthdays,
						EventManagerType.Holidays,
						EventManagerType.Meetings,
						EventManagerType.Others,
						EventManagerType.SocialEngagements,
						EventManagerType.Tasks,
					};

				return supportedTypes;
			} //end SupportedEventManagerTypes
		} //end SupportedEventManagerType


		/// <summary>
		/// Returns the task manager.
		/// </summary>
		/// <returns>The task object.</returns>
		public ITaskManager TaskManager
		{
			get
			{
				// Lazily created, so the first access can happen before InitializeTaskManager has
				// loaded anything.
				if(this.m_taskManager == null)
				{
					this.m_taskManager = new TaskManager(this);
				} //end if task manager has not been created yet

				return this.m_taskManager;
			} //end get
		} //end TaskManager

        /// <summary>
        /// Saves events with the option to create a backup (copy to remote location).
        /// </summary>
        /// <returns>True if save succeeded.</returns>
        public SaveCloseResult SaveEvents()
        {
            // Purging runs before the save loop so that removed records are not written, and
            // listeners are notified only when at least one record was actually removed.
            if (this.UserOptions.AutoPurgeExpiredOnSave)
            {
                foreach (IEventManager eventManager in this.EventManagers)
                {
                    if (this.PurgeEvents(eventManager) > 0)
                    {
                        this.NotifyEventsChanged(eventManager.EventManagerType);
                    } //end if purge returns more than 0 records then notification of changed was not occurring 

                } //end looping thru all managers
            } //end if auto purge on save

            bool networkOnlyError = false;
            foreach (IEventManager eventManager in this.EventManagers)
            {
                SaveCloseResult result = eventManager.Save(this.PrivatePathAndFileNameFor(eventManager),
                                                                        this.PublicPathAndFileNameFor(eventManager),
                                                                        this.UserOptions.CreateBackup,
                                                                        this.FileVersion,
                                                                        this.PathAndFileNameForSynchronizeInfo(eventManager));

                // A full failure stops the loop at once, leaving later managers unsaved; a
                // network-only failure is remembered and the loop continues.
                if (result == SaveCloseResult.Failed)
                {
                    return result;
                }
                else if (result == SaveCloseResult.FailedNetworkOnly)
                {
                    networkOnlyError = true;
                }
            } //end looping thru all events

            // A network-only failure is reported only after every manager has tried to save, so
            // the local copies are still written.
            if (networkOnlyError) // Only to be performed on the network side
            {
                return SaveCloseResult.FailedNetworkOnly;
            } //end an only has a network error occurred then return result

            return SaveCloseResult.Succeeded;
        } //end SaveEvents


        /// <summary>
        /// Loads events from file.
        /// </summary>
        /// <returns>True if load succeeded.</returns>
        public LoadResult LoadEvents()
        {
            bool networkOnlyError = false;
            bool networkFileMissing = false;
            bool anyFatalError = false;
            foreach (IEventManager eventManager in this.EventManagers)
            {
                LoadResult result = eventManager.Load(this.PrivatePathAndFileNameFor(eventManager),
                                        this.PublicPathAndFileNameFor(eventManager),
                                        this.PathAndFileNameForSynchronizeInfo(eventManager));
                // Listeners are notified after every load attempt, even a failed one, so views
                // refresh to whatever the manager now holds.
                this.NotifyEventsChanged(eventManager.EventManagerType);
                switch (result)
                {
                    // A newer file version stops the loop immediately, so later managers are never
                    // loaded.
                    case LoadResult.NewerVersion:
                        {
                            return result;
                        }
                    case LoadResult.Failed:
                        {
                            anyFatalError = true;
                            break;
                        }
                    case LoadResult.FailedNetworkOnly:
                        {
                            networkOnlyError = true;
                            break;
                        }
                    case LoadResult.NetworkFileMissing:
                        {
                            networkFileMissing = true;
                            break;
                        }
                } //end load result
            } //end looping thru all events

            // Precedence when several managers report problems: Failed, then FailedNetworkOnly,
            // then NetworkFileMissing, then Succeeded.
            if (anyFatalError == true)
            {
                return LoadResult.Failed;
            } //end any fatal error was encountered during load

            if (networkOnlyError == true) // Only to be performed on the network side
            {
                return LoadResult.FailedNetworkOnly;
            } //end an only has a network error occurred then return result

            if (networkFileMissing == true) //any network file encountered written to local no network file is saved
            {
                return LoadResult.NetworkFileMissing;
            } //end a network file is missing during load

            return LoadResult.Succeeded;
        } //end LoadEvents


        /// <summary>
        /// Saves tasks with the option to create a backup (copy to remote location).
        /// </summary>
        /// <returns>True if save succeeded.</returns>
        public SaveCloseResult SaveTasks()
        {
            SaveCloseResult result = this.TaskManager.Save(this.PathAndFileNameForTasks(),
                                                    this.UserOptions.CreateBackup,
                                                    this.FileVersion,
                                                    this.PathAndFileNameForTaskSynchronizeInfo());

            return result;
        } //end SaveTasks


        /// <summary>
        /// Loads tasks from file.
        /// </summary>
        /// <returns>True if load succeeded.</returns>
        public LoadResult LoadTasks()
        {
            LoadResult result = this.TaskManager.Load(this.PathAndFileNameForTasks(), this.PathAndFileNameForTaskSynchronizeInfo());
            this.NotifyTasksChanged();

            return result;
        } //end LoadTasks



		/// <summary>
		/// Exports events to the specified file.
		/// </summary>
		/// <param name="fileName">File to export to.</param>
		/// <returns>True if export succeeded.</returns>
		public bool ExportEvents(string fileName)
		{
			BinaryWriter bw = null;
			try
			{
				//Open export file
				FileLibrary.EnsurePathExists(fileName);
				// The export is written to a temp file first and copied over the target only after
				// every manager succeeds, so a failed export leaves any existing target file
				// untouched.
				string tempFileName = Path.GetTempFileName();
				FileStream fs = new FileStream(tempFileName, FileMode.Create);
				bw = new BinaryWriter(fs);

				//Write 'export' file header
				int headerMarker = 665432;
				// Header layout is a 32-bit marker followed by the 32-bit FileVersion;
				// ImportEvents checks the marker and rejects files whose version is higher than
				// this build's.
				bw.Write(headerMarker);						//Used to identify file type
				bw.Write(this.FileVersion);		//Version of file

				#region write event managers to file
				EventManagerType[] supportedTypes = this.SupportedEventManagerTypes;
				for(int supportedTypesIndex = 0; supportedTypesIndex <= supportedTypes.GetUpperBound(0); supportedTypesIndex++)
				{
					IEventManager eventManager = this.GetManager(supportedTypes[supportedTypesIndex]);
					// An early return here still closes the writer in finally, but the temp file
					// stays on disk.
					if(!eventManager.Export(bw)) return false;
				} //end looping thru all types and exporting them
				#endregion

				#region close files
				bw.Close();
				bw = null;

				File.Copy(tempFileName, fileName, true);
				File.Delete(tempFileName);
				#endregion

				return true; //succeeded
			} //end try to export
			catch
			{
				return false; //failed to export
			} //end failed to export
			finally
			{
				if( bw != null) 
				{
					//Close file
					bw.Close();
				} //end file stream still open
			} //end finally
		} //end ExportEvents


		/// <summary>
		/// Imports events from the specified file.
		/// </summary>
		/// <param name="fileName">File to import from.</param>
		/// <returns>True if import succeeded.</returns>
		public LoadResult ImportEvents(string fileName)
		{
			BinaryReader br = null;
			try
			{
				if(!File.Exists(fileName)) return LoadResult.Failed;
				FileStream fs = new FileStream(fileName, FileMode.Open);
				br = new BinaryReader(fs);

				//Read 'events export' file header
				int headerMarker = br.ReadInt32();		//Used to identify file type
				// A wrong marker is reported as Failed, not NewerVersion; this also rejects a
				// tasks export file, which uses a different marker.
				if(headerMarker != 665432) return LoadResult.Failed;
				int fileVersion = br.ReadInt32();		//Version of file
				// Older versions are accepted and passed to each manager's Import so it can read
				// the older layout.
				if(fileVersion > this.FileVersion) return LoadResult.NewerVersion;

				#region read event managers from file
				EventManagerType[] supportedTypes = this.SupportedEventManagerTypes;
				for(int supportedTypesIndex = 0; supportedTypesIndex <= supportedTypes.GetUpperBound(0); supportedTypesIndex++)
				{
					IEventManager eventManager = this.GetManager(supportedTypes[supportedTypesIndex]);
					// Managers are imported one after another, so a failure partway leaves earlier
					// managers already holding imported data.
					if(!eventManager.Import(br, fileVersion)) return LoadResult.Failed;
					// Imported data is marked dirty so that the next save writes it to the stores.
					eventManager.MakeDirty(true);
					this.NotifyEventsChanged(eventManager.EventManagerType);
				} //end looping thru types supported
				#endregion

				return LoadResult.Succeeded; //succeeded
			} //end try to import
			catch
			{
				return LoadResult.Failed; //failed to import
			} //end failed to import
			finally
			{
				if( br != null) 
				{
					//Close file
					br.Close();
				} //end file stream still open
			} //end finally
		} //end ImportEvents



		/// <summary>
		/// Saves tasks to the specified file.
		/// </summary>
		/// <param name="fileName">File to export to.</param>
		/// <returns>True if export succeeded.</returns>
		public bool ExportTasks(string fileName)
		{
			BinaryWriter bw = null;
			try
			{
				//Open export file
				FileLibrary.EnsurePathExists(fileName);
				string tempFileName = Path.GetTempFileName();
				FileStream fs = new FileStream(tempFileName, FileMode.Create);
				bw = new BinaryWriter(fs);

				//Write 'export' file header
				int headerMarker = 677754;
				bw.Write(headerMarker);					//Used to identify file type
				bw.Write(this.FileVersion);	//Version of file

				#region write tasks to file
				if(!this.TaskManager.Export(bw)) return false;
				#endregion

				#region close files
				bw.Close();
				bw = null;

				File.Copy(tempFileName, fileName, true);
				File.Delete(tempFileName);
				#endregion

				return true; //succeeded
			} //end try to export
			catch
			{
				return false; //failed to export
			} //end failed to export
			finally
			{
				if( bw != null) 
				{
					//Close file
					bw.Close();
				} //end file stream still open
			} //end finally
		} //end ExportTasks


		/// <summary>
		/// Imports tasks from the specified file.
		/// </summary>
		/// <param name="fileName">File to import from.</param>
		/// <returns>True if import succeeded.</returns>
		public LoadResult ImportTasks(string fileName)
		{
			BinaryReader br = null;
			try
			{
				if(!File.Exists(fileName)) return LoadResult.Failed;
				FileStream fs = new FileStream(fileName, FileMode.Open);
				br = new BinaryReader(fs);

				//Read 'task export' file header
				int headerMarker = br.ReadInt32();		//Used to identify file type
				// Marker for tasks exports; it must stay distinct from the events export marker so
				// that each import rejects the other kind of file.
				if(headerMarker != 677754) return LoadResult.Failed;
				int fileVersion = br.ReadInt32();		//Version of file
				if(fileVersion > this.FileVersion) return LoadResult.NewerVersion;

				#region read tasks from file
				if(!this.TaskManager.Import(br, fileVersion)) return LoadResult.Failed;
				this.TaskManager.MakeDirty(true);
				this.NotifyTasksChanged();
				#endregion

				return LoadResult.Succeeded; //succeeded
			} //end try to import
			catch
			{
				return LoadResult.Failed; //failed to import
			} //end failed to import
			finally
			{
				if( br != null) 
				{
					//Close file
					br.Close();
				} //end file stream still open
			} //end finally
		} //end ImportTasks


		/// <summary>
		/// Compares source and backup events for any changes outside of current user.
		/// </summary>
		/// <returns></returns>
		public SynchronizeResult SynchronizeEvents()
		{
			SynchronizeResult synchronizeAllResult = SynchronizeResult.Succeeded;

			SynchronizeResult result = SynchronizeResult.Succeeded;
			foreach(IEventManager eventManager in this.EventManagers)
			{
				result = eventManager.Synchronize(this.PublicPathAndFileNameFor(eventManager));
				
				// Any result other than Succeeded or StoreCreated stops at once and skips the
				// remaining managers.
				if(result != SynchronizeResult.Succeeded && result != SynchronizeResult.StoreCreated) return result;
				// StoreCreated is carried forward so the caller learns that at least one store was
				// newly created even when the rest succeeded.
				if(result == SynchronizeResult.StoreCreated) synchronizeAllResult = result;
			} //end looping thru all event managers

			return synchronizeAllResult;
		} //end SynchronizeEvents


		/// <summary>
		/// Compares source and backup tasks for any changes outside of current user.
		/// </summary>
		/// <returns></returns>
		public SynchronizeResult SynchronizeTasks()
		{
			// Uses the local tasks path, unlike event synchronization, which uses the public path.
			SynchronizeResult result = this.TaskManager.Synchronize(this.PathAndFileNameForTasks());
			return result;
		} //end SynchronizeTasks
		#endregion

		#region event managers


		/// <summary>
		/// Returns boolean indicating if any event manager is dirty.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				foreach(IEventManager eventManager in this.EventManagers)
				{
					if(eventManager.IsDirty) return true;
				} //end looping
				return false;
			} //end isDirty
		} //end IsDirty


		/// <summary>
		/// Resets event file to not be "Synchronized"
        /// Used when file on remote location is changed.
		/// </summary>
        public void ResetEventSynchronizeStatus()
        {
            foreach (IEventManager eventManager in this.EventManagers)
            {
                eventManager.ResetSynchronizeStatus();
            } //end looping thru all event managers
        } //end ResetEventSynchronizeStatus


		/// <summary>
		/// Resets task file to not be "Synchronized"
		/// Used when file on remote location is changed.
		/// </summary>
		public void ResetTaskSynchronizeStatus()
		{
			this.TaskManager.ResetSynchronizeStatus();
		} //end ResetTaskSynchronizeStatus


		public bool IsDeveloperMode { get {return this.m_isDeveloperMode;}}		


		/// <summary>
		/// Generate a selection of events to show user.
		/// </summary>
		/// <returns>The events near by to the cutoff dates.</returns>
		public void CheckEvents(IEventManager eventManager, bool shouldShowReminders)
		{
			EventCollection events = new EventCollection();

			foreach(IEventSchedule eventSchedule in eventManager)
			{
				if(eventSchedule.ShouldShowReminder) 
				{
					// The cast assumes every schedule in a manager also implements IEvent.
					events.Add((IEvent)eventSchedule);
				} //end if events should be shown
			} //end event schedules

			// Raised even when no events qualify, so subscribers must handle an empty collection.
			OnRemindersRaised(new RemindersRaisedEventArgs(events, shouldShowReminders));
		} //end CheckEvents
		

		/// <summary>
		/// Generate a selection of events to show user.
		/// </summary>
		/// <returns>The events near by to the cutoff dates.</returns>
		public void CheckAllEvents(bool shouldShowReminders)
		{
			EventCollection events = new EventCollection();

			foreach(IEventManager eventManager in this.EventManagers)
			{
				foreach(IEventSchedule eventSchedule in eventManager)
				{
					if(eventSchedule.ShouldShowReminder) 
					{
						events.Add((IEvent)eventSchedule);
					} //end if events should be shown
                } //end event schedules
			} //end event managers
			
			OnRemindersRaised(new RemindersRaisedEventArgs(events, shouldShowReminders));
		} //end CheckAllEvents

		
		/// <summary>
		/// Purge all events from a manager that have expired
		/// </summary>
		/// <returns>The number of records that were purged.</returns>
		public int PurgeEvents(IEventManager eventManager)
		{
			return eventManager.PurgeExpired();
		} //PurgeEvents


		/// <summary>
		/// Purge all events from all managers that have expired
		/// </summary>
		/// <returns>The number of records that were purged.</returns>
		public int PurgeAllEvents()
		{
			int numberPurged = 0;

			foreach(IEventManager eventManager in this.EventManagers)
			{
				numberPurged += this.PurgeEvents(eventManager);
			} //end looping thru event managers

			return numberPurged;
		} //PurgeAllEvents


		/// <summary>
		/// Clear all events from a manager.
		/// </summary>
		public void ClearEvents(IEventManager eventManager)
		{
			eventManager.Clear();
		} //ClearEvents


		/// <summary>
		/// Clear all events from all mangers.
		/// </summary>
		public void ClearAllEvents()
		{
			foreach(IEventManager eventManager in this.EventManagers)
			{
				this.ClearEvents(eventManager);
			} //end looping thru event managers
		} //ClearAllEvents


		/// <summary>
		/// Delete any events that are in the store.
		/// </summary>
		/// <param name="eventManager"></param>
		public void DeleteEvents(IEventManager eventManager)
		{
			eventManager.DeleteAll();
		} //end DeleteEvents


		/// <summary>
		/// Delete any events in any manager that are in the store.
		/// </summary>
		public void DeleteAllEvents()
		{
			foreach(IEventManager eventManager in this.EventManagers)
			{
				this.DeleteEvents(eventManager);
			} //end event managers
		} //end DeleteAllEvents
		#endregion

		#region application
		public void ExitApplication()
		{
			this.UserOptions.Save();
		} //end ExitApplication

		/// <summary>
		/// Returns properties related to WinReminders.
		/// </summary>
		public IUserOptions UserOptions
		{
			get
			{
				if(m_userOptions == null)
				{
					m_userOptions = new UserOptions(this.CompanyName, this.ApplicationKeyName, this.FileVersion);
					m_userOptions.Load();
				} //end if user options have not been created yet

				return m_userOptions;
			} //end get
		} //end UserOptions
		

		/// <summary>
		/// Returns the path and file name of help file.
		/// </summary>
		public string HelpFileName
		{
			get
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				string path = executingAssembly.Location;
				// Keeps everything up to and including the last backslash of the assembly path.
				// For example, C:\App\lib.dll gives C:\App\WinReminders.chm.
				path = path.Substring(0, path.LastIndexOf(@"\") + 1) + HomeAssistantFileNames.HelpFileName;

				return path;
			} //end HelpFileName
		}  //end HelpFileName
		#endregion

		#region application description
		public struct FormState
		{
			public object Top;
			public object Left;
			public object Width;
			public object Height;
			public object WindowState;
		};

		/// <summary>
		/// Base names of the store files; changing any of them orphans the files users already
		/// have.
		/// </summary>
		private struct HomeAssistantFileNames
		{
			public const string BillsAndPayments = "BillAndPayments";
			public const string Birthdays = "Birthdays";
			public const string Anniversaries = "Anniversaries";
			public const string Appointments = "Appointments";
			public const string Others = "Others";
			public const string Meetings = "Meetings";
			public const string SocialEngagements = "SocialEngagements";
			public const string Holidays = "Holidays";
			public const string TaskEvents = "TaskEvents";
			public const string Tasks = "Tasks";

			public const string FileNameExtension = ".wrmdr";
            public const string SynchronizeInfoExtension = ".sync";
			public const string EventExportFileExtension = ".events";
			public const string TaskExportFileExtension = ".tasks";
			public const string HelpFileName = "WinReminders.chm";
		} //end HomeAssistantFileNames

		/// <summary>
		/// Also used as the registry and data folder key, so changing it loses existing settings
		/// and stores.
		/// </summary>
		public string ApplicationKeyName { get {return "WinReminders 2005";}}
		public string ApplicationName { get {return "WinReminders";}}
		public string ApplicationCopyright { get {return "Copyright © 2004-2006";}}
		public string ApplicationVersion { get {return "1.8";}}
		public string ApplicationBuild { get {return "1.8.11.0";}}
		public bool IsBetaBuild { get {return false;}}
        public string CompanyName { get { return "WELBELIX"; } } 
		public string ProductWebSite { get {return "http://www.product-site.example/";}}
		public string LatestVersionFile { get {return "latest_version.txt";}}	
		public string UpdateInfoFile { get {return "update_info.txt";}}	
		public string DownloadURL 
		{ 
			get
			{
				string result = InternetLibrary.ReadTextFromFileFromWeb(this.ProductWebSite, "download_url.txt");
				// An empty reply from the web read falls back to the product site itself.
				if(result == string.Empty) result = this.ProductWebSite;
				return result;
			} //end get
		} //end DownloadURL
		//WARNING adding a new event manager type requires a new file version or importing of that file type will fail
		public int FileVersion { get {return 11;}}			
		public string PurchasePrice { get {return "$15.00 USD";}}
		public int  EvaluationPeriod { get {return 90;}}
		public string WelcomeFileNameRichText { get {return "Welcome.rtf";}}
		public static string SupportEmailAddressStatic { get {return "feedback@support.example";}}
		#endregion

		#region events changed
		public event EventsChangedHandler EventsChanged;
		public event EventHandler TasksChanged;


		/// <summary>
		/// Notify listeners a event manager has been changed
		/// </summary>
		public void NotifyEventsChanged(EventManagerType eventManagerType)
		{
			OnEventsChanged(eventManagerType);
		} //end NotifyEventsChanged


		/// <summary>
		/// Notify listeners a task has been changed
		/// </summary>
		public void NotifyTasksChanged()
		{
			OnTasksChanged();
		} //end NotifyTasksChanged


		/// <summary>
		/// Notify listeners a user interface option has been changed
		/// </summary>
		public void NotifyUserInterfaceOptionsChanged()
		{
			OnUserInterfaceOptionsChanged();
		} //end NotifyUserInterfaceOptionsChanged


		public event EventHandler UserInterfaceOptionsChanged;


		/// <summary>
		/// Handles the event manager changed event and notified listeners.
		/// </summary>
		private void OnEventsChanged(EventManagerType eventManagerType)
		{
			if (this.EventsChanged != null)
			{
				this.EventsChanged(this, new EventsChangedEventArgs(eventManagerType));
			} //end if handler is not null
		} //end OnEventsChanged	


		/// <summary>
		/// Handles the task changed event and notified listeners.
		/// </summary>
		private void OnTasksChanged()
		{
			if (this.TasksChanged != null)
			{
				this.TasksChanged(this, new EventArgs());
			} //end if handler is not null
		} //end OnTasksChanged	
		

		/// <summary>
		/// Handles the user interface option changed event and notified listeners.
		/// </summary>
		private void OnUserInterfaceOptionsChanged()
		{
			if (this.UserInterfaceOptionsChanged != null)
			{
				this.UserInterfaceOptionsChanged(this, new EventArgs());
			} //end if handler is not null
		} //end OnUserInterfaceOptionsChanged	
		#endregion


		#region user interface state
		/// <summary>
		/// Plays a click sound when tool bar clicks are enabled.
		/// </summary>
		public void PlayClickSound()
		{
			if(this.UserOptions.ToolBarClicks)
			{
				MultimediaLibrary.PlayClickSound();
			} //end if tool bar clicks are enabled
		} //end PlayClickSound


		/// <summary>
		/// Stores the column widths of a manager in the registry.
		/// </summary>
		/// <param name="manager">Name of the manager.</param>
		/// <param name="columnWidths">Widths of the columns.</param>
		public void SaveColumnWidths(string manager, ArrayList columnWidths)
		{
			string valueName = string.Empty;
			int columnIndex = 0;

			foreach(int columnWidth in columnWidths)
			{
				valueName = manager + "Col" + columnIndex.ToString();
				// Values are named by manager plus column index, e.g. "TasksCol0" and "TasksCol1";
				// widths from an earlier, longer list are not removed.
				RegistryLibrary.SetValue(Registry.CurrentUser, ((UserOptions)this.UserOptions).RegistrySettingsLocation + @"\Columns", valueName, columnWidth);
				columnIndex++;
			} //end looping thru column widths
		} //end SaveColumnWidths


		/// <summary>
		/// Reads the column widths of a manager from the registry.
		/// </summary>
		/// <param name="manager">Name of the manager.</param>
		/// <param name="numberOfCols">Number of columns to read.</param>
		/// <returns>The column widths.</returns>
		public ArrayList LoadColumnWidths(string manager, int numberOfCols)
		{
			string valueName = string.Empty;
			ArrayList columnWidths = new ArrayList();

			for(int columnIndex = 0; columnIndex < numberOfCols; columnIndex++)
			{
				valueName = manager + "Col" + columnIndex.ToString();
				// Entries may be null when a value was never stored, so callers must handle
				// missing widths.
				columnWidths.Add(RegistryLibrary.GetValue(Registry.CurrentUser, ((UserOptions)this.UserOptions).RegistrySettingsLocation + @"\Columns", valueName));
			} //end looping thru columns

			return columnWidths;
		} //end LoadColumnWidths


		/// <summary>
		/// Stores the position, size and window state of a form in the registry.
		/// </summary>
		/// <param name="name">Name of the form.</param>
		/// <param name="formLocation">State of the form.</param>
		/// <param name="windowStateNormal">True if position and size are to be stored.</param>
		public void SaveFormState(string name, FormState formLocation, bool windowStateNormal)
		{
			string formName = name;
			string location = ((UserOptions)this.UserOptions).RegistrySettingsLocation + @"\FormState";

			// Position and size are stored only for a normal window, so a maximized or minimized
			// form keeps the last normal bounds; WindowState is always stored.
			if(windowStateNormal)
			{
				// The fields are object, so the unboxing cast requires each one to hold a boxed
				// int.
				RegistryLibrary.SetValue(Registry.CurrentUser, location, formName + "Top", (int)formLocation.Top);
				RegistryLibrary.SetValue(Registry.CurrentUser, location, formName + "Left", (int)formLocation.Left);
				RegistryLibrary.SetValue(Registry.CurrentUser, location, formName + "Width", (int)formLocation.Width);
				RegistryLibrary.SetValue(Registry.CurrentUser, location, formName + "Height", (int)formLocation.Height);
			} //end if window state is normal

			RegistryLibrary.SetValue(Registry.CurrentUser, location, formName + "WindowState", (int)formLocation.WindowState);
		} //end SaveFormState


		/// <summary>
		/// Reads the position, size and window state of a form from the registry.
		/// </summary>
		/// <param name="name">Name of the form.</param>
		/// <param name="formLocation">State of the form.</param>
		public void LoadFormState(string name, out FormState formLocation)
		{
			string formName = name;
			string location = ((UserOptions)this.UserOptions).RegistrySettingsLocation + @"\FormState";

			formLocation = new FormState();
			formLocation.Top = RegistryLibrary.GetValue(Registry.CurrentUser, location, formName + "Top");
			formLocation.Left = RegistryLibrary.GetValue(Registry.CurrentUser, location, formName + "Left");
			formLocation.Width = RegistryLibrary.GetValue(Registry.CurrentUser, location, formName + "Width");
			formLocation.Height = RegistryLibrary.GetValue(Registry.CurrentUser, location, formName + "Height");
			// Each field may be null when the form has never been saved.
			formLocation.WindowState = RegistryLibrary.GetValue(Registry.CurrentUser, location, formName + "WindowState");
		} //end LoadFormState
		#endregion


		#region private
		/// <summary>
		/// Instantiate and initialize the event managers.
		/// </summary>
		private void InitializeEventManagers()
		{
			// This add order is the iteration order for load, save, purge and synchronize, and it
			// differs from the export order in SupportedEventManagerTypes.
			this.EventManagers.Add(new BillsAndPaymentsEventManager(this));
			this.EventManagers.Add(new AnniversaryEventManager(this));
			this.EventManagers.Add(new AppointmentEventManager(this));
			this.EventManagers.Add(new BirthdayEventManager(this));
			this.EventManagers.Add(new OtherEventManager(this));
			this.EventManagers.Add(new HolidayEventManager(this));
			this.EventManagers.Add(new MeetingEventManager(this));
			this.EventManagers.Add(new SocialEngagementsManager(this));
			this.EventManagers.Add(new TaskEventManager(this));

			LoadResult loadResult = this.LoadEvents();
			
			// On a failed load a save is tried; if only the network side fails, the network
			// location is marked unusable.
			if(loadResult == LoadResult.Failed)
			{
				//Couldn't load the events file
				if(this.SaveEvents() == SaveCloseResult.FailedNetworkOnly)
				{
					this.AbleToInitializeEventNetworkLocation = false;
				}
				else
				{
					//This is either a local error, all other errors were handled in SaveEvents()
				} //end if loadResult was a network or local error
			}
			else if(loadResult == LoadResult.FailedNetworkOnly)
			{
				//Couldn't load the events file from network
				this.AbleToInitializeEventNetworkLocation = false;
			}
			else if(loadResult == LoadResult.NetworkFileMissing)
			{
				//Network file missing so launch the process of creating it.
				this.CreatedNewEventNetworkFiles = true;
			}
			else if(loadResult == LoadResult.NewerVersion)
			{
				this.NewerEventFileVersionEncountered  = true;
			} //end kind of load error

		} //end InitializeEventManagers


		/// <summary>
		/// Instantiate and initialize the task manager.
		/// </summary>
		private void InitializeTaskManager()
		{
			LoadResult loadResult = this.LoadTasks();
			
			if(loadResult == LoadResult.Failed)
			{
				//Couldn't load the tasks file
				if(this.SaveTasks() == SaveCloseResult.FailedNetworkOnly)
				{
					this.AbleToInitializeTaskNetworkLocation = false;
				}
				else
				{
					//This is either a local error, all other errors were handled in SaveTasks()
				} //end if loadResult was a network or local error
			}
			else if(loadResult == LoadResult.FailedNetworkOnly)
			{
				//Couldn't load the tasks file from network
				this.AbleToInitializeTaskNetworkLocation = false;
			}
			else if(loadResult == LoadResult.NetworkFileMissing)
			{
				//Network file missing so launch the process of creating it.
				this.CreatedNewTaskNetworkFiles = true;
			}
			else if(loadResult == LoadResult.NewerVersion)
			{
				this.NewerTaskFileVersionEncountered  = true;
			} //end kind of load error
		} //end InitializeTaskManager
		


		/// <summary>
		/// Concatenate the public path and file name for the specific event manager.
		/// </summary>
		/// <param name="eventManager">Event manager to work on.</param>
		/// <returns>The path and file name.</returns>
		private string PublicPathAndFileNameFor(IEventManager eventManager)
		{
			return Path.Combine(FileLibrary.GetCommonUserPath(this.CompanyName, this.ApplicationKeyName), FileNameFor(eventManager.EventManagerType));
		} //end PublicPathAndFileNameFor


        /// <summary>
        /// Concatenate the private path and file name for the specific event manager.
        /// </summary>
        /// <param name="eventManager">Event manager to work on.</param>
        /// <returns>The path and file name.</returns>
        private string PrivatePathAndFileNameFor(IEventManager eventManager)
		{
			return Path.Combine(FileLibrary.GetLocalUserPath(this.CompanyName, this.ApplicationKeyName), FileNameFor(eventManager.EventManagerType));
		} //end PrivatePathAndFileNameFor


		/// <summary>
		/// Concatenate the path and file name for the sync info file for a specific event manager.
		/// </summary>
		/// <param name="eventManager">Event manager to work on.</param>
		/// <returns>The path and file name.</returns>
		private string PathAndFileNameForSynchronizeInfo(IEventManager eventManager)
		{
			return Path.Combine(FileLibrary.GetCommonUserPath(this.CompanyName, this.ApplicationKeyName), SynchronizeInfoFileNameFor(eventManager.EventManagerType));
		} //end PathAndFileNameForSynchronizeInfo


		/// <summary>
		/// Returns a string representation of the file to use for a specific event manager.
		/// </summary>
		/// <param name="eventManagerType">Type of event manager.</param>
		/// <returns>String version of the file name.</returns>
		private string FileNameFor(EventManagerType eventManagerType)
		{
			switch(eventManagerType)
			{
				case EventManagerType.Anniversaries:
					return HomeAssistantFileNames.Anniversaries + HomeAssistantFileNames.FileNameExtension;
				case EventManagerType.Appointments:
					return HomeAssistantFileNames.Appointments + HomeAssistantFileNames.FileNameExtension;
				case EventManagerType.BillsAndPayments:
					return HomeAssistantFileNames.BillsAndPayments + HomeAssistantFileNames.FileNameExtension;
				case EventManagerType.Birthdays:
					return HomeAssistantFileNames.Birthdays + HomeAssistantFileNames.FileNameExtension;
				case EventManagerType.Holidays:
					return HomeAssistantFileNames.Holidays + HomeAssistantFileNames.FileNameExtension;
				case EventManagerType.Others:
					return HomeAssistantFileNames.Others + HomeAssistantFileNames.FileNameExtension;
				case EventManagerType.Meetings:
					return HomeAssistantFileNames.Meetings + HomeAssistantFileNames.FileNameExtension;
				case EventManagerType.SocialEngagements:
					return HomeAssistantFileNames.SocialEngagements + HomeAssistantFileNames.FileNameExtension;
				case EventManagerType.Tasks:
					// The Tasks event manager stores under "TaskEvents", keeping it apart from the
					// task store file "Tasks".
					return HomeAssistantFileNames.TaskEvents + HomeAssistantFileNames.FileNameExtension;	
				default:
					throw new Exception("Unknown event manager type.");
			} //end switch
		} //end FileNameFor

        /// <summary>
		/// Returns a string representation of the sync file to use for a specific event manager.
		/// </summary>
		/// <param name="eventManagerType">Type of event manager.</param>
		/// <returns>String version of the file name.</returns>
		private string SynchronizeInfoFileNameFor(EventManagerType eventManagerType)
		{
			switch(eventManagerType)
			{
				case EventManagerType.Anniversaries:
					return HomeAssistantFileNames.Anniversaries + HomeAssistantFileNames.SynchronizeInfoExtension;
				case EventManagerType.Appointments:
					return HomeAssistantFileNames.Appointments + HomeAssistantFileNames.SynchronizeInfoExtension;
				case EventManagerType.BillsAndPayments:
					return HomeAssistantFileNames.BillsAndPayments + HomeAssistantFileNames.SynchronizeInfoExtension;
				case EventManagerType.Birthdays:
					return HomeAssistantFileNames.Birthdays + HomeAssistantFileNames.SynchronizeInfoExtension;
				case EventManagerType.Holidays:
					return HomeAssistantFileNames.Holidays + HomeAssistantFileNames.SynchronizeInfoExtension;
				case EventManagerType.Others:
					return HomeAssistantFileNames.Others + HomeAssistantFileNames.SynchronizeInfoExtension;
				case EventManagerType.Meetings:
					return HomeAssistantFileNames.Meetings + HomeAssistantFileNames.SynchronizeInfoExtension;
				case EventManagerType.SocialEngagements:
					return HomeAssistantFileNames.SocialEngagements + HomeAssistantFileNames.SynchronizeInfoExtension;
				case EventManagerType.Tasks:
					return HomeAssistantFileNames.TaskEvents + HomeAssistantFileNames.SynchronizeInfoExtension;	
				default:
					throw new Exception("Unknown event manager type.");
			} //end switch
		} //end SynchronizeInfoFileNameFor


		/// <summary>
		/// Concatenate the path and file name for the events task store.
		/// </summary>
		/// <returns>The path and file name.</returns>
		private string PathAndFileNameForTasks()
		{
			// Task files live only in the local user path, never in the common path.
			return Path.Combine(FileLibrary.GetLocalUserPath(this.CompanyName, this.ApplicationKeyName), HomeAssistantFileNames.Tasks + HomeAssistantFileNames.FileNameExtension);
		} //end PathAndFileNameForTasks


		/// <summary>
		/// Concatenate the path and file name for the sync task store.
		/// </summary>
		/// <returns>The path and file name.</returns>
		private string PathAndFileNameForTaskSynchronizeInfo()
		{
			return Path.Combine(FileLibrary.GetLocalUserPath(this.CompanyName, this.ApplicationKeyName), HomeAssistantFileNames.Tasks + HomeAssistantFileNames.SynchronizeInfoExtension);
		} //end PathAndFileNameForTaskSynchronizeInfo
		#endregion

		#region Store saving and loading

        /// <summary>
        /// Builds a collection of event managers.
        /// </summary>
        private IList EventManagers
        {
            get
            {
                if (this.m_eventManagers == null)
                {
                    // The list is only ever added to; duplicates are not checked, so
                    // InitializeEventManagers must run only once.
                    this.m_eventManagers = new ArrayList();
                }
                return this.m_eventManagers;
            }
        }

		/// <summary>
		/// Has this application instance been able to openeventManager a valid network location?
		/// </summary>
		public bool AbleToInitializeEventNetworkLocation
		{
			get{return this.m_ableToInitializeEventNetworkLocation;}
			set{this.m_ableToInitializeEventNetworkLocation = value;}
		} //end AbleToInitializeEventNetworkLocation

		
		/// <summary>
		/// Has an application instance created new event files on the network?
		/// </summary>
		public bool CreatedNewEventNetworkFiles
		{
			get{return this.m_createdNewEventNetworkFiles;}
			set{this.m_createdNewEventNetworkFiles = value;}
		} //end CreatedNewEventNetworkFiles

		
		/// <summary>
		/// Was a newer event file version encountered? (Should require further code to support other versions?)
		/// </summary>
		public bool NewerEventFileVersionEncountered
		{
			get{return this.m_newerEventFileVersionEncountered;}
			set{this.m_newerEventFileVersionEncountered = value;}
		} //end NewerEventFileVersionEncountered


		/// <summary>
		/// Has this application instance been able to openeventManager a valid network location?
		/// </summary>
		public bool AbleToInitializeTaskNetworkLocation
		{
			get{return this.m_ableToInitializeTaskNetworkLocation;}
			set{this.m_ableToInitializeTaskNetworkLocation = value;}
		} //end AbleToInitializeTaskNetworkLocation

		
		/// <summary>
		/// Has an application instance created new task files on the network?
		/// </summary>
		public bool CreatedNewTaskNetworkFiles
		{
			get{return this.m_createdNewTaskNetworkFiles;}
			set{this.m_createdNewTaskNetworkFiles = value;}
		} //end CreatedNewTaskNetworkFiles

		
		/// <summary>
		/// Was a newer task file version encountered? (Should require further code to support other versions?)
		/// </summary>
		public bool NewerTaskFileVersionEncountered
		{
			get{return this.m_newerTaskFileVersionEncountered;}
			set{this.m_newerTaskFileVersionEncountered = value;}
		} //end NewerTaskFileVersionEncountered
		#endregion


		#region import export
		public string EventExportFileExtension { get{return HomeAssistantFileNames.EventExportFileExtension;}}
		public string TaskExportFileExtension { get{return HomeAssistantFileNames.TaskExportFileExtension;}}
		#endregion



	} //end HomeAssistantApplication
} //end namespace
