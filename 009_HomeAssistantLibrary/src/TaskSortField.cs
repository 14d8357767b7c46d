/*
 * Lists the fields a task collection can be sorted by.
 */
namespace HomeAssistantLibrary
{
	public enum TaskSortField
	{
		Label,
		Priority,
		PercentComplete,
		Category,
		HasReminder,
		Notes
	}
}
