/*
 * An event manager that takes all its behaviour from EventManagerBase and only supplies its
 * identity. It uses the labels "Special Events" and "Special Event", lets the user rename it,
 * reports the SpecialEvents manager type, and creates plain Event objects tied to itself.
 */
using System.Timers;

namespace HomeAssistantLibrary
{
	#region SpecialEventManager
	///////////////////////////////////////////////////////////////
	public class SpecialEventManager : EventManagerBase
	{
		///////////////////////////////////////////////////////////////
		public SpecialEventManager(IHomeAssistantApplication owner) : base (owner)
		{}


		///////////////////////////////////////////////////////////////
		#region Public Properties

		///////////////////////////////////////////////////////////////
		public override string DefaultLabel
		{
			get{return("Special Events");}
		}

		///////////////////////////////////////////////////////////////
		public override string DefaultSingularLabel
		{
			get{return("Special Event");}
		}

		///////////////////////////////////////////////////////////////
		public override bool SupportsCustomLabel
		{
			get{return(true);}
		}

		///////////////////////////////////////////////////////////////
		public override EventManagerType EventManagerType
		{
			// This type value distinguishes the manager from the other managers that create Event
			// objects.
			get{return(HomeAssistantLibrary.EventManagerType.SpecialEvents);}
		}
		#endregion

		///////////////////////////////////////////////////////////////
		#region Protected Members

		///////////////////////////////////////////////////////////////
		protected override IEvent NewEvent()
		{
			// The manager passes itself to each new event's constructor.
			return(new Event(this));
		}

		#endregion
	}
	#endregion
}
