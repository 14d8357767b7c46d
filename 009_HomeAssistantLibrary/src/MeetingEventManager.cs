using System;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// An event manager for meetings.
	/// </summary>
	public class MeetingEventManager : EventManagerBase
	{
		/// <summary>
		/// Store file and export position are tied to EventManagerType.Meetings, not to this label.
		/// </summary>
		public MeetingEventManager(IHomeAssistantApplication owner) : base(owner) {}


		public override string Label
		{
			// The label is fixed; any call to the setter throws.
			set{throw new NotSupportedException("Label set not supported.");}
			get{return "Meetings";}
		} //end Label

		public override string SingularLabel { get{return "Meeting";}} //end SingularLabel


		public override EventManagerType EventManagerType { get{return EventManagerType.Meetings;}} //end EventManagerType


		/// <summary>
		/// Return an Event instance.
		/// </summary>
		/// <returns>The Event instance.</returns>
		protected override IEvent NewEvent()
		{
			return new Event(this);
		} //end NewEvent
	} //end MeetingEventManager
} //end namespace
