/*
 * Whether a print job covers events or tasks.
 */
namespace HomeAssistantLibrary {
	public enum PrintType {
		Events,
		Tasks
	}
}
