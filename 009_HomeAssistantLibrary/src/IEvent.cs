/*
 * Persistable, scheduled event with status, a public flag and its manager.
 */
namespace HomeAssistantLibrary
{
	public interface IEvent : IPersistableObject, IEventSchedule, IEventStatus
	{
		bool IsPublic { get; set; }
		IEventManager Manager { get; }
	}
}
