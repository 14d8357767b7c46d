using System;
using WELBELIX.TaskScheduler;
using WELBELIX.CommonLibrary;
using System.IO;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// The event that triggers the warning.
	/// </summary>
	public class TaskEvent : Event, ITaskEvent
	{
		private string	m_taskGuid	= string.Empty;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="eventManager">Owning manager.</param>
		/// <param name="taskGuid">Guid of the task to remind about.</param>
		public TaskEvent(IEventManager eventManager, string taskGuid)
			: base(eventManager)
			{
				m_taskGuid = taskGuid;
			}

		/// <summary>
		/// Get the taskGuid.
		/// </summary>
		public string TaskGuid
			{
				get{return m_taskGuid;}
			}

		/// <summary>
		/// Load the object.
		/// </summary>
		/// <param name="binaryReader">Input stream.</param>
		/// <param name="fileVersion">Version number stored with the data.</param> 
		/// <returns>If object loaded.</returns>
		public override bool Load(BinaryReader binaryReader, int fileVersion)
		{
			try
			{
				if (!base.Load(binaryReader, fileVersion))
					return false;
				// The guid is read after the base fields and must match the order used in Save.
				m_taskGuid	= binaryReader.ReadString();
				MakeDirty(false);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Save the object.
		/// </summary>
		/// <param name="binaryWriter">Output stream.</param>
		/// <returns>If object saved.</returns>
		public override bool Save(BinaryWriter binaryWriter)
		{
			try
			{
				if (!base.Save(binaryWriter))
					return false;
				// Written after the base data. Load reads it back in the same position.
				binaryWriter.Write(TaskGuid);
				MakeDirty(false);
				return true;
			}
			catch
			{
				return false;
			}
		}

	}
}
