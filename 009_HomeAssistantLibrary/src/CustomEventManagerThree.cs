/*
 * Manager for the third custom event category: it overrides only its labels, the Custom3 type tag
 * and event creation, which builds a plain Event tied to this manager.
 */
namespace HomeAssistantLibrary {
	public class CustomEventManagerThree : EventManagerBase {
		public CustomEventManagerThree(IHomeAssistantApplication owner) : base(owner) { }

		public override string DefaultLabel {
			get { return "Custom 3"; }
		}

		public override string DefaultSingularLabel {
			get { return "Custom"; }
		}

		public override bool SupportsCustomLabel {
			get { return true; }
		}

		public override EventManagerType EventManagerType {
			get { return HomeAssistantLibrary.EventManagerType.Custom3; }
		}

		protected override IEvent NewEvent() {
			return new Event(this);
		}
	}
}
