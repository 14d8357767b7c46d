namespace HomeAssistantLibrary
{
	using System;
	using System.IO;
	using System.Collections;
	using WELBELIX.CommonLibrary.Interfaces;

	/// <summary>
	/// The base class for persistable objects
	/// </summary>
	/// <remarks>
	/// By definition, a persistable object has a guid, 
	/// dirty flag and version
	/// </remarks>
	public abstract class PersistableObject : IPersistableObject
	{
		#region Constructors

		/// <summary>
		/// Constructs a <c>PersistableObject</c> instance
		/// </summary>
		public PersistableObject()
		{
			// Initialize members
			m_guid = System.Guid.NewGuid().ToString();
		}

		#endregion

		#region Public methods and properties

		/// <summary>
		/// Saves an <c>IPersistableObject</c>
		/// </summary>
		/// <param name="binaryWriter">The binary wirter</param>
		/// <returns>bool</returns>
		public virtual bool Save(BinaryWriter binaryWriter)
		{
			// The version goes up only when the object is dirty; sync treats the higher version as
			// newer.
			if (this.IsDirty)
			{
				m_version ++;
			}

			// The base class writes nothing and the dirty flag is left set.
			return true;
		}

		/// <summary>
		/// Returns whether a persistable object has changed
		/// </summary>
		public bool IsDirty
		{
			get {return m_isDirty;}
		}

		/// <summary>
		///  Sets a persistable object to being dirty (changed)
		/// </summary>
		/// <param name="dirty">bool</param>
		public void MakeDirty(bool dirty)
		{
			m_isDirty = dirty;
		}

		/// <summary>
		/// The persistable object guid
		/// </summary>
		public string Guid
		{
			get {return m_guid;}
		}

		/// <summary>
		/// The persistable object version
		/// </summary>
		public Int32 Version
		{
			get {return m_version;}
		}

		/// <summary>
		/// Get or set where the sysnchronizable object has been synchronized
		/// </summary>
		public bool HasBeenSynchronized
		{
			get {return m_hasBeenSynchronized;}
			set
			{
				if (m_hasBeenSynchronized != value)
				{
					// Any change of the sync flag dirties the object, so a later save raises its
					// version.
					this.MakeDirty(true);	
					m_hasBeenSynchronized = value;
				}
			}
		}

		/// <summary>
		/// Returns the memento
		/// </summary>
		/// <returns>An <c>IMemento</c> object</returns>
		public virtual IMemento CreateMemento()
		{
			IMemento memento = new Memento();
			
			ArrayList state = new ArrayList();
			
			// Save the dirty flag
			state.Add(this.IsDirty);

			// Save the label
			state.Add(this.Label);

			memento.State = state;

			return memento;
		}

		/// <summary>
		/// Sets the memento
		/// </summary>
		/// <param name="memento">The <c>IMemento</c> object</param>
		public virtual void SetMemento(IMemento memento) 
		{
			ArrayList state = (ArrayList)memento.State;

			// Set the dirty flag
			this.MakeDirty((bool)state[0]);

			// Set the label
			this.Label = (string)state[1];
		 }

		/// <summary>
		/// The persistable object label
		/// </summary>
		public string Label
		{
			get {return m_label;}
			set
			{
				if (this.Label != value)
				{
					m_label = value;
					// Only a real change marks the object dirty; setting the same label does
					// nothing.
					MakeDirty(true);
				}
			}
		}

		/// <summary>
		/// Loads an <c>IPersistableObject</c>
		/// </summary>
		/// <param name="binaryReader">The binary reader</param>
		/// <param name="fileVersion">The file version</param>
		/// <returns>bool</returns>
		public abstract bool Load(System.IO.BinaryReader binaryReader, int fileVersion);

		#endregion

		#region Private and protected data members

		/// <summary>
		/// The object guid
		/// </summary>
		protected string m_guid = string.Empty;

		/// <summary>
		/// The object version
		/// </summary>
		protected Int32 m_version = 0;

		/// <summary>
		/// The object label
		/// </summary>
		private string m_label = string.Empty;

		/// <summary>
		/// The object Dirty flag, tracks whether a save is required
		/// </summary>
		private bool m_isDirty = false;

		/// <summary>
		/// The object hasBeenSynchronized flag
		/// </summary>
		private bool m_hasBeenSynchronized = false;

		#endregion

	}
}
