/*
 * Persistable task with its manager, completion percentage, category, priority, notes and an
 * optional reminder event.
 */
namespace HomeAssistantLibrary
{
	public interface ITask : IPersistableObject
	{
		ITaskManager Manager {get;}
		int PercentComplete {get; set;}
		string Category {get; set;}
		TaskPriority Priority {get; set;}
		string Notes {get; set;}
		bool HasReminder {get;}

		IEvent TaskEvent {get;}
	}
}
