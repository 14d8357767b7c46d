/*
 * A kind of event manager that reuses all the behaviour of EventManagerBase and only fills in its
 * identity: display labels "Custom 2" and "Custom", permission for the user to rename it, the
 * Custom2 manager type, and the event objects it creates. Everything else, such as how events are
 * stored or scheduled, comes from the base class.
 */
using System.Timers;

namespace HomeAssistantLibrary
{
	#region CustomEventManagerTwo
	///////////////////////////////////////////////////////////////
	public class CustomEventManagerTwo : EventManagerBase
	{
		///////////////////////////////////////////////////////////////
		public CustomEventManagerTwo(IHomeAssistantApplication owner) : base (owner)
		{}

		///////////////////////////////////////////////////////////////
		#region Public Properties

		///////////////////////////////////////////////////////////////
		public override string DefaultLabel
		{
			get{return("Custom 2");}
		}

		///////////////////////////////////////////////////////////////
		public override string DefaultSingularLabel
		{
			get{return("Custom");}
		}

		///////////////////////////////////////////////////////////////
		public override bool SupportsCustomLabel
		{
			get{return(true);}
		}

		///////////////////////////////////////////////////////////////
		public override EventManagerType EventManagerType
		{
			// The type value is what sets this manager apart from the other Event-creating
			// managers.
			get{return(HomeAssistantLibrary.EventManagerType.Custom2);}
		}
		#endregion

		///////////////////////////////////////////////////////////////
		#region Protected Members

		///////////////////////////////////////////////////////////////
		protected override IEvent NewEvent()
		{
			// Each new event gets this manager as its constructor argument.
			return(new Event(this));
		}

		#endregion
	}
	#endregion
}
