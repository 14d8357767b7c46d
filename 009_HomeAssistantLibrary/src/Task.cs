using System;
using System.IO;
using System.Collections;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// Task
	/// </summary>
	public class Task : PersistableObject, ITask
	{
		#region Private Properties

		private int	_percentComplete		= 0;
		private TaskPriority _priority		= TaskPriority.Normal;
		private string	_category			= string.Empty;
		private string	_notes				= string.Empty;
		private ITaskManager	m_taskManager	= null;

		#endregion

		#region Construction

		/// <summary>
		/// Create a new Task.
		/// </summary>
		/// <param name="taskManager">Owning task manager.</param>
		public Task(ITaskManager taskManager)
		{
			m_taskManager = taskManager;
		}

		/// <summary>
		/// Load the link from disk (deserialization).
		/// </summary>
		/// <param name="binaryReader">Stream to read frpm.</param>
		/// <param name="fileVersion">File version.</param>
		/// <returns>If succeeded or failed.</returns>
		public override bool Load(BinaryReader binaryReader, int fileVersion)
		{
			try
			{
				Label					 = binaryReader.ReadString();
				// Files before version 3 carry no guid, version or category. Files before version
				// 5 carry no sync flag, so those fields keep their defaults.
				if (fileVersion >= 3)
				{
					m_guid						 = binaryReader.ReadString(); 
					m_version					 = binaryReader.ReadInt32();                
				}
				if (fileVersion >= 5)
				{
					HasBeenSynchronized = binaryReader.ReadBoolean();
				}
				PercentComplete			 = binaryReader.ReadInt32();
				if (fileVersion >= 3)
				{
					Category				 = binaryReader.ReadString();                
				}
				// Stored as an int. The cast accepts any value, even one that is not a defined
				// priority.
				Priority				 = (TaskPriority)binaryReader.ReadInt32();
				Notes					 = binaryReader.ReadString();
				// The setters above mark the task dirty, so the flag is cleared once loading is
				// complete.
				MakeDirty(false);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Save the link (serialize).
		/// </summary>
		/// <param name="binaryWriter">Stream to writer to.</param>
		/// <returns>Operation result.</returns>
		public override bool Save(BinaryWriter binaryWriter)
		{
			try
			{
				base.Save(binaryWriter);

				binaryWriter.Write(Label);
				binaryWriter.Write(Guid);
				binaryWriter.Write(Version);
				binaryWriter.Write(HasBeenSynchronized);
				binaryWriter.Write(PercentComplete);
				binaryWriter.Write(Category);
				binaryWriter.Write((int)Priority);
				binaryWriter.Write(Notes);
				MakeDirty(false);
				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Get a pointer to the task manager.
		/// </summary>
		public ITaskManager Manager
		{
			get{return m_taskManager;}
		}

		/// <summary>
		/// Get/set percent complete.
		/// </summary>
		public int PercentComplete
		{
			get{return _percentComplete;}

			set
			{
				if (_percentComplete != value)
				{
					MakeDirty(true);
					_percentComplete = value;
				}
			}
		}

		/// <summary>
		/// Get/set category.
		/// </summary>
		public string Category
		{
			get
			{
				if (StringLibrary.IsBlank(_category))
				{
					// A blank category reads back as "None". That text is also what gets saved and
					// compared.
					return "None";
				}
				return _category;
			}

			set
			{
				if (_category != value)
				{
					MakeDirty(true);
					_category = value;
				}
			}
		}

		/// <summary>
		/// Get/set Priority.
		/// </summary>
		public TaskPriority Priority
		{
			get{return _priority;}

			set
			{
				if (_priority != value)
				{
					MakeDirty(true);
					_priority = value;
				}
			}
		}

		/// <summary>
		/// Get/set Notes.
		/// </summary>
		public string Notes
		{
			get{return _notes;}

			set
			{
				if (_notes != value)
				{
					MakeDirty(true);
					_notes = value;
				}
			}
		}

		public bool HasReminder 
		{
			get 
			{
				return (TaskEvent != null);
			}
		}

		/// <summary>
		/// Get the associated event tracking this
		/// task.  Returns null if one doesn't exist.
		/// </summary>
		public IEvent TaskEvent 
		{
			get 
			{
				// Finds the reminder by scanning the owner's task event manager for a matching
				// guid. Each call walks the whole list.
				IEventManager eventManager = Manager.Owner.GetManager(EventManagerType.Tasks);

				foreach (ITaskEvent e in eventManager) 
				{
					if (e.TaskGuid == this.Guid) 
					{
						return (IEvent)e;
					}
				}

				return null;
			}
		}


		#endregion

		#region Public Methods

		/// <summary>
		/// Create memento.
		/// </summary>
		/// <returns>IMemento</returns>
		public override IMemento CreateMemento()
		{
			IMemento memento  = base.CreateMemento();
			ArrayList argList = (ArrayList)memento.State;
			// Task fields go after the base state. SetMemento reads them at indexes 2 to 5, so
			// this order must not change.
			argList.Add(PercentComplete);
			argList.Add(Category);
			argList.Add(Priority);
			argList.Add(Notes);
			return memento;
		}

		/// <summary>
		/// Set memento.
		/// </summary>
		/// <param name = "memento">IMemento</param>
		public override void SetMemento(IMemento memento)
		{
			ArrayList argList = (ArrayList)memento.State;
			PercentComplete   = (int)argList[2];
			Category          = (string)argList[3];
			Priority          = (TaskPriority)argList[4];
			Notes             = (string)argList[5];
			// Task fields are restored through the setters, which mark the task dirty when a value
			// changes. The base state is applied afterwards.
			base.SetMemento(memento);
		}

		/// <summary>
		/// Get string rep of task.
		/// </summary>
		/// <returns>Task rep.</returns>
		public override string ToString()
		{
			// The fields are separated by tabs, in the order label, category, priority text,
			// percent, notes.
			string itemDelim = "\t";
			return Label +
				itemDelim + Category +
				itemDelim + EnumerationText.TaskPriorityToString(Priority) +
				itemDelim + PercentComplete.ToString() + "%" +
				itemDelim + Notes;
		}

		#endregion
	}
}
