/*
 * Event manager that combines synchronizing, import and export, a typed event collection and a
 * label. It also tracks unsaved changes, creates new events and reports its manager type.
 */
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary
{
	public interface IEventManager : ISynchronizableManager, IImportExport, IEventCollection, ILabeled
	{
		string SingularLabel {get;}
		IHomeAssistantApplication	Owner { get; }

		void MakeDirty(bool dirty);
		bool IsDirty {get;}
		IEvent AddNew();

		EventManagerType EventManagerType {get;}

		/// <summary>
		/// Events are saved to separate private and public files plus a sync info file, and Load
		/// takes the same three file names.
		/// </summary>
		SaveCloseResult Save(string privateFileName, string publicFileName, bool createBackup, int fileVersion, string syncInfoFileName);
		LoadResult Load(string privateFileName, string publicFileName, string syncInfoFileName);
	}
}
