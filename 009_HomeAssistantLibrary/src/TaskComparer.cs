using System;
using System.Collections;
using System.Globalization;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// Summary description for TaskComparer.
	/// </summary>
	public class TaskComparer: IComparer 
	{
		#region Private Properties

		private TaskSortField m_sortField	= TaskSortField.Label;
		private SortOrder     m_sortOrder	= SortOrder.Ascending;
		
		#endregion

		#region Construction

		/// <summary>
		/// Create a new TaskComparer.
		/// </summary>
		/// <param name="sortField">Field to compare.</param>
		/// <param name="sortOrder">Order of sorting.</param>
		public TaskComparer(TaskSortField sortField, SortOrder sortOrder)
		{
			m_sortField	= sortField;
			m_sortOrder	= sortOrder;
		}

		#endregion

		#region Explicit IComparer Members 

		/// <summary>
		/// Compare two objects.
		/// </summary>
		/// <param name="x">First object to compare.</param>
		/// <param name="y">Second object to compare.</param>
		/// <returns>Result of compare.</returns>
		int IComparer.Compare(object x, object y)
		{
			// Strings are compared using the current culture, so label order follows the user's
			// locale.
			IComparer comparer   = new Comparer(CultureInfo.CurrentCulture);
			int       returnCode = 0;

			// Only the concrete Task type is accepted. Other ITask implementations throw.
			if (! ((x is Task) && (y is Task)))
			{
				throw new ArgumentException("TaskComparer must compare Task objects.");
			}

			Task taskX = (Task)x;
			Task taskY = (Task)y;

			switch (m_sortField)
			{
				case TaskSortField.Label:
					returnCode = comparer.Compare(taskX.Label, taskY.Label);
					break;
				case TaskSortField.PercentComplete:
					returnCode = comparer.Compare(taskX.PercentComplete, taskY.PercentComplete);
					break;
				case TaskSortField.Category:
					returnCode = comparer.Compare(taskX.Category, taskY.Category);
					break;
				case TaskSortField.HasReminder:
					// Booleans order false before true, so in ascending order tasks without a
					// reminder come first.
					returnCode = comparer.Compare(taskX.HasReminder, taskY.HasReminder);
					break;
				case TaskSortField.Notes:
					returnCode = comparer.Compare(taskX.Notes, taskY.Notes);
					break;
				case TaskSortField.Priority:
					// Priority is compared by its underlying int value, not by its display text.
					int xInt = (int)taskX.Priority;
					int yInt = (int)taskY.Priority;
					returnCode = comparer.Compare(xInt, yInt);
					break;
			}

			//  Secondary sorting is by Label...
			if (returnCode == 0)
			{
				// Ties fall back to the label and are always ascending, even when the main order
				// is descending.
				returnCode = comparer.Compare(taskX.Label, taskY.Label);
			}
			else if (m_sortOrder == SortOrder.Descending)
			{
				returnCode = -returnCode;
			}

			return returnCode;
		}

		#endregion
	}
}
