/*
 * Outcomes of synchronizing, including creating a new store.
 */
namespace HomeAssistantLibrary
{
	public enum SynchronizeResult
	{
		Failed,
		Succeeded,
		StoreCreated,
		NewerVersion
	}
}
