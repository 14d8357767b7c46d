using System;
using System.IO;
using System.Collections;
using WELBELIX.CommonLibrary;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// TaskManager
	/// </summary>
	public class TaskManager : ITaskManager
	{
		#region Private Properties

		private IHomeAssistantApplication m_owner	    = null;
		private TaskCollection		      m_taskCollection	= new TaskCollection();
		private bool			          m_isDirty         = false;
		/// <summary>
		/// Keys are task guids. A false value marks a task known to be live on this machine. A true
		/// value marks a guid read back from the sync-info file. After a merge, any key with no
		/// matching local task is treated as deleted here.
		/// </summary>
		private Hashtable		          m_deletedTasks    = null;

		#endregion

		#region Construction

		/// <summary>
		/// Create a new TaskManager.
		/// </summary>
		/// <param name="owner">Owning application.</param>
		public TaskManager(IHomeAssistantApplication owner)
		{
			m_owner = owner;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Export the collection.
		/// </summary>
		/// <param name="binaryWriter">Export stream</param>
		/// <returns>If export succeeded or failed.</returns> 
		public bool Export(BinaryWriter binaryWriter)
		{
			// The count goes first because Import reads it back to know how many tasks follow.
			// This stream has no version field, unlike the file Save writes.
			binaryWriter.Write(Count);
			foreach (ITask taskObject in Tasks)
			{
				if (taskObject.Save(binaryWriter) == false)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Import the collection.
		/// </summary>
		/// <param name="binaryReader">Import stream.</param>
		/// <param name="fileVersion">Version number stored with the data.</param> 
		/// <returns>If import succeeded or failed.</returns>        
		public bool Import(System.IO.BinaryReader binaryReader, int fileVersion)
		{
			int count = binaryReader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				ITask taskObject = new Task(this);
				if (taskObject.Load(binaryReader, fileVersion) == false)
				{
					return false;
				}
				// A guid that is already present is skipped, so importing the same data twice adds
				// no duplicates.
				ITask existingObject = (ITask)Tasks.GetObject(taskObject.Guid);
				if (existingObject == null)
				{
					// Cleared so the next merge does not read "missing on the network" as "deleted
					// elsewhere" and drop the imported task.
					taskObject.HasBeenSynchronized = false;
					Tasks.Add(taskObject);
					// Record the guid as live so it is not taken for a local deletion.
					DeletedTasks[taskObject.Guid] = false;
				}
			}
			return true;
		}

		/// <summary>
		/// Get a task by index.
		/// </summary>
		/// <param name="index">Index of item to get.</param>
		/// <returns>The item matching the index.</returns>
		public IPersistableObject GetByIndex(int index)
		{
			return Tasks.GetByIndex(index);
		}

		/// <summary>
		/// Return the object matching the guid.
		/// </summary>
		/// <param name="guid">Guid to find.</param>
		/// <returns>The item or null if not found.</returns>
		public IPersistableObject GetObject(string guid)
		{
			return Tasks.GetObject(guid);
		}

		/// <summary>
		/// Merge the object into the collection.
		/// </summary>
		/// <param name="persistableObject">Object to merge.</param>
		/// <returns>The index of the new item.</returns>
		public int Add(IPersistableObject persistableObject)
		{
			return Add((ITask)persistableObject);
		}

		/// <summary>
		/// Replace one object with another.
		/// </summary>
		/// <param name="objectToRemove">Reference to remove.</param>
		/// <param name="objectToAdd">Object to add.</param>
		public void Replace(IPersistableObject objectToRemove, IPersistableObject objectToAdd)
		{
			Tasks.Replace(objectToRemove, objectToAdd);
		}

		/// <summary>
		/// Index into Tasks collection.
		/// </summary>
		public ITask this[int index]
		{
			get { return Tasks[index]; }
			set
			{
				if (Tasks[index] != value)
				{
					// Only a different reference marks the manager dirty. Assigning the same task
					// again changes nothing.
					MakeDirty(true);
					Tasks[index] = value; 
				}
			}
		}

		/// <summary>
		/// Get a count of items in the collection.
		/// </summary>
		public int Count
		{
			get{return Tasks.Count;}
		}

		/// <summary>
		/// Add a new task to the manager. This method is called internally. Please use AddNew()
		/// to add a new task from an external application.
		/// </summary>
		/// <param name="taskObject">New task.</param>
		/// <returns>Index of new item in collection.</returns>
		public int Add(ITask taskObject)
		{
			MakeDirty(true);
			// Hashtable.Add throws on a guid that is already tracked, so the same task cannot be
			// added twice. The task is not put in the list if this throws.
			DeletedTasks.Add(taskObject.Guid, false);
			return Tasks.Add(taskObject);
		}
	
		/// <summary>
		/// Remove an item from the collection.
		/// </summary>
		/// <param name="taskObject">Task to remove.</param>
		public void Remove(ITask taskObject)
		{
			MakeDirty(true);
			Tasks.Remove(taskObject);
		}

		/// <summary>
		/// Sort the collection.
		/// </summary>
		/// <param name="sortField">Field to sort by.</param>
		/// <param name="sortOrder">Sorting order.</param>
		public void Sort(TaskSortField sortField, SortOrder sortOrder)
		{
			Tasks.Sort(sortField, sortOrder);
		}

		/// <summary>
		/// Remove an item from the collection.
		/// </summary>
		/// <param name="index">Index of item to remove.</param>
		public void RemoveAt(int index)
		{
			MakeDirty(true);
			Tasks.RemoveAt(index);
		}

		/// <summary>
		/// Clear the collection.
		/// </summary>
		public void Clear()
		{
			MakeDirty(true);
			// Also forgets deletions, so tasks removed earlier can come back from the network
			// copy.
			Tasks.Clear();
			DeletedTasks.Clear();
		}

		/// <summary>
		/// Clear all tasks without clearing the deleted tasks
		/// hash table.
		/// </summary>
		public void DeleteAll()
		{
			MakeDirty(true);
			// The deletion table keeps every guid. At the next merge each one has no local task,
			// so all of them count as deleted here and are not pulled back from the network.
			Tasks.Clear();
		}

		/// <summary>
		/// Get a pointer to the owning application.
		/// </summary>
		public IHomeAssistantApplication Owner
		{
			get { return m_owner; }
		}

		/// <summary>
		/// Add a new task based upon an existing task.
		/// </summary>
		/// <param name="synchronizableObject">Task to base upon.</param>
		public void AddFromTemplate(ISynchronizableObject synchronizableObject)
		{
			ITask taskObject	= (ITask)synchronizableObject;
			ITask newTask		= AddNew();

			// The copy gets fresh identity and label from AddNew. Only the content fields are
			// carried over.
			newTask.Label			  = taskObject.Label;
			newTask.Category		  = taskObject.Category;
			newTask.Notes			  = taskObject.Notes;
			newTask.PercentComplete   = taskObject.PercentComplete;
			newTask.Priority          = taskObject.Priority;
		}

		/// <summary>
		/// Add a new task to the manager.
		/// </summary>
		/// <returns>The new task.</returns>
		public ITask AddNew()
		{
			ITask taskObject = new Task(this);
			// The label is chosen before the task is added, so the new task does not collide with
			// itself in the duplicate check.
			taskObject.Label = GetNextLabel(); 
			MakeDirty(true);
			Tasks.Add(taskObject);
			// Hashtable.Add throws if the new guid is already tracked.
			DeletedTasks.Add(taskObject.Guid, false);
			return taskObject;
		}
		
		/// <summary>
		/// Save the file.
		/// </summary>
		/// <param name="fileName">File name to save to.</param>
		/// <param name="createBackup">If a backup should be made.</param>
		/// <param name="fileVersion">FileVersion.</param>  
		/// <param name="syncInfoFileName">Name of file containing sync info.</param> 
		/// <returns>Operation result.</returns>
		public SaveCloseResult Save(string fileName, bool createBackup, int fileVersion, string syncInfoFileName)
		{
			// Synchronize runs first so network changes are merged in before anything is written.
			// The deletion list is written next, before the task file.
			SaveCloseResult result = SaveCloseResult.Succeeded;
			
			//  Synchronize to make sure we save the latest version...
			SynchronizeResult syncResult = Synchronize(fileName);

			// sync info first since it could give a false negative to task
			// sync checking.

			SaveDeletedTasks(syncInfoFileName);

			string localFileOnly = Path.GetFileName(fileName);

			string networkPath	 = Owner.UserOptions.NetworkTaskPath;

			//  Save local copy first.

			if (Save(fileName, true, createBackup, fileVersion) == false)
			{
				return SaveCloseResult.Failed;
			}

			//  Save to mapped drive...

			if (Owner.UserOptions.SynchronizeTasks)
			{
				// The network folder is never created here. If it is missing, this save fails and
				// only the network part is reported. A backup is always made on the network copy.
				if (syncResult == SynchronizeResult.NewerVersion ||
					Save(Path.Combine(networkPath, localFileOnly), false, true, fileVersion) == false)
				{
					// if it failed on the second save, let the save form know so
					// it can popup a message box.
					result = SaveCloseResult.FailedNetworkOnly;
				}
			}

			// Cleared even when only the network save failed, because the local file is already
			// current.
			MakeDirty(false);
			return result;
		}

		/// <summary>
		/// Load the file.
		/// </summary>
		/// <param name="fileName">File name.</param>
		/// <param name="syncInfoFileName">Name of file containing delete file.</param> 
		/// <returns>Operation result.</returns>
		public LoadResult Load(string fileName, string syncInfoFileName)
		{
			LoadResult result = LoadResult.Succeeded;

			//  This collection is being reloaded so ensure clear.

			Tasks.Clear();
			// Must run before LoadInternal. LoadDeletedTasks adds only guids not yet present, so
			// live tasks keep false and only removed ones get true.
			DeletedTasks.Clear();

			//  Load the local data file first.

			result = LoadInternal(fileName);

			if (result != LoadResult.Succeeded)
			{
				return result;
			}
			
			// load sync info next because it  can give a false negative to 
			// task sync checking.

			LoadDeletedTasks(syncInfoFileName);


			//  If we are syncing, load the sync data file and merge.

			if (Owner.UserOptions.SynchronizeTasks)
			{
				// On this path a network result replaces the local Succeeded, so callers see
				// network-only failures.
				result = LoadNetworkTasks(fileName);
			}

			MakeDirty(false);
			return result;
		}

		/// <summary>
		/// Synchronize the data.
		/// </summary>
		/// <param name="fileName">File to synchronize to</param>
		/// <returns>Operation result</returns>
		public SynchronizeResult Synchronize(string fileName)
		{
			if (Owner.UserOptions.SynchronizeTasks)
			{
				// The merge also rewrites both the network file and the local file when it
				// succeeds or the network file is missing.
				LoadResult result = LoadNetworkTasks(fileName);
				switch (result)
				{
					case LoadResult.Failed:
					case LoadResult.FailedNetworkOnly: return SynchronizeResult.Failed;
					// A missing network file still leads to a new network copy being written from
					// local data.
					case LoadResult.NetworkFileMissing: return SynchronizeResult.StoreCreated;
					case LoadResult.NewerVersion: return SynchronizeResult.NewerVersion;
					case LoadResult.Succeeded: return SynchronizeResult.Succeeded;
					case LoadResult.LoadAborted: return SynchronizeResult.Failed;
				}
			}
			// Sync turned off counts as success.
			return SynchronizeResult.Succeeded;
		}

		/// <summary>
		/// Reset the synchronize status.
		/// </summary>
		public void ResetSynchronizeStatus()
		{
			foreach (ISynchronizableObject syncObject in Tasks)
			{
				syncObject.HasBeenSynchronized = false;		
			}
		}

		/// <summary>
		/// Make the manager dirty.
		/// </summary>
		/// <param name="dirty"></param>
		public void MakeDirty(bool dirty)
		{
			m_isDirty = dirty;
		}

		/// <summary>
		/// Get if the object is dirty.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				// The manager counts as dirty if its own flag is set or any single task is dirty.
				if (m_isDirty)
				{
					return true;
				}
				else
				{
					foreach (ITask taskObject in Tasks)
					{
						if (taskObject.IsDirty)
						{
							return true;
						}
					}
					return false;
				}
			}
		}

		/// <summary>
		/// Get a list of categories in this collection.
		/// </summary>
		/// <returns>List of categories.</returns>
		public SortedList GetCategories()
		{
			// Keyed by category, so each category appears once. The value is the last task seen
			// with it. A blank category is listed as "None".
			SortedList categories = new SortedList(Count);
			foreach (ITask taskObject in Tasks)
			{
				categories[taskObject.Category] = taskObject;
			}
			return categories;
		}

		/// <summary>
		/// Get an enumerator.
		/// </summary>
		/// <returns>Enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
			return Tasks.GetEnumerator();
		}

		/// <summary>
		/// Get the menu label.
		/// </summary>
		public string Label
		{
			get{return "Tasks";}
			set{throw new NotSupportedException("Label set not supported.");}
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Get a unique label.
		/// </summary>
		/// <returns>Unique label.</returns>
		protected string GetNextLabel()
		{
			// Numbering starts after the current count and steps up until the label is unused. For
			// example, with 3 tasks it tries "Tasks - 4", then "Tasks - 5", and so on.
			int    count = Count;
			string newLabel = string.Empty;
			do
			{
				count++;
				newLabel = Label + " - " + count.ToString();
			} while (GetLabelIsDuplicate(newLabel));
			return newLabel;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Get the TaskCollection.
		/// </summary>
		protected TaskCollection Tasks
		{
			get{return m_taskCollection;}
		}

		/// <summary>
		/// Get the deleted tasks collection
		/// </summary>
		private Hashtable DeletedTasks 
		{
			get 
			{
				// created on first use
				if (m_deletedTasks == null) 
				{
					// Created lazily so every caller can index into it without a null check.
					m_deletedTasks = new Hashtable();
				}
				return m_deletedTasks;
			}
		}
		

		/// <summary>
		/// Get file version from owner
		/// </summary>
		private int FileVersion 
		{
			get
			{
				return Owner.FileVersion;
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Save deleted tasks after creating the path, if needed
		/// </summary>
		/// <param name="fileName">Name of file to save</param>
		private void SaveDeletedTasks(string fileName) 
		{
			BinaryWriter bWriter = null;
			try 
			{
				// Writing to a temp file first means a failed write leaves the previous file
				// untouched. Errors are swallowed, because this list is extra data.
				FileLibrary.EnsurePathExists(fileName);

				string tmpFile = Path.GetTempFileName();

				FileStream stream		= new FileStream(tmpFile, FileMode.Create);
				bWriter	= new BinaryWriter(stream);
				

				// write total
				bWriter.Write(this.DeletedTasks.Count);


				// save each guid in table
				foreach (string guid in this.DeletedTasks.Keys) 
				{
					// just save the guid to save space.  deleted 
					// value is whether or not the task was synchronized
					bWriter.Write(guid);
				}

				bWriter.Close();
				bWriter = null;
				
				// save that to filename, overwriting it
				File.Copy(tmpFile, fileName, true);

				// toss our temp
				File.Delete(tmpFile);
			}
			catch 
			{
			}
			finally 
			{
				if (bWriter != null) 
			{
					bWriter.Close();
				}
			}
		}


		/// <summary>
		/// Save the file.
		/// </summary>
		/// <param name="fileName">File name to save to.</param>
		/// <param name="createPath">If to create the path.</param>
		/// <param name="createBackup">If a backup should be made.</param>
		/// <param name="fileVersion">File version.</param> 
		/// <returns>Operation result.</returns>
		private bool Save(string fileName, bool createPath, bool createBackup, int fileVersion)
		{
			BinaryWriter binaryWriter = null;
			try
			{
				if (createPath)
				{
					FileLibrary.EnsurePathExists(fileName);
				}
				else
				{
					// The network path is not created. A missing folder simply makes this save
					// fail.
					if (Directory.Exists(Path.GetDirectoryName(fileName)) == false)
					{
						// caller doesn't care if 'network' portion fails.
						return false;
					}
				}
				string tmpFile = Path.GetTempFileName();

				FileStream stream = new FileStream(tmpFile, FileMode.Create);
				binaryWriter      = new BinaryWriter(stream);

				// Header layout is the count, then the version, then the tasks. LoadInternal and
				// LoadResolve read it in that same order.
				binaryWriter.Write(Tasks.Count);
				binaryWriter.Write(fileVersion);
				foreach (ITask taskObject in Tasks)
				{
					if (taskObject.Save(binaryWriter) == false)
					{
						// Leaving here keeps the target file as it was. Only the temp file was
						// partly written.
						return false;
					}
				}
				binaryWriter.Close();
				binaryWriter = null;
				File.Copy(tmpFile, fileName, true);
				File.Delete(tmpFile);
				if (createBackup)
				{
					// The backup is taken from the newly written file and sits beside it with the
					// extension "bak".
					File.Copy(fileName, Path.ChangeExtension(fileName, "bak"), true);
				}
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (binaryWriter != null)
				{
					binaryWriter.Close();
				}
			}
		}
	
		/// <summary>
		/// Load the tasks that should be ignored (i.e. don't sync them and don't add them
		/// back into the local list)
		/// </summary>
		/// <param name="fileName">Name of file to load from.</param>
		private void LoadDeletedTasks (string fileName)
		{
			BinaryReader binaryReader = null;
			try 
			{
				// if file doesn't exist, use defaults (empty list)
				if (!File.Exists(fileName)) 
				{
					return;
				}

				// load in the file
				FileStream stream = new FileStream(fileName, FileMode.Open);
				binaryReader      = new BinaryReader(stream);


				// load count of items
				int count = binaryReader.ReadInt32();

				// load each guid
				for (int i = 1;i <= count;i++) 
				{
					// read suid, and set to whether or not it was synchronized when
					// task was deleted
					string guid = binaryReader.ReadString();

					// it shouldn't get here, but just in case it somehow gets
					// added more than once.
					if (!this.DeletedTasks.ContainsKey(guid)) 
					{
						// True marks a guid that was tracked when the list was saved. After the
						// merge, it counts as a deletion only if no local task has this guid.
						this.DeletedTasks.Add(guid, true);
					}
				}

			}
			catch 
			{
				// don't care if doesn't load, this is extra
			}
			finally 
			{
				if (binaryReader != null) 
				{
					binaryReader.Close();
				}
			}

		}


		/// <summary>
		/// Load the file.
		/// </summary>
		/// <param name="fileName">File name.</param>
		/// <returns>Operation result.</returns>
		private LoadResult LoadNetworkTasks(string fileName)
		{
			try
			{				
				string networkPath = Owner.UserOptions.NetworkTaskPath;
				string networkFile = Path.Combine(networkPath, Path.GetFileName(fileName));

				//  Be sure the network path exists...

				if (Directory.Exists(networkPath))
				{
					//  Read the file and merge the data with current data...
					LoadResult result = LoadResolve(networkFile);
					// Both copies are rewritten after a merge, so local and network files end up
					// with the same content. Other results leave both files untouched.
					if (result == LoadResult.Succeeded || result == LoadResult.NetworkFileMissing)
					{
						//  Always save to network but not local (hence specifying false)...
						Save(networkFile, false, Owner.UserOptions.CreateBackup, FileVersion);
						//  Always save to local.
						Save(fileName, true, Owner.UserOptions.CreateBackup, FileVersion);
						MakeDirty(false);
					}
					return result;
				}
				else
				{
					//  We could allow the program to continue...
					return LoadResult.FailedNetworkOnly; 
				}
			}
			catch
			{
				//  We could allow the program to continue...
				return LoadResult.FailedNetworkOnly;
			}
		}

		/// <summary>
		/// Load the tasks.
		/// </summary>
		/// <param name="fileName">File name.</param>
		/// <returns>Operation result.</returns>
		private LoadResult LoadInternal(string fileName)
		{
			BinaryReader binaryReader = null;

			try
			{
				if (File.Exists(fileName) == false)
				{
					return LoadResult.Failed;
				}
				FileStream stream = new FileStream(fileName, FileMode.Open);
				binaryReader      = new BinaryReader(stream);
				int count         = binaryReader.ReadInt32();

				int fileVersion = binaryReader.ReadInt32();
				// A file from a newer build is rejected before any task is read, so its layout is
				// never parsed with old rules.
				if (fileVersion > FileVersion)
				{
					return LoadResult.NewerVersion;
				}

				for (int i = 0; i < count; i++)
				{
					ITask taskObject = new Task(this);
					if (taskObject.Load(binaryReader, fileVersion) == false)
					{
						return LoadResult.Failed;
					}
					ITask existingObject = (ITask)Tasks.GetObject(taskObject.Guid);
					if (existingObject == null)
					{
						Tasks.Add(taskObject);
						// Record the guid as live. This keeps LoadDeletedTasks from marking it as
						// removed.
						DeletedTasks[taskObject.Guid] = false;
					}
				}
				return LoadResult.Succeeded;
			}
			catch
			{
				return LoadResult.Failed;
			}
			finally
			{
				if (binaryReader != null)
				{
					binaryReader.Close();
				}
			}
		}

		/// <summary>
		/// Load the file after resolving collection updates.
		/// </summary>
		/// <param name="fileName">File name.</param>
		/// <returns>Operation result.</returns>
		private LoadResult LoadResolve(string fileName)
		{
			BinaryReader binaryReader = null;

			TaskCollection networkTasks = new TaskCollection();

			try
			{
				if (File.Exists(fileName) == false)
				{
					return LoadResult.NetworkFileMissing;
				}
				FileStream stream = new FileStream(fileName, FileMode.Open);
				binaryReader      = new BinaryReader(stream);
				int count         = binaryReader.ReadInt32();

				int fileVersion = binaryReader.ReadInt32();
				// Same version guard as the local load. Nothing is merged from a newer network
				// file.
				if (fileVersion > FileVersion)
				{
					return LoadResult.NewerVersion;
				}

				for (int i = 0; i < count; i++)
				{
					ITask taskObject = new Task(this);
					if (taskObject.Load(binaryReader, fileVersion) == false)
					{
						return LoadResult.Failed;
					}
					networkTasks.Add(taskObject);
				}
				// The merge runs only after the whole file has parsed. A partial read changes
				// nothing locally.
				ResolveTasks(networkTasks);
				return LoadResult.Succeeded; 
			}
			catch
			{
				return LoadResult.Failed;
			}
			finally
			{
				if (binaryReader != null)
				{
					binaryReader.Close();
				}
			}
		}

		/// <summary>
		/// Resolve the collection with the network master file.
		/// </summary>
		/// <param name="networkTasks">Collection from network file.</param>
		private void ResolveTasks(TaskCollection networkTasks)
		{
			TaskCollection forDeletion = new TaskCollection();
			TaskCollection forReplace  = new TaskCollection();
			TaskCollection replaceWith = new TaskCollection();
			
			//  Any tasks in the local collection should be considered to be
			//  in sync and removed from consideration...
			//  Also, removed any GUID that is not in the local file because
			//  we know it was added to the deleted tasks file for this machine...
			foreach (ITask taskObject in Tasks)
			{
				// Drop tracking for tasks still present. Whatever keys remain after this loop
				// belong to tasks deleted on this machine.
				if (DeletedTasks.ContainsKey(taskObject.Guid))
				{
					// it has been re-added back, take out of deleted list
					DeletedTasks.Remove(taskObject.Guid);
				}
			}

			foreach (ITask taskObject in Tasks)
			{
				ITask matchingObject = (ITask)networkTasks.GetObject(taskObject.Guid);
				// The task was on the network before but is gone now, so it was deleted elsewhere.
				// A task that was never synchronized is new locally and is kept.
				if ((matchingObject == null) && taskObject.HasBeenSynchronized)
				{
					forDeletion.Add(taskObject);
				}
				else
				{
					if (matchingObject != null)
					{
						// The higher version wins. On a tie the local copy stays.
						if (taskObject.Version < matchingObject.Version)
						{
							forReplace.Add(taskObject);
							replaceWith.Add(matchingObject);
						}
						// Matched tasks are removed from networkTasks, so only network-only tasks
						// are left for the add step below.
						networkTasks.Remove(matchingObject);
					}
				}
				// Every surviving local task is marked as synchronized. If it later disappears
				// from the network, it is treated as deleted there.
				taskObject.HasBeenSynchronized = true;
			}

			//  Merge data...

			//  Replace old with new...
			for (int i = 0; i < forReplace.Count; i++)
			{
				// Replacements and removals are collected first and applied after the loop,
				// because changing Tasks while enumerating it would throw.
				Tasks.Replace(forReplace[i], replaceWith[i]);
			}

			//  Remove files that were deleted...
			foreach (ITask taskObject in forDeletion)
			{
				Tasks.Remove(taskObject);
			}

			foreach (ITask taskObject in networkTasks)
			{
				// Add network-only tasks unless they were deleted here. A local deletion is undone
				// only when the guid was true and offline deletes are not being synchronized.
				if (! DeletedTasks.ContainsKey(taskObject.Guid))
				{
					Tasks.Add(taskObject);
				}
				else if ((bool)DeletedTasks[taskObject.Guid] &&
					!Owner.UserOptions.SynchronizeOffLineDeletes)
				{
					// network has the task and it has been synchronized,
					// and we want to still add it back


					Tasks.Add(taskObject);
				}
			}
			// update collection
			DeletedTasks.Clear();
			// reset to only those that haven't been sync'ed
			// to this machine yet
			foreach (ITask t in Tasks) 
			{
				// Rebuild the table so every current task is marked live, which gives the next
				// save and merge a clean baseline.
				DeletedTasks[t.Guid] = false;
			}

		}

		/// <summary>
		/// Determine if label is a duplicate of another.
		/// </summary>
		/// <param name="newLabel">Label to test for duplicate.</param>
		/// <returns>If label is a duplicate of another.</returns>
		private bool GetLabelIsDuplicate(string newLabel)
		{
			foreach (ITask itemObject in Tasks)
			{
				if (itemObject.Label == newLabel)
				{
					return true;
				}
			}
			return false;
		}

		#endregion
	}
}
