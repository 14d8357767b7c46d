/*
 * Event manager for holidays: it reports fixed plural and singular labels, identifies itself as
 * EventManagerType.Holidays, and creates each new event as a plain Event bound to this manager.
 * Its label cannot be changed; setting it throws NotSupportedException.
 */
using System;

namespace HomeAssistantLibrary
{
    public class HolidayEventManager : EventManagerBase
    {
        public HolidayEventManager(IHomeAssistantApplication owner)
            : base(owner)
        {
        }

        public override string Label
        {
            get { return "Holidays"; }
            set { throw new NotSupportedException("Label set not supported."); }
        }

        public override string SingularLabel
        {
            get { return "Holiday"; }
        }

        public override EventManagerType EventManagerType
        {
            get { return EventManagerType.Holidays; }
        }

        protected override IEvent NewEvent()
        {
            return new Event(this);
        }
    }
}
