/*
 * Event arguments naming the EventManagerType whose events changed; the value is set at
 * construction and read-only afterwards.
 */
using System;

namespace HomeAssistantLibrary
{
    public class EventsChangedEventArgs: EventArgs
    {
        // Instance variables
        private EventManagerType m_eventManagerType = EventManagerType.Anniversaries;

        public EventsChangedEventArgs(EventManagerType eventManagerType)
        {
            m_eventManagerType = eventManagerType;
        }

        public EventManagerType EventManagerType
        {
            get { return m_eventManagerType; }
        }
    }
}
