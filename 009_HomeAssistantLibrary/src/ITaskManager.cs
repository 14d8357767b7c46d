/*
 * Task counterpart of the event manager: it synchronizes, imports and exports, holds tasks, and
 * tracks unsaved changes. It saves to one file plus a sync info file and lists task categories.
 */
using System.Collections;
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary
{
	public interface ITaskManager : ISynchronizableManager, IImportExport, ITaskCollection, ILabeled
	{
		IHomeAssistantApplication Owner {get;}

		void MakeDirty(bool dirty);
		bool IsDirty {get;}
		ITask AddNew();

		SaveCloseResult Save(string fileName, bool createBackup, int fileVersion, string syncInfoFileName);
		LoadResult Load(string fileName, string syncInfoFileName);

		SortedList GetCategories();
	}
}
