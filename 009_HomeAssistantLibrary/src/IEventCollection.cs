/*
 * Typed event collection that adds public and private counts, sorting by field and order, and
 * purging of expired or reminder-invalid events.
 */
namespace HomeAssistantLibrary
{
	public interface IEventCollection : ICollectionBase
	{
		IEvent this[int index] { get; set; }

		int PublicCount {get;}
		int PrivateCount {get;}
		int Add(IEvent value);
		void Remove(IEvent value);
		void Sort(EventSortField sortField, SortOrder sortOrder);
		int PurgeExpired();
		void PurgeAllInvalidForReminder();
	}
}
