/*
 * Holds a user's application preferences. Most of them are kept in a versioned binary file in the
 * per-user local folder, and a few registration and update values are kept in the registry. Load
 * reads the file field by field and skips any field that the stored version number says was
 * absent. Save writes every field in the same order to a temp file and then copies that over the
 * real file. CreateMemento and SetMemento take and restore a positional ArrayList snapshot of the
 * same values, plus the registry-backed registration code and name. Setting either login flag
 * rewrites the per-user Windows Run entry through SetStartupKey, so loads and memento restores
 * also write to the registry.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;
using WELBELIX.CommonLibrary;
using WELBELIX.MenuFacade;
using WELBELIX.CommonLibrary.Interfaces;
using WELBELIX.TaskScheduler;
using WELBELIX.CommonLibrary.Enumerations;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// Contains user defined information
	/// </summary>
	public class UserOptions : IUserOptions, IUserInterfaceOptions, IReminderScheduleOptions, IRegistrationInfo, IMementoable
	{
		#region Constructor
		/// <summary>
		/// Constructor for the UserOptions class
		/// </summary>
		/// <param name="companyName">Application Company Name</param>
		/// <param name="applicationKeyName">Application key file name</param>
		/// <param name="fileVersion">Current file version of the options file</param>
		public UserOptions(string companyName, string applicationKeyName, int fileVersion)
		{
			// Company name and key name build both the local file folder and the registry settings
			// path. fileVersion is the number Save later writes as the file header.
			m_companyName			= companyName;
			m_applicationKeyName	= applicationKeyName;
			m_fileVersion			= fileVersion;
			// SoundFile starts as the platform default path and keeps it unless Load or a caller
			// assigns another.
			m_soundFile				= this.DefaultSoundFile;
		}
		#endregion

		#region Load
		/// <summary>
		/// Loads the user options from the local settings file
		/// </summary>
		public void Load()
		{
			// The reader starts null so the finally block can tell whether one was ever opened.
			BinaryReader reader = null;
			string path = Path.Combine(FileLibrary.GetLocalUserPath(this.CompanyName, this.ApplicationKeyName), this.FileName);

			// With no options file, every field keeps its initializer default.
			// PerformEventCheckAtLogin is already true, but assigning it still runs its setter, so
			// the Run registry entry is written on a first run.
			if(!File.Exists(path))
			{
				this.PerformEventCheckAtLogin = true;
				return;
			}

			// Any exception inside is swallowed by the empty catch and Load returns normally. A
			// truncated or damaged file leaves the properties read before the failure set to their
			// new values and the rest unchanged.
			try
			{
				// Reading order must mirror Save exactly. The binary stream carries no field
				// names, so a single field out of place shifts every later value.
				FileStream stream = new FileStream(path, FileMode.Open);
				reader = new BinaryReader(stream);
				// The header is the layout version the file was written with, not
				// this.FileVersion, and it is used only to gate the reads below. For example, a
				// version 5 file reads SynchronizeTasks and NetworkTaskPath, which came with
				// version 3. It skips SynchronizeOffLineDeletes, StartApplicationAtLogin,
				// DisplayToolTips and every field gated at 6 or above, and those keep their
				// defaults.
				int fileVersion = reader.ReadInt32();
				this.UsePublicEvents				= reader.ReadBoolean();
				this.SynchronizePublicEvents		= reader.ReadBoolean();
				// ReadString expects the length-prefixed form that BinaryWriter.Write(string)
				// produces in Save.
				this.NetworkPublicEventPath			= reader.ReadString();
				if(fileVersion >= 3)
				{
					this.SynchronizeTasks			= reader.ReadBoolean();
					this.NetworkTaskPath			= reader.ReadString();
				}
				if(fileVersion >= 6)
				{
					this.SynchronizeOffLineDeletes	= reader.ReadBoolean();
				}
				this.AudibleReminders				= reader.ReadBoolean();
				this.UseSystemSound					= reader.ReadBoolean();
				this.SystemSound					= reader.ReadString();
				this.SoundFile						= reader.ReadString();
				this.ToolBarClicks					= reader.ReadBoolean();
				// This setter calls SetStartupKey with whatever StartApplicationAtLogin holds at
				// this point, which is still the earlier value. For files of version 7 or later,
				// the read just below calls it again with both flags current.
				this.PerformEventCheckAtLogin		= reader.ReadBoolean();
				if(fileVersion >= 7)
				{
					this.StartApplicationAtLogin	= reader.ReadBoolean();
				}
				this.CreateBackup					= reader.ReadBoolean();
				this.AutoPurgeExpiredOnSave			= reader.ReadBoolean();
				// The gates are not in ascending order because they follow the field order in the
				// file. The versions 8, 11 and 7 here match Save's order:
				// DisplayRemindersForOverdueEvents, AutomaticallyCheckForUpdates, DisplayToolTips.
				if(fileVersion >= 8)
				{
					this.DisplayRemindersForOverdueEvents	= reader.ReadBoolean();
				}
				if(fileVersion >= 11)
				{
					this.AutomaticallyCheckForUpdates	= reader.ReadBoolean();
				}
				if(fileVersion >= 7)
				{
					this.DisplayToolTips				= reader.ReadBoolean();
				}
				// Colors are stored as 32-bit integers and read back into the int properties
				// unchanged.
				this.PrivateEventForeColor			= reader.ReadInt32();
				this.PublicEventForeColor			= reader.ReadInt32();
				if(fileVersion >= 10)
				{
					this.DueTodayEventForeColor		= reader.ReadInt32();
				}
				if(fileVersion >= 8)
				{
					this.ExpiredEventForeColor		= reader.ReadInt32();
				}
				if(fileVersion >= 9)
				{
					this.OverdueEventForeColor		= reader.ReadInt32();
				}
				this.UseAlternatingRowBackcolor		= reader.ReadBoolean();
				this.AlternatingRowBackColor		= reader.ReadInt32();
				this.DisplayBoldEvents				= reader.ReadBoolean();
				this.SupressLoadAndSaveMessages		= reader.ReadBoolean();
				this.SupressPrivateEventMessages	= reader.ReadBoolean();
				this.UberAllesPriorityTaskColor		= reader.ReadInt32();
				this.HighPriorityTaskColor			= reader.ReadInt32();
				this.NormalPriorityTaskColor		= reader.ReadInt32();
				this.LowPriorityTaskColor			= reader.ReadInt32();
				this.DisplayBoldTasks				= reader.ReadBoolean();
				// Enums travel as their underlying int. A stored number with no matching member is
				// still cast without error.
				this.StartingPriorityForBold		= (TaskPriority)reader.ReadInt32();
				this.RunTaskManagerIndependently	= reader.ReadBoolean();
				this.StartTaskManager				= reader.ReadBoolean();
				if(fileVersion >= 3)
				{
					this.WarnAboutNetworkProblems	= reader.ReadBoolean();
				}
				if(fileVersion >= 10)
				{
					this.ApplicationAppearance		= (ApplicationAppearance)reader.ReadInt32();
					this.ColorScheme				= (ColorScheme)reader.ReadInt32();
				}
				if(fileVersion >= 9)
				{
					this.UseReminderSchedule	= reader.ReadBoolean();
					// The schedule start is stored as DateTime ticks. new DateTime(long) restores
					// the same instant with an unspecified Kind.
					this.StartTime				= new DateTime(reader.ReadInt64());
					this.DailyInterval			= reader.ReadInt32();
					this.WeeklyInterval			= reader.ReadInt32();
					this.TaskTrigger			= (TaskTimeTrigger)reader.ReadInt32();
					// The seven weekday reads go through properties that forward to the lazily
					// created WeekDays object.
					this.Monday					= reader.ReadBoolean();
					this.Tuesday				= reader.ReadBoolean();
					this.Wednesday				= reader.ReadBoolean();
					this.Thursday				= reader.ReadBoolean();
					this.Friday					= reader.ReadBoolean();
					this.Saturday				= reader.ReadBoolean();
					this.Sunday					= reader.ReadBoolean();
				}
			}
			catch
			{}
			finally
			{
				if(reader != null)
				{
					// Closing the reader also closes the FileStream it wraps.
					reader.Close();
				}
			}
		}
		#endregion

		#region Save
		/// <summary>
		/// Saves the user options to the local settings file
		/// </summary>
		public void Save()
		{
			// The writer is set to null after its own Close, so the finally block closes it only
			// when writing stopped partway.
			BinaryWriter writer = null;

			// As in Load, any exception here is swallowed and Save returns normally. The real file
			// is replaced only by the copy at the end, so a failure while writing leaves the
			// previous options file as it was.
			try
			{
				string localFile	= Path.Combine(FileLibrary.GetLocalUserPath(this.CompanyName, this.ApplicationKeyName), this.FileName);
				// Path.GetTempFileName creates an empty, uniquely named file, which
				// FileMode.Create below then overwrites.
				string tempFile		= Path.GetTempFileName();

				// Receives the destination path before anything is written or copied.
				FileLibrary.EnsurePathExists(localFile);

				FileStream stream		= new FileStream(tempFile, FileMode.Create);
				writer					= new BinaryWriter(stream);
				// Writes this.FileVersion as the header and then every field unconditionally, in
				// the exact order Load reads them. A new field has to be appended here and read at
				// the same position in Load, gated on the new version number.
				writer.Write(this.FileVersion);
				writer.Write(this.UsePublicEvents				);
				writer.Write(this.SynchronizePublicEvents		);
				writer.Write(this.NetworkPublicEventPath		);
				writer.Write(this.SynchronizeTasks				);
				writer.Write(this.NetworkTaskPath				);
				writer.Write(this.SynchronizeOffLineDeletes		);
				writer.Write(this.AudibleReminders				);
				writer.Write(this.UseSystemSound				);
				// Goes through the SystemSound getter, so a blank name is written as
				// SystemNotification.
				writer.Write(this.SystemSound					);
				writer.Write(this.SoundFile						);
				writer.Write(this.ToolBarClicks					);
				writer.Write(this.PerformEventCheckAtLogin		);
				writer.Write(this.StartApplicationAtLogin		);
				writer.Write(this.CreateBackup					);
				writer.Write(this.AutoPurgeExpiredOnSave		);
				writer.Write(this.DisplayRemindersForOverdueEvents);
				writer.Write(this.AutomaticallyCheckForUpdates	);
				writer.Write(this.DisplayToolTips				);				
				writer.Write(this.PrivateEventForeColor			);
				writer.Write(this.PublicEventForeColor			);
				writer.Write(this.DueTodayEventForeColor		);
				writer.Write(this.ExpiredEventForeColor			);
				writer.Write(this.OverdueEventForeColor			);
				writer.Write(this.UseAlternatingRowBackcolor	);
				writer.Write(this.AlternatingRowBackColor		);
				writer.Write(this.DisplayBoldEvents				);
				writer.Write(this.SupressLoadAndSaveMessages	);
				writer.Write(this.SupressPrivateEventMessages	);
				writer.Write(this.UberAllesPriorityTaskColor	);
				writer.Write(this.HighPriorityTaskColor			);
				writer.Write(this.NormalPriorityTaskColor		);
				writer.Write(this.LowPriorityTaskColor			);
				writer.Write(this.DisplayBoldTasks				);
				// Enum properties are cast to int to match the ReadInt32 and cast back in Load.
				writer.Write((int)this.StartingPriorityForBold	);
				writer.Write(this.RunTaskManagerIndependently	);
				writer.Write(this.StartTaskManager				);
				writer.Write(this.WarnAboutNetworkProblems		);
				writer.Write((int)this.ApplicationAppearance	);
				writer.Write((int)this.ColorScheme				);
				writer.Write(this.UseReminderSchedule			);
				// Ticks hold the DateTime as an Int64, matching the ReadInt64 in Load.
				writer.Write(this.StartTime.Ticks				);
				writer.Write(this.DailyInterval					);
				writer.Write(this.WeeklyInterval				);
				writer.Write((int)this.TaskTrigger				);
				writer.Write(this.Monday						);
				writer.Write(this.Tuesday						);
				writer.Write(this.Wednesday						);
				writer.Write(this.Thursday						);
				writer.Write(this.Friday						);
				writer.Write(this.Saturday						);
				writer.Write(this.Sunday						);
				// Close flushes buffered bytes to the temp file, which has to happen before the
				// copy or the copy could miss trailing data.
				writer.Close();
				writer = null;

				// Copy with overwrite replaces an existing options file or creates it; the temp
				// file is then deleted.
				File.Copy(tempFile, localFile, true);
				File.Delete(tempFile);
			}
			catch
			{}
			finally
			{
				if(writer != null)
				{
					writer.Close();
				}
			}
		}
		#endregion

		#region Public UsePublicEvents Property
		public bool UsePublicEvents
		{
			get{return m_usePublicEvents;}
			set{m_usePublicEvents = value;}
		}
		#endregion

		#region Public SynchronizePublicEvents Property
		public bool SynchronizePublicEvents
		{
			get{return m_synchronizePublicEvents;}
			set{m_synchronizePublicEvents = value;}
		}
		#endregion

		#region Public NetworkPublicEventPath Property
		public string NetworkPublicEventPath
		{
			get{return m_networkPublicEventPath;}
			set{m_networkPublicEventPath = value;}
		}
		#endregion

		#region Public SynchronizeTasks Property
		public bool SynchronizeTasks
		{
			get{return m_synchronizeTasks;}
			set{m_synchronizeTasks = value;}
		}
		#endregion

		#region Public NetworkTaskPath Property
		public string NetworkTaskPath
		{
			get{return m_networkTaskPath;}
			set{m_networkTaskPath = value;}
		}
		#endregion

		#region Public SynchronizeOffLineDeletes Property
		public bool SynchronizeOffLineDeletes
		{
			get{return m_synchronizeOffLineDeletes;}
			set{m_synchronizeOffLineDeletes = value;}
		}
		#endregion

		#region Public AudibleReminders Property
		public bool AudibleReminders
		{
			get{return m_audibleReminders;}
			set{m_audibleReminders = value;}
		}
		#endregion

		#region Public UseSystemSound Property
		public bool UseSystemSound
		{
			get{return m_useSystemSound;}
			set{m_useSystemSound = value;}
		}
		#endregion

		#region Public SystemSound Property
		public string SystemSound
		{
			get
			{
				// A blank stored name is replaced by SystemNotification and kept in the field. The
				// getter therefore never returns blank, and the default reaches the file on the
				// next Save.
				if(StringLibrary.IsBlank(m_systemSound))
				{
					m_systemSound = SystemSounds.SystemNotification;
				}
				return m_systemSound;
			}
			set{m_systemSound = value;}
		}
		#endregion

		#region Public SoundFile Property
		public string SoundFile
		{
			get{return m_soundFile;}
			set{m_soundFile = value;}
		}
		#endregion

		#region Public ToolBarClicks Property
		public bool ToolBarClicks
		{
			get{return m_toolBarClicks;}
			set{m_toolBarClicks = value;}
		}
		#endregion

		#region Public PerformEventCheckAtLogin Property
		public bool PerformEventCheckAtLogin
		{
			get{return m_performEventCheckAtLogin;}
			set
			{
				m_performEventCheckAtLogin = value;
				// Both flags are passed, so the Run entry is always rebuilt from the current pair;
				// SetStartupKey shows the four outcomes.
				this.SetStartupKey(this.PerformEventCheckAtLogin, this.StartApplicationAtLogin);
			}
		}
		#endregion

		#region Public StartApplicationAtLogin Property
		public bool StartApplicationAtLogin
		{
			get{return m_startApplicationAtLogin;}
			set
			{
				m_startApplicationAtLogin = value;
				// Same call as in PerformEventCheckAtLogin, so setting either flag recomputes the
				// entry from both.
				this.SetStartupKey(this.PerformEventCheckAtLogin, this.StartApplicationAtLogin);
			}
		}
		#endregion

		#region Public AutomaticallyCheckForUpdates Property
		public bool AutomaticallyCheckForUpdates
		{
			get{return m_automaticallyCheckForUpdates;}
			set{m_automaticallyCheckForUpdates = value;}
		}
		#endregion

		#region Public CreateBackup Property
		public bool CreateBackup
		{
			get{return m_createBackup;}
			set{m_createBackup = value;}
		}
		#endregion

		#region Public AutoPurgeExpiredOnSave Property
		public bool AutoPurgeExpiredOnSave
		{
			get{return m_autoPurgeExpiredOnSave;}
			set{m_autoPurgeExpiredOnSave = value;}
		}
		#endregion

		#region Public DisplayRemindersForOverdueEvents Property
		public bool DisplayRemindersForOverdueEvents
		{
			get{return m_displayRemindersForOverdueEvents;}
			set{m_displayRemindersForOverdueEvents = value;}
		}
		#endregion

		#region Public DisplayToolTips Property
		public bool DisplayToolTips
		{
			get{return m_displayToolTips;}
			set{m_displayToolTips = value;}
		}
		#endregion

		#region Public PrivateEventForeColor Property
		public int PrivateEventForeColor
		{
			get{return m_privateEventForeColor;}
			set{m_privateEventForeColor = value;}
		}
		#endregion

		#region Public PublicEventForeColor Property
		public int PublicEventForeColor
		{
			get{return m_publicEventForeColor;}
			set{m_publicEventForeColor = value;}
		}
		#endregion

		#region Public DueTodayEventForeColor Property
		public int DueTodayEventForeColor
		{
			get{return m_dueTodayEventForeColor;}
			set{m_dueTodayEventForeColor = value;}
		}
		#endregion

		#region Public ExpiredEventForeColor Property
		public int ExpiredEventForeColor
		{
			get{return m_expiredEventForeColor;}
			set{m_expiredEventForeColor = value;}
		}
		#endregion

		#region Public OverdueEventForeColor Property
		public int OverdueEventForeColor
		{
			get{return m_overdueEventForeColor;}
			set{m_overdueEventForeColor = value;}
		}
		#endregion

		#region Public UseAlternatingRowBackcolor Property
		public bool UseAlternatingRowBackcolor
		{
			get{return m_useAlternatingRowBackcolor;}
			set{m_useAlternatingRowBackcolor = value;}
		}
		#endregion

		#region Public AlternatingRowBackColor Property
		public int AlternatingRowBackColor
		{
			get{return m_alternatingRowBackColor;}
			set{m_alternatingRowBackColor = value;}
		}
		#endregion

		#region Public DisplayBoldEvents Property
		public bool DisplayBoldEvents
		{
			get{return m_displayBoldEvents;}
			set{m_displayBoldEvents = value;}
		}
		#endregion

		#region Public SupressLoadAndSaveMessages Property
		public bool SupressLoadAndSaveMessages
		{
			get{return m_supressLoadAndSaveMessages;}
			set{m_supressLoadAndSaveMessages = value;}
		}
		#endregion

		#region Public SupressPrivateEventMessages Property
		public bool SupressPrivateEventMessages
		{
			get{return m_supressPrivateEventMessages;}
			set{m_supressPrivateEventMessages = value;}
		}
		#endregion

		#region Public UberAllesPriorityTaskColor Property
		public int UberAllesPriorityTaskColor
		{
			get{return m_uberAllesPriorityTaskColor;}
			set{m_uberAllesPriorityTaskColor = value;}
		}
		#endregion

		#region Public HighPriorityTaskColor Property
		public int HighPriorityTaskColor
		{
			get{return m_highPriorityTaskColor;}
			set{m_highPriorityTaskColor = value;}
		}
		#endregion

		#region Public NormalPriorityTaskColor Property
		public int NormalPriorityTaskColor
		{
			get{return m_normalPriorityTaskColor;}
			set{m_normalPriorityTaskColor = value;}
		}
		#endregion

		#region Public LowPriorityTaskColor Property
		public int LowPriorityTaskColor
		{
			get{return m_lowPriorityTaskColor;}
			set{m_lowPriorityTaskColor = value;}
		}
		#endregion

		#region Public DisplayBoldTasks Property
		public bool DisplayBoldTasks
		{
			get{return m_displayBoldTasks;}
			set{m_displayBoldTasks = value;}
		}
		#endregion

		#region Public StartingPriorityForBold Property
		public TaskPriority StartingPriorityForBold
		{
			get{return m_startingPriorityForBold;}
			set{m_startingPriorityForBold = value;}
		}
		#endregion

		#region Public RunTaskManagerIndependently Property
		public bool RunTaskManagerIndependently
		{
			get{return m_runTaskManagerIndependently;}
			set{m_runTaskManagerIndependently = value;}
		}
		#endregion

		#region Public StartTaskManager Property
		public bool StartTaskManager
		{
			get{return m_startTaskManager;}
			set{m_startTaskManager = value;}
		}
		#endregion

		#region Public WarnAboutNetworkProblems Property
		public bool WarnAboutNetworkProblems
		{
			get{return m_warnAboutNetworkProblems;}
			set{m_warnAboutNetworkProblems = value;}
		}
		#endregion

		#region Public ApplicationAppearance Property
		public ApplicationAppearance ApplicationAppearance
		{
			get{return m_applicationAppearance;}
			set{m_applicationAppearance = value;}
		}
		#endregion

		#region Public ColorScheme Property
		public ColorScheme ColorScheme
		{
			get{return m_colorScheme;}
			set{m_colorScheme = value;}
		}
		#endregion

		#region Public UseReminderSchedule Property
		public bool UseReminderSchedule
		{
			get{return m_useReminderSchedule;}
			set{m_useReminderSchedule = value;}
		}
		#endregion

		#region Public StartTime Property
		public DateTime StartTime
		{
			get{return m_startTime;}
			set{m_startTime = value;}
		}
		#endregion

		#region Public DailyInterval Property
		public int DailyInterval
		{
			get{return m_dailyInterval;}
			set{m_dailyInterval = value;}
		}
		#endregion

		#region Public WeeklyInterval Property
		public int WeeklyInterval
		{
			get{return m_weeklyInterval;}
			set{m_weeklyInterval = value;}
		}
		#endregion

		#region Public TaskTrigger Property
		public TaskTimeTrigger TaskTrigger
		{
			get{return m_taskTrigger;}
			set{m_taskTrigger = value;}
		}
		#endregion

		#region Public Monday Property
		public bool Monday
		{
			// Weekday flags have no fields in this class; they live on the WeekDays object, which
			// is created on first access.
			get{return this.WeekDays.Monday;}
			set{this.WeekDays.Monday = value;}
		}
		#endregion

		#region Public Tuesday Property
		public bool Tuesday
		{
			get{return this.WeekDays.Tuesday;}
			set{this.WeekDays.Tuesday = value;}
		}
		#endregion

		#region Public Wednesday Property
		public bool Wednesday
		{
			get{return this.WeekDays.Wednesday;}
			set{this.WeekDays.Wednesday = value;}
		}
		#endregion

		#region Public Thursday Property
		public bool Thursday
		{
			get{return this.WeekDays.Thursday;}
			set{this.WeekDays.Thursday = value;}
		}
		#endregion

		#region Public Friday Property
		public bool Friday
		{
			get{return this.WeekDays.Friday;}
			set{this.WeekDays.Friday = value;}
		}
		#endregion

		#region Public Saturday Property
		public bool Saturday
		{
			get{return this.WeekDays.Saturday;}
			set{this.WeekDays.Saturday = value;}
		}
		#endregion

		#region Public Sunday Property
		public bool Sunday
		{
			get{return this.WeekDays.Sunday;}
			set{this.WeekDays.Sunday = value;}
		}
		#endregion

		#region Public UserName Property
		public string UserName
		{
			get
			{
				// Reads the machine-wide value first and falls back to the per-user hive. Every
				// registry-backed property below uses the same lookup order.
				object o = RegistryLibrary.GetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.UserName);
				if(o == null)
				{
					o = RegistryLibrary.GetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.UserName);
				}
				// When neither hive holds a name, the fixed text "Limited time free offer" is
				// returned rather than null or empty.
				if(o == null){return "Limited time free offer";}
				else{return o.ToString();}
			}
			set
			{
				// Tries HKEY_LOCAL_MACHINE first. If that throws for any reason, the same value is
				// written under HKEY_CURRENT_USER instead.
				try
				{
					RegistryLibrary.SetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.UserName, value);
				}
				catch
				{
					RegistryLibrary.SetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.UserName, value);
				}
			}
		}
		#endregion

		#region Public RegCode Property
		public string RegCode
		{
			get
			{
				object o = RegistryLibrary.GetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.RegCode);
				if(o == null)
				{
					o = RegistryLibrary.GetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.RegCode);
				}
				// A missing code comes back as an empty string, never null.
				if(o == null){return "";}
				else{return o.ToString();}
			}
			set
			{
				try
				{
					RegistryLibrary.SetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.RegCode, value);
				}
				catch
				{
					RegistryLibrary.SetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.RegCode, value);
				}
			}
		}
		#endregion

		#region Public Product ID
		public string ProductID
		{
			get
			{
				// ProductID is rebuilt on every get by decoding this fixed byte array as UTF-7;
				// nothing is cached.
				byte[] coded	= {87, 82, 77, 68};
				string s		= Encoding.UTF7.GetString(coded);
				return s;
			}
		}
		#endregion

		#region CreateMemento
		public virtual IMemento CreateMemento()
		{
			// Each call builds a new Memento and a new ArrayList. Value types and enums are boxed
			// into the list at their current values.
			IMemento memento = new Memento();
			ArrayList list = new ArrayList();

			// Position is the only key: SetMemento reads entries by index, so both methods must
			// change together. The list holds 53 entries and ends with RegCode and UserName, which
			// are not in the options file.
			list.Add(this.UsePublicEvents				);
			list.Add(this.SynchronizePublicEvents		);
			list.Add(this.NetworkPublicEventPath		);
			list.Add(this.SynchronizeTasks				);
			list.Add(this.NetworkTaskPath				);
			list.Add(this.SynchronizeOffLineDeletes		);
			list.Add(this.AudibleReminders				);
			list.Add(this.UseSystemSound				);
			// Read through the getter, so a blank system sound is recorded as SystemNotification.
			list.Add(this.SystemSound					);
			list.Add(this.SoundFile						);
			list.Add(this.ToolBarClicks					);
			list.Add(this.PerformEventCheckAtLogin		);
			list.Add(this.StartApplicationAtLogin		);
			list.Add(this.CreateBackup					);
			list.Add(this.AutoPurgeExpiredOnSave		);
			list.Add(this.DisplayRemindersForOverdueEvents);
			list.Add(this.AutomaticallyCheckForUpdates	);
			list.Add(this.DisplayToolTips				);				
			list.Add(this.PrivateEventForeColor			);
			list.Add(this.PublicEventForeColor			);
			list.Add(this.DueTodayEventForeColor		);
			list.Add(this.ExpiredEventForeColor			);
			list.Add(this.OverdueEventForeColor			);
			list.Add(this.UseAlternatingRowBackcolor	);
			list.Add(this.AlternatingRowBackColor		);
			list.Add(this.DisplayBoldEvents				);
			list.Add(this.SupressLoadAndSaveMessages	);
			list.Add(this.SupressPrivateEventMessages	);
			list.Add(this.UberAllesPriorityTaskColor	);
			list.Add(this.HighPriorityTaskColor			);
			list.Add(this.NormalPriorityTaskColor		);
			list.Add(this.LowPriorityTaskColor			);
			list.Add(this.DisplayBoldTasks				);
			list.Add(this.StartingPriorityForBold		);
			list.Add(this.RunTaskManagerIndependently	);
			list.Add(this.StartTaskManager				);
			list.Add(this.WarnAboutNetworkProblems		);
			list.Add(this.ApplicationAppearance			);
			list.Add(this.ColorScheme					);
			list.Add(this.UseReminderSchedule			);
			list.Add(this.StartTime						);
			list.Add(this.DailyInterval					);
			list.Add(this.WeeklyInterval				);
			list.Add(this.TaskTrigger					);
			list.Add(this.Monday						);
			list.Add(this.Tuesday						);
			list.Add(this.Wednesday						);
			list.Add(this.Thursday						);
			list.Add(this.Friday						);
			list.Add(this.Saturday						);
			list.Add(this.Sunday						);
			// These getters query the registry at this moment, so the snapshot holds whatever the
			// machine or user hive currently returns.
			list.Add(this.RegCode						);
			list.Add(this.UserName						);

			memento.State = list;

			return memento;
		}
		#endregion

		#region SetMemento
		public virtual void SetMemento(IMemento memento)
		{
			// The state must be an ArrayList in CreateMemento's layout. A shorter list throws
			// ArgumentOutOfRangeException, and an entry of the wrong type throws
			// InvalidCastException when unboxed.
			ArrayList list = (ArrayList)memento.State;
			// i advances once per assignment, so the nth line reads the nth entry CreateMemento
			// added.
			int i = 0;

			this.UsePublicEvents			= (bool)list[i++];
			this.SynchronizePublicEvents	= (bool)list[i++];
			this.NetworkPublicEventPath		= (string)list[i++];
			this.SynchronizeTasks			= (bool)list[i++];
			this.NetworkTaskPath			= (string)list[i++];
			this.SynchronizeOffLineDeletes	= (bool)list[i++];
			this.AudibleReminders			= (bool)list[i++];
			this.UseSystemSound				= (bool)list[i++];
			this.SystemSound				= (string)list[i++];
			this.SoundFile					= (string)list[i++];
			this.ToolBarClicks				= (bool)list[i++];
			this.PerformEventCheckAtLogin	= (bool)list[i++];
			this.StartApplicationAtLogin	= (bool)list[i++];
			this.CreateBackup				= (bool)list[i++];
			this.AutoPurgeExpiredOnSave		= (bool)list[i++];
			this.DisplayRemindersForOverdueEvents = (bool)list[i++];
			this.AutomaticallyCheckForUpdates = (bool)list[i++];
			this.DisplayToolTips			= (bool)list[i++];
			this.PrivateEventForeColor			= (int)list[i++];
			this.PublicEventForeColor			= (int)list[i++];
			this.DueTodayEventForeColor		= (int)list[i++];
			this.ExpiredEventForeColor			= (int)list[i++];
			this.OverdueEventForeColor			= (int)list[i++];
			this.UseAlternatingRowBackcolor	= (bool)list[i++];
			this.AlternatingRowBackColor	= (int)list[i++];
			this.DisplayBoldEvents			= (bool)list[i++];
			this.SupressLoadAndSaveMessages	= (bool)list[i++];
			this.SupressPrivateEventMessages= (bool)list[i++];
			this.UberAllesPriorityTaskColor	= (int)list[i++];
			this.HighPriorityTaskColor		= (int)list[i++];
			this.NormalPriorityTaskColor	= (int)list[i++];
			this.LowPriorityTaskColor		= (int)list[i++];
			this.DisplayBoldTasks			= (bool)list[i++];
			this.StartingPriorityForBold	= (TaskPriority)list[i++];
			this.RunTaskManagerIndependently= (bool)list[i++];
			this.StartTaskManager			= (bool)list[i++];
			this.WarnAboutNetworkProblems	= (bool)list[i++];
			this.ApplicationAppearance		= (ApplicationAppearance)list[i++];
			this.ColorScheme				= (ColorScheme)list[i++];
			this.UseReminderSchedule		= (bool)list[i++];
			this.StartTime					= (DateTime)list[i++];
			this.DailyInterval				= (int)list[i++];
			this.WeeklyInterval				= (int)list[i++];
			this.TaskTrigger				= (TaskTimeTrigger)list[i++];
			this.Monday						= (bool)list[i++];
			this.Tuesday					= (bool)list[i++];
			this.Wednesday					= (bool)list[i++];
			this.Thursday					= (bool)list[i++];
			this.Friday						= (bool)list[i++];
			this.Saturday					= (bool)list[i++];
			this.Sunday						= (bool)list[i++];
			// Assigning RegCode and UserName writes them back to the registry through their
			// setters, machine hive first.
			this.RegCode					= (string)list[i++];
			this.UserName					= (string)list[i++];
		}
		#endregion

		#region SetStartupKey - sets or removes registry key which starts the exe at Windows login
		/// <summary>
		/// Builds the value named ApplicationKeyName in the per-user Run key from the two flags by
		/// appending switches to the full exe path. Check and start give " /check /start /startup",
		/// check alone gives " /check /startup", and start alone gives " /start /startup". With
		/// neither set, the value is deleted.
		/// </summary>
		private void SetStartupKey(bool performEventCheckAtLogin, bool startApplicationAtLogin)
		{
			if(performEventCheckAtLogin)
			{
				if(startApplicationAtLogin)
				{
					RegistryLibrary.SetValue(Registry.CurrentUser, this.WindowsRunLocation, this.ApplicationKeyName, ProcessLibrary.GetFullExePathAndName() + " /check /start /startup");
				}
				else
				{
					RegistryLibrary.SetValue(Registry.CurrentUser, this.WindowsRunLocation, this.ApplicationKeyName, ProcessLibrary.GetFullExePathAndName() + " /check /startup");
				}
			}
			else
			{
				if(startApplicationAtLogin)
				{
					RegistryLibrary.SetValue(Registry.CurrentUser, this.WindowsRunLocation, this.ApplicationKeyName, ProcessLibrary.GetFullExePathAndName() + " /start /startup");
				}
				else
				{
					// When both flags are false, the entry is removed rather than written empty.
					RegistryLibrary.DeleteValueKey(Registry.CurrentUser, this.WindowsRunLocation, this.ApplicationKeyName);
				}
			}
		}
		#endregion

		#region SystemSounds Structure
		/// <summary>
		/// Contains the names of some of the Windows System sounds
		/// </summary>
		public struct SystemSounds
		{
			public const string SystemAsterisk			= "SystemAsterisk";	
			public const string SystemExclamation		= "SystemExclamation";
			public const string SystemHand				= "SystemHand";
			/// <summary>
			/// Fallback that the SystemSound getter stores when its field is blank.
			/// </summary>
			public const string SystemNotification		= "SystemNotification";
			public const string SystemQuestion			= "SystemQuestion";
		}
		#endregion

		#region SettingsKeyNames Structure
		/// <summary>
		/// Stores the application settings key names under HKEY_LOCAL_MACHINE or HKEY_CURRENT_USER.
		/// </summary>
		private	struct SettingsKeyNames
		{
			/// <summary>
			/// Value names read and written under RegistrySettingsLocation, in either the machine
			/// or the user hive.
			/// </summary>
			public const string RegCode				= "RegCode";
			public const string UserName			= "UserName";
			/// <summary>
			/// Holds the text of bool.TrueString or bool.FalseString, which NewVersionAvailable
			/// writes and parses.
			/// </summary>
			public const string NewVersionFlag		= "NewVersionFlag";
			public const string NewVersion			= "NewVersion";
			public const string NewVersionInfo		= "NewVersionInfo";
			/// <summary>
			/// Backs StartsSinceLastUpdateNotification.
			/// </summary>
			public const string NumberOfStarts		= "NumberOfStarts";
		}
		#endregion

		#region Public StartsSinceLastUpdateNotification Property
		public int StartsSinceLastUpdateNotification
		{
			get
			{
				// A missing value in both hives reads as 0. Otherwise (int)o unboxes directly, so
				// the stored value must come back as a boxed int; the setter passes an int.
				object o = RegistryLibrary.GetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.NumberOfStarts);
				if(o == null)
				{
					o = RegistryLibrary.GetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.NumberOfStarts);
				}
				if(o == null){return 0;}
				else{return (int)o;}
			}
			set
			{
				try
				{
					RegistryLibrary.SetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.NumberOfStarts, value);
				}
				catch
				{
					RegistryLibrary.SetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.NumberOfStarts, value);
				}
			}
		}
		#endregion

		#region Public NewVersionAvailable Property
		public bool NewVersionAvailable
		{
			get
			{
				// Same machine-then-user lookup; a missing value in both hives reads as false.
				object o = RegistryLibrary.GetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.NewVersionFlag);
				if(o == null)
				{
					o = RegistryLibrary.GetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.NewVersionFlag);
				}
				if(o == null){return false;}
				else{return bool.Parse(o.ToString());}
			}
			set
			{
				// The flag is stored as text so the getter can read it back with bool.Parse.
				string valueToSave = string.Empty;
				if(value)
				{
					valueToSave = bool.TrueString;
				}
				else
				{
					valueToSave = bool.FalseString;
				}

				try
				{
					RegistryLibrary.SetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.NewVersionFlag, valueToSave);
				}
				catch
				{
					RegistryLibrary.SetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.NewVersionFlag, valueToSave);
				}
			}
		}
		#endregion

		#region Public NewVersion Property
		public string NewVersion
		{
			get
			{
				// Same machine-then-user lookup as UserName; a value absent from both hives gives
				// string.Empty.
				object o = RegistryLibrary.GetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.NewVersion);
				if(o == null)
				{
					o = RegistryLibrary.GetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.NewVersion);
				}
				if(o == null){return string.Empty;}
				else{return o.ToString();}
			}
			set
			{
				try
				{
					RegistryLibrary.SetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.NewVersion, value);
				}
				catch
				{
					RegistryLibrary.SetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.NewVersion, value);
				}
			}
		}
		#endregion

		#region Public NewVersionInfo Property
		public string NewVersionInfo
		{
			get
			{
				// Same lookup and fallback as NewVersion, against its own value name.
				object o = RegistryLibrary.GetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.NewVersionInfo);
				if(o == null)
				{
					o = RegistryLibrary.GetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.NewVersionInfo);
				}
				if(o == null){return string.Empty;}
				else{return o.ToString();}
			}
			set
			{
				try
				{
					RegistryLibrary.SetValue(Registry.LocalMachine, this.RegistrySettingsLocation, SettingsKeyNames.NewVersionInfo, value);
				}
				catch
				{
					RegistryLibrary.SetValue(Registry.CurrentUser, this.RegistrySettingsLocation, SettingsKeyNames.NewVersionInfo, value);
				}
			}
		}
		#endregion

		#region UseSoundFile
		public bool UseSoundFile
		{
			get
			{
				// UseSoundFile has no field of its own; it is the inverse of UseSystemSound.
				// Setting it to true turns the system sound off, and only UseSystemSound is
				// persisted.
				return !this.UseSystemSound;
			}
			set
			{
				this.UseSystemSound = !value;
			}
		}
		#endregion

		#region Public RegistrySettingsLocation Property - Returns the registry key folder for this application
		public string RegistrySettingsLocation
		{
			// For company "Co" and key name "App", this yields SOFTWARE\Co\App\Settings, used
			// under both HKEY_LOCAL_MACHINE and HKEY_CURRENT_USER.
			get{return ("SOFTWARE\\" + this.CompanyName + "\\" + this.ApplicationKeyName + "\\Settings");}
		}
		#endregion

		#region public ReadOnlyMode property

		public bool ReadOnlyMode
		{
			// Kept only in memory: Load, Save and the memento methods all leave it out.
			get{return m_readOnlyMode;}
			set{m_readOnlyMode = value;}
		}

		#endregion

		#region Private WeekDays Property
		private WeekDays WeekDays
		{
			get
			{
				// The field starts null. It is created here on first use, so every weekday
				// property has an object to forward to.
				if(m_weekDays == null)
				{
					m_weekDays = new WeekDays();
				}
				return m_weekDays;
			}
		}
		#endregion

		#region Private DefaultSoundFile
		private string DefaultSoundFile
		{
			get
			{
				string win2KAsteriskSound = string.Empty;
				// When GetIsWindowsXPOrSibling is true, the I386 NOTIFY.WAV on the system drive is
				// used if that file exists. Every other case returns Media\notify.wav under the
				// Windows directory, and that path is not checked for existence.
				if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				{
					win2KAsteriskSound = Path.Combine(FileLibrary.GetSystemDrive(), "I386\\NOTIFY.WAV");
					if(File.Exists(win2KAsteriskSound))
					{
						return win2KAsteriskSound;
					}
					else
					{
						return Path.Combine(FileLibrary.GetWindowsDirectory(), "Media\\notify.wav");
					}
				}
				else
				{
					return Path.Combine(FileLibrary.GetWindowsDirectory(), "Media\\notify.wav");
				}
			}
		}
		#endregion

		#region Private CompanyName Property
		/// <summary>
		/// CompanyName
		/// </summary>
		private string CompanyName
		{
			get
			{
				return m_companyName;
			}
			set
			{
				m_companyName = value;
			}
		}
		#endregion

		#region Private ApplicationKeyName Property
		/// <summary>
		/// ApplicationKeyName
		/// </summary>
		private string ApplicationKeyName
		{
			get
			{
				return m_applicationKeyName;
			}
			set
			{
				m_applicationKeyName = value;
			}
		}
		#endregion

		#region Private FileVersion Property
		/// <summary>
		/// FileVersion
		/// </summary>
		private int FileVersion
		{
			get
			{
				// Within this class, only the constructor assigns this value. Load keeps the
				// file's own version in a local, so Save always stamps the constructor's number.
				return m_fileVersion;
			}
			set
			{
				m_fileVersion = value;
			}
		}
		#endregion

		#region Private WindowsRunLocation Property
		private string WindowsRunLocation
		{
			// The per-user Run key; SetStartupKey always uses it under HKEY_CURRENT_USER.
			get{return "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";}
		}
		#endregion

		#region Private FileName Property
		private string FileName
		{
			// Load and Save both join this name to FileLibrary.GetLocalUserPath(company, key
			// name).
			get{return "UserOptions.wrmdr";}
		}
		#endregion

		#region Private Member Variables
		private string				m_companyName						= string.Empty;
		private string				m_applicationKeyName				= string.Empty;
		private int					m_fileVersion						= 0;
		private bool				m_readOnlyMode						= false;
		/// <summary>
		/// These initializers are the defaults on a first run, and the values kept by any field
		/// that an older file version lacks.
		/// </summary>
		private bool				m_createBackup						= true;
		private bool				m_autoPurgeExpiredOnSave			= false;
		private bool				m_displayRemindersForOverdueEvents	= true;
		private bool				m_usePublicEvents					= true;
		private bool				m_synchronizePublicEvents			= false;
		private string				m_networkPublicEventPath			= string.Empty;
		private bool				m_synchronizeTasks					= false;
		private string				m_networkTaskPath					= string.Empty;
		private bool				m_synchronizeOffLineDeletes			= false;
		/// <summary>
		/// Load also assigns true when no options file exists, so its setter writes the Run entry.
		/// </summary>
		private bool				m_performEventCheckAtLogin			= true;
		private bool				m_startApplicationAtLogin			= false;
		private bool				m_automaticallyCheckForUpdates		= true;
		private bool				m_toolBarClicks						= true;
		/// <summary>
		/// Replaced by DefaultSoundFile in the constructor before any caller can see it.
		/// </summary>
		private string				m_soundFile							= string.Empty;
		private bool				m_useSystemSound					= false;
		private string				m_systemSound						= string.Empty;
		private bool				m_audibleReminders					= true;
		private bool				m_displayToolTips					= true;
		/// <summary>
		/// Colors are kept as 32-bit integers; these literals are starting values, written to and
		/// read from the file unchanged.
		/// </summary>
		private int					m_privateEventForeColor				= -16777216;
		private int					m_publicEventForeColor				= -16776961;
		private int					m_dueTodayEventForeColor			= -65536;
		private int					m_expiredEventForeColor				= -4144960;
		private int					m_overdueEventForeColor				= -32704;
		private bool				m_useAlternatingRowBackcolor		= true;
		private int					m_alternatingRowBackColor			= -1442308;
		private bool				m_displayBoldEvents					= true;
		private bool				m_supressLoadAndSaveMessages		= true;
		private bool				m_supressPrivateEventMessages		= false;
		private int					m_uberAllesPriorityTaskColor		= -65536;
		private int					m_highPriorityTaskColor				= -16776961;
		private int					m_normalPriorityTaskColor			= -16777216;
		private int					m_lowPriorityTaskColor				= -16777216;
		private bool				m_displayBoldTasks					= true;
		private TaskPriority		m_startingPriorityForBold			= TaskPriority.High;
		private bool				m_runTaskManagerIndependently		= true;
		private bool				m_startTaskManager					= false;
		private bool				m_warnAboutNetworkProblems			= true;
		private ApplicationAppearance m_applicationAppearance			= ApplicationAppearance.Office2003;
		private ColorScheme			m_colorScheme						= ColorScheme.Blue;
		/// <summary>
		/// Stays null until the WeekDays property first creates the object.
		/// </summary>
		private WeekDays			m_weekDays							= null;
		private bool				m_useReminderSchedule				= false;
		/// <summary>
		/// DateTime.Today is evaluated when the instance is constructed, so the default schedule
		/// start is midnight of that day.
		/// </summary>
		private DateTime			m_startTime							= DateTime.Today;
		private int					m_dailyInterval						= 1;
		private int					m_weeklyInterval					= 1;
		private TaskTimeTrigger		m_taskTrigger						= TaskTimeTrigger.Daily;
		#endregion
	}
}
