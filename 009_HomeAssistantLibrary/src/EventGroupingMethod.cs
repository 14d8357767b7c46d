/*
 * Ways events can be grouped: by category, due date or creation date.
 */
namespace HomeAssistantLibrary {
	public enum EventGroupingMethod {
		ByCategory,
		ByDueDate,
		ByCreationDate
	}
}
