/*
 * Manager operations for synchronizing with a file, adding from templates, resetting status and
 * deleting everything.
 */
namespace HomeAssistantLibrary
{
	public interface ISynchronizableManager
	{
		void AddFromTemplate(ISynchronizableObject eventObject);
		SynchronizeResult Synchronize(string fileName);
		void ResetSynchronizeStatus();
		void DeleteAll();
	}
}
