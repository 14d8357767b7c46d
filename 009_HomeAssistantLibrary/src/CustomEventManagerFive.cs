/*
 * Manager for the fifth custom event category: it overrides only its labels, the Custom5 type tag
 * and event creation, which builds a plain Event tied to this manager.
 */
namespace HomeAssistantLibrary {
	public class CustomEventManagerFive : EventManagerBase {
		public CustomEventManagerFive(IHomeAssistantApplication owner) : base(owner) { }

		public override string DefaultLabel {
			get { return "Custom 5"; }
		}

		public override string DefaultSingularLabel {
			get { return "Custom"; }
		}

		public override bool SupportsCustomLabel {
			get { return true; }
		}

		public override EventManagerType EventManagerType {
			get { return HomeAssistantLibrary.EventManagerType.Custom5; }
		}

		protected override IEvent NewEvent() {
			return new Event(this);
		}
	}
}
