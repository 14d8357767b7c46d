using System;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// An event manager for miscellaneous events.
	/// </summary>
	public class OtherEventManager : EventManagerBase
	{
		/// <summary>
		/// The label "Miscellaneous" maps to EventManagerType.Others and the store file "Others".
		/// </summary>
		public OtherEventManager(IHomeAssistantApplication owner) : base(owner) {}


		public override string Label
		{
			// The label is fixed; any call to the setter throws.
			set{throw new NotSupportedException("Label set not supported.");}
			get{return "Miscellaneous";}
		} //end Label

		public override string SingularLabel { get{return "Miscellaneous";}} //end SingularLabel


		public override EventManagerType EventManagerType { get{return EventManagerType.Others;}} //end EventManagerType


		/// <summary>
		/// Return an Event instance.
		/// </summary>
		/// <returns>The Event instance.</returns>
		protected override IEvent NewEvent()
		{
			return new Event(this);
		} //end NewEvent
	} //end OtherEventManager
} //end namespace
