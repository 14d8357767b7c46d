/*
 * Sort direction for event and task collections.
 */
namespace HomeAssistantLibrary
{
	public enum SortOrder
	{
		Ascending,
		Descending
	}
}
