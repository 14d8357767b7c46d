using System;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// An event manager for social engagements.
	/// </summary>
	public class SocialEngagementsManager : EventManagerBase
	{
		/// <summary>
		/// Maps to EventManagerType.SocialEngagements and the store file of the same name.
		/// </summary>
		public SocialEngagementsManager(IHomeAssistantApplication owner) : base(owner) {}


		public override string Label
		{
			// The label is fixed; any call to the setter throws.
			set{throw new NotSupportedException("Label set not supported.");}
			get{return "Social Engagements";}
		} //end Label

		public override string SingularLabel { get{return "Social Engagement";}} //end SingularLabel


		public override EventManagerType EventManagerType { get{return EventManagerType.SocialEngagements;}} //end EventManagerType


		/// <summary>
		/// Return an Event instance.
		/// </summary>
		/// <returns>The Event instance.</returns>
		protected override IEvent NewEvent()
		{
			return new Event(this);
		} //end NewEvent
	} //end SocialEngagementsManager
} //end namespace
