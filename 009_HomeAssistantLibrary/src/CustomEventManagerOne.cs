/*
 * Manager for the first custom event category: it overrides only its labels, the Custom1 type tag
 * and event creation, which builds a plain Event tied to this manager.
 */
namespace HomeAssistantLibrary {
	public class CustomEventManagerOne : EventManagerBase {
		public CustomEventManagerOne(IHomeAssistantApplication owner) : base(owner) { }

		public override string DefaultLabel {
			get { return "Custom 1"; }
		}

		public override string DefaultSingularLabel {
			get { return "Custom"; }
		}

		public override bool SupportsCustomLabel {
			get { return true; }
		}

		public override EventManagerType EventManagerType {
			get { return HomeAssistantLibrary.EventManagerType.Custom1; }
		}

		protected override IEvent NewEvent() {
			return new Event(this);
		}
	}
}
