using System;
using System.Collections;
using WELBELIX.CommonLibrary;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// Sort by which field?
	/// </summary>
	public enum TaskSortField {Label, Category, HasReminder, PercentComplete, Priority, Notes};

	/// <summary>
	/// Summary description for ITaskCollection.
	/// </summary>
	public interface ITaskCollection : ICollectionBase
	{
		/// <summary>
		/// Index into Tasks collection.
		/// </summary>
		ITask this[int index] {get; set;}

		/// <summary>
		/// Get a count of items in the collection.
		/// </summary>
		int Count {get;}

		/// <summary>
		/// Add a new task to the manager. This method is called internally. Please use AddNew()
		/// to add a new task from an external application.
		/// </summary>
		/// <param name="taskObject">New task.</param>
		/// <returns>Index of new item in collection.</returns>
		int Add(ITask taskObject);
	
		/// <summary>
		/// Remove an item from the collection.
		/// </summary>
		/// <param name="taskObject">Task to remove.</param>
		void Remove(ITask taskObject);

		/// <summary>
		/// Sort the collection.
		/// </summary>
		/// <param name="sortField">Field to sort by.</param>
		/// <param name="sortOrder">Sorting order.</param>
		void Sort(TaskSortField sortField, SortOrder sortOrder);

		/// <summary>
		/// Remove an item from the collection.
		/// </summary>
		/// <param name="index">Index of item to remove.</param>
		void RemoveAt(int index);

		/// <summary>
		/// Empty the subject.
		/// </summary>
		void Clear();
	}

	/// <summary>
	/// Task collection.
	/// </summary>
	public class TaskCollection : CollectionBase, ITaskCollection
	{
		#region Construction

		/// <summary>
		/// Get the menu label.
		/// </summary>
		public string Label
		{
			// The label is fixed. Setting it throws.
			get{return "All";}
			set{throw new NotSupportedException("Label set not supported.");}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Index into Tasks collection.
		/// </summary>
		public new ITask this[int index]
		{
			// This indexer wraps List so callers get an ITask without casting. Setting a
			// value that is not an ITask makes the getter's cast throw later.
			get{return (ITask)List[index];}
			set{List[index] = value;}
		}

		/// <summary>
		/// Add a new task to the manager. This method is called internally. Please use AddNew()
		/// to add a new task from an external application.
		/// </summary>
		/// <param name="taskObject">New task.</param>
		/// <returns>Index of new item in collection.</returns>
		public int Add(ITask taskObject)
		{
			return List.Add(taskObject);
		}
	
		/// <summary>
		/// Remove an item from the collection.
		/// </summary>
		/// <param name="taskObject">Task to remove.</param>
		public void Remove(ITask taskObject)
		{
			List.Remove(taskObject);
		}

		/// <summary>
		/// Sort the collection.
		/// </summary>
		/// <param name="sortField">Field to sort by.</param>
		/// <param name="sortOrder">Sorting order.</param>
		public void Sort(TaskSortField sortField, SortOrder sortOrder)
		{
			// The sort works directly on InnerList, so CollectionBase change hooks do not run and
			// the order changes in place.
			InnerList.Sort(new TaskComparer(sortField, sortOrder));
		}

		#endregion
	}
}
