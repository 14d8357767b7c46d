/*
 * Task list filters: none, completion state, each priority, category, composite.
 */
namespace HomeAssistantLibrary {
	public enum TaskFilter {
		None,
		CompletedTasks,
		IncompleteTasks,
		UberAlles,
		High,
		Normal,
		Low,
		Category,
		Composite
	}
}
