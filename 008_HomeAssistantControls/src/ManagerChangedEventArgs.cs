using System;
using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	/// <summary>
	/// The event manager now selected and the one selected before it (null on the first
	/// selection).
	/// </summary>
	public class ManagerChangedEventArgs : EventArgs
	{
		private IEventManager m_selectedEventManager = null;
		private IEventManager m_previousEventManager = null;

		public ManagerChangedEventArgs(IEventManager selectedEventManager, IEventManager previousEventManager)
		{
			m_selectedEventManager = selectedEventManager;
			m_previousEventManager = previousEventManager;
		}

		public IEventManager SelectedEventManager
		{
			get { return m_selectedEventManager; }
		}

		public IEventManager PreviousEventManager
		{
			get { return m_previousEventManager; }
		}
	}
}
