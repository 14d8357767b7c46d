using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary
{
	/// <summary>
	/// Has the state related to any class.
	/// </summary>
	public class Memento : IMemento
	{
		/// <summary>
		/// Opaque holder for saved state; State may be null and is stored as given.
		/// </summary>
		public Memento()
		{
		} //end constructor
	
		#region member variables
		private object m_state = null;
		#endregion


		#region properties
		public object State
		{
			get{return this.m_state;}
			set{this.m_state = value;}
		} //end State
		#endregion

	} //end Memento
} //end namespace
