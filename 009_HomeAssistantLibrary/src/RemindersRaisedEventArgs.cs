/*
 * Event arguments that pass a collection of events together with a flag for whether their
 * reminders should be shown; both values are set once in the constructor and exposed read-only.
 */
using System;

namespace HomeAssistantLibrary
{
    public class RemindersRaisedEventArgs: EventArgs
    {
        // Instance variables
        private EventCollection m_eventCollection = null;
        private bool m_shouldShowReminders = false;

        public RemindersRaisedEventArgs(EventCollection eventCollection, bool shouldShowReminders)
        {
            m_eventCollection = eventCollection;
            m_shouldShowReminders = shouldShowReminders;
        }

        public EventCollection EventCollection
        {
            get { return m_eventCollection; }
        }

        public bool ShouldShowReminders
        {
            get { return m_shouldShowReminders; }
        }
    }
}
