/*
 * Typed task collection with an indexer, add, remove and sorting by field and order.
 */
namespace HomeAssistantLibrary
{
	public interface ITaskCollection : ICollectionBase
	{
		ITask this[int index] { get; set; }
		int Add(ITask value);
		void Remove(ITask value);
		void Sort(TaskSortField sortField, SortOrder sortOrder);
	}
}
