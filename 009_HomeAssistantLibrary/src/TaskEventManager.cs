using System;
using WELBELIX.CommonLibrary;
using WELBELIX.TaskScheduler;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// Provides Event management services.
	/// </summary>
	public class TaskEventManager : EventManagerBase
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">Parent object.</param>
		public TaskEventManager(IHomeAssistantApplication owner)
			: base(owner)
			{
			}		
		#endregion

		#region ILabeled Members

		/// <summary>
		/// Get/set the label.
		/// </summary>
		public override string Label
			{
				// The label is fixed. Setting it throws.
				get{return "Tasks";}
				set{throw new NotSupportedException("Label set not supported.");}
			}
		#endregion

		#region IEventManager Members

		public override string SingularLabel
			{
				get{return "Task";}
			}

		public override EventManagerType EventManagerType
			{
				get{return EventManagerType.Tasks;}
			}
		#endregion

		#region Protected Methods

		/// <summary>
		/// New event hook (abstract virtual)
		/// </summary>
		/// <returns>New event.</returns>
		protected override IEvent NewEvent()
			{
				// The empty guid is only a starting value. Load overwrites it from the stream.
				return new TaskEvent(this, string.Empty);
			}
		#endregion
	}
}
