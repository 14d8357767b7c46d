/*
 * Extends ILabeled with default and singular labels, custom-label support and a label version
 * number.
 */
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary {
	public interface ILabeledManager : ILabeled {
		string DefaultLabel { get; }
		bool SupportsCustomLabel { get; }
		string SingularLabel { get; set; }
		string DefaultSingularLabel { get; }
		int LabelVersion { get; }
	}
}
