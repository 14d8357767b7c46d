/*
 * Holds an ordered list of tasks, exposing it through generic persistable-object members that cast
 * and forward to typed task members. Adds and inserts refuse a task already present by the list's
 * equality check. Sorting copies the tasks to an array, sorts it with a TaskComparer, then refills
 * the list.
 */
namespace HomeAssistantLibrary {
	using System;
	using System.Collections;

	public class TaskCollection : CollectionBase, ITaskCollection {
		public TaskCollection() : base() {}

		public IPersistableObject GetByIndex(int index) {
			return this[index];
		}

		/// <summary>
		/// Linear scan comparing Guid strings; returns null when nothing matches.
		/// </summary>
		public IPersistableObject GetObject(string guid) {
			foreach(IPersistableObject persistableObject in List) {
				if(persistableObject.Guid == guid) {
					return persistableObject;
				}
			}

			return null;
		}
		
		public int Add(IPersistableObject value) {
			// Non-task objects fail the cast with InvalidCastException.
			return Add((ITask) value);
		}

		public void Replace(IPersistableObject objectToRemove, IPersistableObject objectToAdd) {
			// The index is read before removal so the replacement takes the removed task's
			// position.
			int index = IndexOf((ITask) objectToRemove);
			Remove((ITask) objectToRemove);
			Insert(index, (ITask) objectToAdd);
		}

		public ITask this[int index] {
			get {
				return((ITask) List[index]);
			}
			set {
				List[index] = value;
			}
		}

		public int Add(ITask value) {
			if(Contains(value)) {
				throw new ArgumentException("Task object already exists in collection.");
			}
			return List.Add(value);
		}

		public void Remove(ITask value) {
			List.Remove(value);
		}

		public void Sort(TaskSortField sortField, SortOrder sortOrder) {
			ITask[] tasks = new ITask[List.Count];
			List.CopyTo(tasks, 0);

			TaskComparer taskComparer = new TaskComparer(sortField, sortOrder);
			Array.Sort(tasks, taskComparer);
			// Refilling the cleared list is what applies the sorted order.
			List.Clear();

			for(int i = 0; i <= tasks.GetUpperBound(0); i++) {
				List.Add(tasks[i]);
			}
		}

		public int IndexOf(ITask value) {
			return List.IndexOf(value);
		}

		public void Insert(int index, ITask value) {
			if(Contains(value)) {
				throw new ArgumentException("Task object already exists in collection.");
			}
			List.Insert(index, value);
		}

		public bool Contains(ITask value) {
			return List.Contains(value);
		}
	}
}
