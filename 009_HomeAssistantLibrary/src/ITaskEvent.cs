/*
 * Links an event to a task through the task's guid string.
 */
namespace HomeAssistantLibrary
{
	public interface ITaskEvent
	{
		string TaskGuid {get;}
	}
}
