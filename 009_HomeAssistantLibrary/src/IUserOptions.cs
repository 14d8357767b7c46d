/*
 * User settings that are loaded and saved as a whole. They cover public events, network paths for
 * synchronizing public events and tasks, and offline deletes. They also cover reminder sounds,
 * login behaviour, backups, update checks, auto-purge on save and reminders for overdue events.
 */
using Microsoft.Win32;

namespace HomeAssistantLibrary
{
	public interface IUserOptions
	{
		void Load();
		void Save();

		bool UsePublicEvents {get; set;}
		bool SynchronizePublicEvents {get; set;}
		string NetworkPublicEventPath {get; set;}
		bool SynchronizeTasks {get; set;}
		string NetworkTaskPath {get; set;}
		bool SynchronizeOffLineDeletes {get; set;}
		bool AudibleReminders { get; set; }
		bool UseSystemSound { get; set; }
		string SystemSound { get; set; }
		string SoundFile { get; set; }
		bool ToolBarClicks { get; set; }
		bool PerformEventCheckAtLogin { get; set; }
		bool StartApplicationAtLogin { get; set; }
		bool CreateBackup { get; set; }
		bool AutomaticallyCheckForUpdates { get; set; }
		bool AutoPurgeExpiredOnSave { get; set; }
		bool DisplayRemindersForOverdueEvents { get; set; }
	}
}
