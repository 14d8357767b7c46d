/*
 * An event manager that takes its behaviour from EventManagerBase and only supplies its identity.
 * It uses "Travel" as both the plural and singular label, lets the user rename it, reports the
 * Travel manager type, and creates plain Event objects tied to itself.
 */
using System.Timers;

namespace HomeAssistantLibrary
{
	#region TravelEventManager
	///////////////////////////////////////////////////////////////
	public class TravelEventManager : EventManagerBase
	{
		///////////////////////////////////////////////////////////////
		public TravelEventManager(IHomeAssistantApplication owner) : base (owner)
		{}

		///////////////////////////////////////////////////////////////
		#region Public Properties

		///////////////////////////////////////////////////////////////
		public override string DefaultLabel
		{
			get{return("Travel");}
		}

		///////////////////////////////////////////////////////////////
		public override string DefaultSingularLabel
		{
			get{return("Travel");}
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
			get{return(HomeAssistantLibrary.EventManagerType.Travel);}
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
