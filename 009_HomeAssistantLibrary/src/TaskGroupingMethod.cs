/*
 * Ways tasks can be grouped: category, priority, current view or creation date.
 */
namespace HomeAssistantLibrary {
	public enum TaskGroupingMethod {
		ByCategory,
		ByPriority,
		ByTaskView,
		ByCreationDate
	}
}
