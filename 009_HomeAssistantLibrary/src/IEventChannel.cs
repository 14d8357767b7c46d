/*
 * Declares three change events and three Notify methods, one for each kind of change: events
 * (tagged with a manager type), tasks and user interface options.
 */
using System;

namespace HomeAssistantLibrary
{
    public interface IEventChannel
    {
        event EventsChangedHandler EventsChanged;
        event EventHandler TasksChanged;
        event EventHandler UserInterfaceOptionsChanged;

        void NotifyEventsChanged(EventManagerType eventManagerType);
        void NotifyTasksChanged();
        void NotifyUserInterfaceOptionsChanged();
    }
}
