/*
 * Manager for the fourth custom event category: it overrides only its labels, the Custom4 type tag
 * and event creation, which builds a plain Event tied to this manager.
 */
namespace HomeAssistantLibrary {
	public class CustomEventManagerFour : EventManagerBase {
		public CustomEventManagerFour(IHomeAssistantApplication owner) : base(owner) { }

		public override string DefaultLabel {
			get { return "Custom 4"; }
		}

		public override string DefaultSingularLabel {
			get { return "Custom"; }
		}

		public override bool SupportsCustomLabel {
			get { return true; }
		}

		public override EventManagerType EventManagerType {
			get { return HomeAssistantLibrary.EventManagerType.Custom4; }
		}

		protected override IEvent NewEvent() {
			return new Event(this);
		}
	}
}
