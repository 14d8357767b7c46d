namespace HomeAssistantLibrary
{
	using System;
	using System.Collections;
	using System.IO;
	using WELBELIX.CommonLibrary;
	using System.Windows.Forms;

	/// <summary>
	/// The <c>EventManagerBase</c> class manages a set of events
	/// </summary>
	public abstract class EventManagerBase : IEventManager
	{
		#region Constructors

		/// <summary>
		/// Constructs a <c>EventManagerBase</c> instance
		/// </summary>
		/// <param name="owner">The owner <c>IHomeAssistantApplication</c> object</param>
		public EventManagerBase(IHomeAssistantApplication owner)
		{
			m_owner = owner;
		}

		#endregion

		#region Public methods and properties

		/// <summary>
		/// Export
		/// </summary>
		public bool Export(BinaryWriter binaryWriter)
		{
			// Writes the total count with no file version, unlike the store files; Import reads
			// this count back and takes the version from its caller.
			binaryWriter.Write(this.Count);
			foreach (IEvent eventObject in this.Events)
			{
				if (!eventObject.Save(binaryWriter))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Import
		/// </summary>
		public bool Import(BinaryReader binaryReader,  int fileVersion)
		{
			int eventStoreCount = binaryReader.ReadInt32();

			for (int index = 0 ; index < eventStoreCount; index++)
			{
				// A new event is built for every record so the stream stays aligned even when the
				// record is later dropped as a duplicate.
				IEvent eventObject = this.NewEvent();
				if (!eventObject.Load(binaryReader, fileVersion))
				{
					return false;
				}

				// See if the event object is already in the events collection
				IEvent existingObject = (IEvent)Events.GetObject(eventObject.Guid);
				// An event whose guid is already present is skipped, so importing the same data
				// twice adds nothing.
				if (null == existingObject)
				{
					// Imported events count as never synchronised, so a sync cannot delete them
					// just because they are missing from the network file.
					eventObject.HasBeenSynchronized = false;
					Events.Add(eventObject);

					// Indexer assignment rather than Add, so a guid already recorded from the sync
					// file is overwritten instead of throwing.
					DeletedEvents[eventObject.Guid] = false;
				}
			}

			return true;
		}

		/// <summary>
		/// Gets an <c>IPersistableObject</c> object by its position in the list
		/// </summary>
		/// <param name="index">The index of the <c>IPersistableObject</c> object in the class list</param>
		/// <returns>The <c>IPersistableObject</c> object</returns>
		public IPersistableObject GetByIndex(Int32 index)
		{
			return Events.GetByIndex(index);
		}

		/// <summary>
		/// Gets an <c>IPersistableObject</c> by its guid
		/// </summary>
		/// <param name="guid">The <c>IPersistableObject</c> guid</param>
		/// <returns>The <c>IPersistableObject</c> object</returns>
		public IPersistableObject GetObject(string guid)
		{
			return Events.GetObject(guid);
		}

		/// <summary>
		/// Adds an <c>IPersistableObject</c> to the collection
		/// </summary>
		/// <param name="persistableObject">The <c>IPersistableObject</c> to be added</param>
		/// <returns>The index of the added <c>IPersistableObject</c></returns>
		public Int32 Add(IPersistableObject persistableObject)
		{
			return this.Add((IEvent)persistableObject);
		}

		/// <summary>
		/// Replaces an <c>IPersitableObject</c> object with another
		/// </summary>
		/// <param name="objectToRemove">The <c>IPersistableObject</c> object to replace</param>
		/// <param name="objectToAdd">The <c>IPersistableObject</c> replacement</param>
		public void Replace(IPersistableObject objectToRemove, IPersistableObject objectToAdd)
		{
			this.Events.Replace(objectToRemove, objectToAdd);
		}

		/// <summary>
		/// Gets or sets the <c>IEvent</c> object at the specified location
		/// </summary>
		/// <param name="index">The location</param>
		public IEvent this[Int32 index]
		{
			get { return Events[index]; }
			set
			{
				// Compares references; assigning the same event object neither replaces it nor
				// dirties the store.
				if (Events[index] != value)
				{
					this.MakeDirty(true);
					Events[index] = value;
				}
			}
		}

		/// <summary>
		/// Returns the literal/proper collection label
		/// </summary>
		public abstract string Label { get; set; }

		/// <summary>
		/// Returns the collection singular label
		/// </summary>
		public abstract String SingularLabel{get;}

		/// <summary>
		/// The event manager type, different for each event manager
		/// </summary>
		public abstract EventManagerType EventManagerType { get; }

		/// <summary>
		/// Returns the collection count
		/// </summary>
		public Int32 Count
		{
			get { return Events.Count; }
		}

		/// <summary>
		/// Returns the public collection count
		/// </summary>
		public Int32 PublicCount
		{
			get { return this.Events.PublicCount; }
		}

		/// <summary>
		/// Returns the private collection count
		/// </summary>
		public Int32 PrivateCount
		{
			get { return this.Events.PrivateCount; }
		}

		/// <summary>
		/// Add an event
		/// </summary>
		/// <param name="eventObject">The event to add</param>
		/// <returns>The index</returns>
		public Int32 Add(IEvent eventObject)
		{
			this.MakeDirty(true);
			// Hashtable.Add throws on a duplicate guid, so this runs before the event is added and
			// a repeated guid leaves the collection unchanged.
			DeletedEvents.Add(eventObject.Guid, false);
			return Events.Add(eventObject);
		}

		/// <summary>
		/// Remove an event
		/// </summary>
		/// <param name="eventObject">The event to remove</param>
		public void Remove(IEvent eventObject)
		{
			this.MakeDirty(true);
			// The guid stays in DeletedEvents, so it is still written to the sync file and read
			// back as deleted on the next load.
			Events.Remove(eventObject);
		}

		/// <summary>
		/// Sort the events collection
		/// </summary>
		/// <param name="sortField">Inded returned by the Event.SortField...</param>
		/// <param name="sortOrder">Ascending or descending</param>
		public void Sort(EventSortField sortField, SortOrder sortOrder)
		{
			this.Events.Sort(sortField, sortOrder);
		}

		/// <summary>
		/// Remove an event at a specified index location
		/// </summary>
		/// <param name="index">The index</param>
		public void RemoveAt(Int32 index)
		{
			this.MakeDirty(true);
			Events.RemoveAt(index);
		}

		/// <summary>
		/// Clears all events, deleted events
		/// and marks the store as dirty (changed)
		/// </summary>
		public void Clear()
		{
			this.MakeDirty(true);
			Events.Clear();
			DeletedEvents.Clear();
		}

		/// <summary>
		/// Delete all events
		/// </summary>
		public void DeleteAll()
		{
			this.MakeDirty(true);
			// DeletedEvents is kept, unlike Clear, so the removed guids still reach the sync file
			// as deleted.
			Events.Clear();
		}

		/// <summary>
		/// Remove all expired events
		/// </summary>
		/// <returns>The count of deleted events</returns>
		public Int32 PurgeExpired()
		{
			this.MakeDirty(true);
			return this.Events.PurgeExpired();
		}

		/// <summary>
		/// Remove events that do not support reminders
		/// </summary>
		public void PurgeAllInvalidForReminder()
		{
			this.MakeDirty(true);
			this.Events.PurgeAllInvalidForReminder();
		}

		/// <summary>
		/// Replaces an <c>IEvent</c> object with another
		/// </summary>
		/// <param name="eventToRemove">The <c>IEvent</c> to replace</param>
		/// <param name="eventToAdd">The <c>IEvent</c> replacement</param>
		public void Replace(IEvent eventToRemove, IEvent eventToAdd)
		{
			this.Events.Replace(eventToRemove, eventToAdd);
		}

		/// <summary>
		/// Returns the owner of the object
		/// </summary>
		public IHomeAssistantApplication Owner
		{
			get {return m_owner;}
		}

		/// <summary>
		/// Adds a synchronizable object to the events
		/// </summary>
		/// <param name="synchronizableObject">An event as a synchronizable object</param>
		public void AddFromTemplate(ISynchronizableObject synchronizableObject)
		{
			IEvent eventObject = (IEvent)synchronizableObject;
			IEvent newEventObject = this.AddNew();
			newEventObject.Label = eventObject.Label;
			newEventObject.IsPublic = eventObject.IsPublic;

			IEventSchedule eventScheduleFrom = (IEventSchedule)eventObject;
			IEventSchedule eventScheduleTo = (IEventSchedule)newEventObject;

			eventScheduleTo.NoticePeriod = eventScheduleFrom.NoticePeriod;
			
			// Yearly events keep their own recurrence, so only other kinds copy the source
			// interval.
			if (!(newEventObject is IYearlyEvent))
			{
				eventScheduleTo.RecurrenceInterval = eventScheduleFrom.RecurrenceInterval;
			}

			eventScheduleTo.ReferenceDate = eventScheduleFrom.ReferenceDate;

			IEventStatus eventStatusFrom = (IEventStatus)eventObject;
			IEventStatus eventStatusTo = (IEventStatus)newEventObject;

			eventStatusTo.IsDismissed = eventStatusFrom.IsDismissed;
		
			// Only the source is tested; a rule based source copied into a store whose events lack
			// that interface would fail the cast.
			if (eventObject is IRuleBasedEventSchedule)
			{
				IRuleBasedEventSchedule ruleBasedEventScheduleFrom = (IRuleBasedEventSchedule)eventObject;
				IRuleBasedEventSchedule ruleBasedEventScheduleTo = (IRuleBasedEventSchedule)newEventObject;

				ruleBasedEventScheduleTo.RuleDayOfTheWeek = ruleBasedEventScheduleFrom.RuleDayOfTheWeek;
				ruleBasedEventScheduleTo.RuleEveryValue = ruleBasedEventScheduleFrom.RuleEveryValue;
				ruleBasedEventScheduleTo.RuleMonthValue = ruleBasedEventScheduleFrom.RuleMonthValue;
			}
		}

		/// <summary>
		/// Add a new event
		/// </summary>
		/// <returns>The added event</returns>
		public IEvent AddNew()
		{
			IEvent newEventObject = this.NewEvent();
			newEventObject.Label = this.GetNextLabel();
			newEventObject.IsPublic= Owner.UserOptions.UsePublicEvents;

			this.MakeDirty(true);
			this.Events.Add(newEventObject);
			DeletedEvents.Add(newEventObject.Guid, false);

			return newEventObject;
		}

		/// <summary>
		/// Save the store
		/// </summary>
		/// <param name="privateFileName">The friendly name of the private file</param>
		/// <param name="publicFileName">The friendly name of the public file</param>
		/// <param name="createBackup">Set to true to create a backup</param>
		/// <param name="fileVersion">The file version</param>
		/// <param name="syncInfoFileName">The file name of the synchronization information</param>
		/// <returns>The save result</returns>
		public SaveCloseResult Save(string privateFileName, string publicFileName, bool createBackup, int fileVersion, string syncInfoFileName)
		{
			// Sync, deleted list, then the local files in order, then the network copy; only the
			// network step can give FailedNetworkOnly.
			SaveCloseResult saveResult = SaveCloseResult.Succeeded;

			//Synchronize before saving... this helps to ensure that if save of the
			// public file fails the network will still be synchronized
			SynchronizeResult syncResult = this.Synchronize(publicFileName);

			// Save the list of deleted events
			SaveDeletedEvents(syncInfoFileName);

			string savedFileName = Path.GetFileName(publicFileName);
			string networkPublicEventsPath = this.Owner.UserOptions.NetworkPublicEventPath;

			// The private file is written before the public one, and the public one is skipped if
			// the private save fails.
			if (!this.Save(privateFileName, false, true, createBackup, fileVersion) || !this.Save(publicFileName, true, true, createBackup, fileVersion))
			{
				return SaveCloseResult.Failed;
			}
			else
			{
				if (Owner.UserOptions.SynchronizePublicEvents)
				{
					// Save the network file
					if (syncResult == SynchronizeResult.NewerVersion || !this.Save(Path.Combine(networkPublicEventsPath, savedFileName), true, false, true, fileVersion))
					{
						saveResult = SaveCloseResult.FailedNetworkOnly;
					}
				}
			}

			// Mark the store as having been saved
			this.MakeDirty(false);
			return saveResult;
		}

		/// <summary>
		/// Load the store
		/// </summary>
		/// <param name="privateFileName">Name of the private file</param>
		/// <param name="publicFileName">Name of the public file</param>
		/// <param name="syncInfoFileName">File with information needed to synchronize deleted events</param>
		/// <returns>Return the result code</returns>
		public LoadResult Load(string privateFileName, string publicFileName, string syncInfoFileName)
		{
			LoadResult loadResult = LoadResult.Succeeded;

			// Both collections are emptied first, so Load replaces rather than merges in-memory
			// state.
			Events.Clear();
			DeletedEvents.Clear();

			// Public events load before private ones; on a guid clash the first one read is kept.
			loadResult = this.LoadInternal(publicFileName);
			if (loadResult != LoadResult.Succeeded)
			{
				return loadResult;
			}

			loadResult = this.LoadInternal(privateFileName);
			if (loadResult != LoadResult.Succeeded)
			{
				return loadResult;
			}

			// Runs after both local loads so guids of events present locally are not marked
			// deleted, since existing keys are skipped.
			this.LoadDeletedEvents(syncInfoFileName);

			// Load the newtwork file
			if (this.Owner.UserOptions.SynchronizePublicEvents)
			{
				// A network failure here is returned as the result, but the local events stay
				// loaded.
				loadResult = this.LoadNetworkEvents(publicFileName);
			}

			this.MakeDirty(false);
			return loadResult;
		}

		/// <summary>
		/// Synchronize the public events
		/// </summary>
		/// <param name="publicFileName">The public file name</param>
		/// <returns>The synchronization result</returns>
		public SynchronizeResult Synchronize(string publicFileName)
		{
			if (this.Owner.UserOptions.SynchronizePublicEvents)
			{
				LoadResult loadResult = this.LoadNetworkEvents(publicFileName);
				switch (loadResult)
				{
					case LoadResult.Failed:
					case LoadResult.FailedNetworkOnly:
						// An absent network folder lands here too, because LoadNetworkEvents
						// reports it as FailedNetworkOnly.
						return SynchronizeResult.Failed;
					case LoadResult.NetworkFileMissing:
						return SynchronizeResult.StoreCreated;
					case LoadResult.NewerVersion:
						return SynchronizeResult.NewerVersion;
					case LoadResult.Succeeded:
						return SynchronizeResult.Succeeded;
					case LoadResult.LoadAborted:
						return SynchronizeResult.Failed;
				}
			}

			return SynchronizeResult.Succeeded;
		}

		/// <summary>
		/// Marks each event as not having been synchronized
		/// </summary>
		public void ResetSynchronizeStatus()
		{
			foreach(ISynchronizableObject synchronizableObject in this.Events)
			{
				synchronizableObject.HasBeenSynchronized = false;
			}
		}

		/// <summary>
		/// Mark the store as being dirty (changed)
		/// </summary>
		/// <param name="dirty">true to mark it as dirty</param>
		public void MakeDirty(bool dirty)
		{
			m_isDirty = dirty;
		}

		/// <summary>
		/// Returns whether the collection is dirty
		/// </summary>
		public bool IsDirty
		{
			get
			{
				if(this.m_isDirty)
				{
					return true;
				}

				// The store is also dirty when any single event is, even if the store flag was
				// cleared.
				foreach(IEvent eventObject in this.Events)
				{
					if (eventObject.IsDirty)
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Get an enumerator object for enumerating the objects in an IPersistableObject collection
		/// </summary>
		/// <returns>An <c>IEnumerator</c> object</returns>
		public IEnumerator GetEnumerator()
		{
			return Events.GetEnumerator();
		}

		#endregion

		#region Protected methods and properties

		/// <summary>
		/// Creates a  new event
		/// </summary>
		/// <returns>The created event</returns>
		protected abstract IEvent NewEvent();

		/// <summary>
		/// Returns the next label that has not been duplicated
		/// </summary>
		/// <returns>The next available label</returns>
		protected string GetNextLabel()
		{
			// Starts counting after the current count; with 3 events the first try is "Birthdays -
			// 4", then 5, 6, and so on until no event has that label.
			int labelCount = this.Count;
			string baseLabel;
			string newLabel = string.Empty;

			// Set the base label
			baseLabel = this.Label;

			do
			{
				labelCount++;
				newLabel = baseLabel + " - " + labelCount.ToString();

			} while (GetLabelIsDuplicate(newLabel));

			return newLabel;
		}

		/// <summary>
		/// The events collection
		/// </summary>
		protected EventCollection Events
		{
			get {return m_eventCollection;}
		}

		#endregion

		#region Private methods and properties

		private void SaveDeletedEvents(string fileName)
		{
			BinaryWriter binaryWriter = null;

			try
			{
				//create the path if it does not exist
				FileLibrary.EnsurePathExists(fileName);

				//Write the file to a temporary location,
				//because for clustering, we do not want to leave a half
				//written file if we have to abort for some reason
				string tempFileName = Path.GetTempFileName();

				// FileMode.OpenOrCreate on the empty file from GetTempFileName; the stream is
				// closed through the writer.
				FileStream fileStream = new FileStream(tempFileName, FileMode.OpenOrCreate);
				binaryWriter = new BinaryWriter(fileStream);

				// Write the count
				binaryWriter.Write(DeletedEvents.Count);
				// Every key is written whatever its flag, so live events are listed too; on reload
				// each is skipped if already loaded and otherwise taken as deleted.
				foreach(string guid in DeletedEvents.Keys)
				{
					binaryWriter.Write(guid);
				}

				binaryWriter.Close();
				binaryWriter = null;

				// Copy the completed temporary file over the real file
				File.Copy(tempFileName, fileName, true);

				// Delete the temporary file
				File.Delete(tempFileName);
			}
			catch
			{
			}
			finally
			{
				if (null != binaryWriter)
				{
					binaryWriter.Close();
				}
			}

		}

		private bool Save(string fileName, bool publicStore, bool createPath, bool createBackup, int fileVersion)
		{
			BinaryWriter binaryWriter = null;

			try
			{
				if (createPath)
				{
					// Create the path if is does not already exist
					FileLibrary.EnsurePathExists(fileName);
				}
				else
				{
					// Check that the path exists
					if (!Directory.Exists(Path.GetDirectoryName(fileName)))
					{
						return false;
					}
				}

				//Write the file to a temporary location,
				//because for clustering, we do not want to leave a half
				//written file if we have to abort for some reason
				string tempFileName = Path.GetTempFileName();

				FileStream fileStream = new FileStream(tempFileName, FileMode.OpenOrCreate);
				binaryWriter = new BinaryWriter(fileStream);
				
				//Write the count, count is dependent on the store type (public/private)
				if (publicStore)
				{
					// The count must match the number of events written below, the ones whose
					// IsPublic equals publicStore.
					binaryWriter.Write(Events.PublicCount);
				}
				else
				{
					binaryWriter.Write(Events.PrivateCount);
				}

				// Write the version
				binaryWriter.Write(fileVersion);
				foreach (IEvent eventObject in Events)
				{
					if (eventObject.IsPublic == publicStore)
					{
						// Event Save may raise the event's version when it is dirty, so this write
						// can change the versions compared during sync.
						if(!eventObject.Save(binaryWriter)) 
						{
							return false;
						} 
					}
				}

				// Close the file
				binaryWriter.Close();
				binaryWriter = null;

				// Copy the completed temporary file over the real file
				File.Copy(tempFileName, fileName, true);

				// Delete the temporary file
				File.Delete(tempFileName);

				// Copy the file as a backup
				if (createBackup)
				{
					// The backup is copied from the finished file, so it holds the same contents
					// rather than the previous ones.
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
				if (null != binaryWriter)
				{
					binaryWriter.Close();
				}
			}
		}

		private void LoadDeletedEvents(string fileName)
		{
			BinaryReader binaryReader = null;

			try
			{
				if (!File.Exists(fileName))
				{
					return;
				}

				FileStream fileStream = new FileStream(fileName, FileMode.Open);
				binaryReader = new BinaryReader(fileStream);

				int deletedCount = binaryReader.ReadInt32();
				// Counts from 1 to deletedCount inclusive, the same number of records as a loop
				// from 0.
				for(int index = 1; index <= deletedCount; index++)
				{
					string guid = binaryReader.ReadString();
					if (!DeletedEvents.ContainsKey(guid))
					{
						// Only guids with no entry yet are added, as true, so events already
						// loaded keep their false entry.
						DeletedEvents.Add(guid, true);
					}
				}
			}
			catch
			{	
			}
			finally
			{
				if (null != binaryReader)
				{
					binaryReader.Close();
				}
			}
		}

		private LoadResult LoadNetworkEvents(string publicFileName)
		{
			try
			{
				string networkPublicEventsPath = this.Owner.UserOptions.NetworkPublicEventPath;

				string networkFileName = Path.Combine(networkPublicEventsPath, Path.GetFileName(publicFileName));

				// Exit early if the network is unavailable
				if (!System.IO.Directory.Exists(networkPublicEventsPath))
				{
					// Returned before the network file is read or written, so an unreachable
					// folder changes nothing.
					return LoadResult.FailedNetworkOnly;
				}
				
				LoadResult loadResult = this.LoadResolve(networkFileName);
				switch (loadResult)
				{
					// No network file yet: the local public events are written out to create one.
					case LoadResult.NetworkFileMissing:
						// Save the network file, it will
						// not save the local file
						Save(networkFileName, true, false, Owner.UserOptions.CreateBackup, this.FileVersion);
						
						// Save the local public file
						Save(publicFileName, true, true, Owner.UserOptions.CreateBackup, this.FileVersion);
						MakeDirty(false);
						break;
					case LoadResult.Succeeded:
						// Save the network file, it will
						// not save the local file
						Save(networkFileName, true, false, Owner.UserOptions.CreateBackup, this.FileVersion);

						// Save the local public file
						Save(publicFileName, true, true, Owner.UserOptions.CreateBackup, this.FileVersion);

						// Mark this data as having been saved
						MakeDirty(false);

						break;
				}

				return loadResult;
			}
			catch
			{
				return LoadResult.FailedNetworkOnly;
			}
		}

		private LoadResult LoadInternal(string fileName)
		{
			BinaryReader binaryReader = null;

			try
			{
				if (!File.Exists(fileName))
				{
					return LoadResult.Failed;
				}

				FileStream fileStream = new FileStream(fileName, FileMode.Open);
				binaryReader = new BinaryReader(fileStream);

				Int32 count = binaryReader.ReadInt32();
				Int32 readFileVersion = binaryReader.ReadInt32();

				// A file from a newer program version is refused before any event is read.
				if (readFileVersion > FileVersion)
				{
					return LoadResult.NewerVersion;
				}

				for(int index = 0; index < count; index++)
				{
					// Assume this is an object of IEvent
					IEvent eventObject = this.NewEvent();
					if (!eventObject.Load(binaryReader, readFileVersion))
					{
						return LoadResult.Failed;
					}

					// See if the event object is already in the events collection
					IEvent existingObject = (IEvent)Events.GetObject(eventObject.Guid);
					if (null == existingObject)
					{
						// A guid already loaded from the other file is dropped, so an event
						// appears once across public and private.
						Events.Add(eventObject);
						DeletedEvents[eventObject.Guid] = false;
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
				if (null != binaryReader)
				{
					binaryReader.Close();
				}
			}
		}

		private LoadResult LoadResolve(string fileName)
		{
			BinaryReader binaryReader = null;
			// Network events are read into a separate collection and merged only after the whole
			// file has loaded.
			EventCollection networkEvents = new EventCollection();

			try
			{
				if (!File.Exists(fileName))
				{
					return LoadResult.NetworkFileMissing;
				}

				FileStream fileStream = new FileStream(fileName, FileMode.Open);
				binaryReader = new BinaryReader(fileStream);

				Int32 count = binaryReader.ReadInt32();
				int readFileVersion = binaryReader.ReadInt32();

				if (readFileVersion > FileVersion)
				{
					return LoadResult.NewerVersion;
				}


				for(int index = 0; index < count; index++)
				{
					// Assume this is an object of IEvent
					IEvent eventObject = this.NewEvent();
					if (!eventObject.Load(binaryReader, readFileVersion))
					{
						return LoadResult.Failed;
					}

					networkEvents.Add(eventObject);
		
				}

				// Reached only after every record loads, so a broken network file leaves the local
				// events unchanged.
				ResolveEvents(networkEvents);

				return LoadResult.Succeeded;
			}
			catch
			{
				return LoadResult.Failed;
			}
			finally
			{
				if (null != binaryReader)
				{
					binaryReader.Close();
				}
			}
		}

		private void ResolveEvents(EventCollection networkEvents)
		{
			// Define collections for the resolution
			EventCollection eventsToDelete = new EventCollection();
			EventCollection eventsToRemove = new EventCollection();
			EventCollection eventsToAdd = new EventCollection();

			// Mark all of the local events as not deleted
			foreach(IEvent eventObject in Events)
			{
				DeletedEvents[eventObject.Guid] = false;
			}

			// Find out which local events are public
			foreach(IEvent eventObject in Events)
			{
				if (eventObject.IsPublic)
				{
					IEvent networkEvent = (IEvent)networkEvents.GetObject(eventObject.Guid);
					if (null == networkEvent)
					{
						// Check to see if the local event has been previously synchronized
						if (eventObject.HasBeenSynchronized)
						{
							eventsToDelete.Add(eventObject);
						}
					}
					else
					{
						// The higher version wins; on equal versions the local copy is kept.
						if (eventObject.Version < networkEvent.Version)
						{
							eventsToRemove.Add(eventObject);
							eventsToAdd.Add(networkEvent);
						}

						// Network events matched to a local one are removed, so what remains
						// afterwards is only new to this store.
						networkEvents.Remove(networkEvent);
					}

					//Mark the existing event as synchronized
					eventObject.HasBeenSynchronized = true;
				}
			}

			// Replace the older events
			for(int index = 0;index < eventsToRemove.Count; index++)
			{
				// eventsToRemove and eventsToAdd were filled in step, so the same index pairs old
				// with new.
				Events.Replace(eventsToRemove[index], eventsToAdd[index]);
			}

			// Remove the local events that no longer exist on the network
			foreach(IEvent eventObject in eventsToDelete)
			{
				Events.Remove(eventObject);
			}

			//Add any new network files
			foreach(IEvent networkEvent in networkEvents)
			{
				if (!DeletedEvents.ContainsKey(networkEvent.Guid))
				{
					Events.Add(networkEvent);
				}
				else
				{
					// Decide if it should be restored
					if ((bool)DeletedEvents[networkEvent.Guid])
					{
						if (!this.Owner.UserOptions.SynchronizeOffLineDeletes)
						{
							Events.Add(networkEvent);
						}
					}
				}
			}

			// Clear the deleted collection
			DeletedEvents.Clear();
			// Rebuilt from the merged events, so after a sync only guids present now are recorded.
			foreach(IEvent eventObject in Events)
			{
				DeletedEvents[eventObject.Guid] = false;
			}
		}

		private bool GetLabelIsDuplicate(string newLabel)
		{
			foreach(IEvent eventObject in this.Events)
			{
				if (eventObject.Label == newLabel)
				{
					return true;
				}
			}

			return false;
		}

		private Hashtable DeletedEvents
		{
			get
			{
				// Created on first use, so callers never see null.
				if (null == m_deletedEvents)
				{
					m_deletedEvents = new Hashtable();
				}

				return m_deletedEvents;
			}
		}

		private Int32 FileVersion
		{
			get
			{
				return Owner.FileVersion;
			}
		}
		#endregion

		#region Private member variables

		private IHomeAssistantApplication m_owner = null;
		private EventCollection m_eventCollection = new EventCollection();
		private bool m_isDirty = false;
		private Hashtable m_deletedEvents = null;

		#endregion
	

	}
}
