/*
 * Application-level contract that combines the application description with the change channel. It
 * hands out one event manager per supported type and a single task manager. For both events and
 * tasks it declares save, load, import, export, synchronize and reset-sync operations. Checking,
 * purging, clearing and deleting can be applied to one manager or to all of them. It also exposes
 * user options, the help file and developer mode.
 */
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary
{
    public interface IHomeAssistantApplication : IApplicationDescription, IEventChannel
    {
        event RemindersRaisedHandler RemindersRaised;

        /// <summary>
        /// Looks up the manager for a type; SupportedEventManagerTypes lists the types this
        /// application offers.
        /// </summary>
        IEventManager GetManager(EventManagerType eventManagerType);

        EventManagerType[] SupportedEventManagerTypes { get; }

        ITaskManager TaskManager { get; }

        // Storage Related
        SaveCloseResult SaveEvents();
        LoadResult LoadEvents();
        SaveCloseResult SaveTasks();
        LoadResult LoadTasks();

        bool ExportEvents(string fileName);
        LoadResult ImportEvents(string fileName);
        bool ExportTasks(string fileName);
        LoadResult ImportTasks(string fileName);
        SynchronizeResult SynchronizeEvents();
        SynchronizeResult SynchronizeTasks();
        void ResetEventSynchronizeStatus();
        void ResetTaskSynchronizeStatus();

        bool IsDirty { get; }

        bool IsDeveloperMode { get; }

        void CheckEvents(IEventManager eventManager, bool shouldShowReminders);
        void CheckAllEvents(bool shouldShowReminders);
        int PurgeEvents(IEventManager eventManager);
        int PurgeAllEvents();
        void ClearEvents(IEventManager eventManager);
        void ClearAllEvents();
        void DeleteEvents(IEventManager eventManager);
        void DeleteAllEvents();
        void ExitApplication();

        IUserOptions UserOptions { get; }

        string HelpFileName { get; }
    }
}
