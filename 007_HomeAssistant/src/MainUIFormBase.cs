using HomeAssistantLibrary;
using HomeAssistantControls;

namespace HomeAssistant
{
	/// <summary>
	/// Base of the two main windows, the event window and the task list. Each can bring up the
	/// other: through the application context when one runs both windows (the task list started
	/// independently), otherwise through the application model.
	/// </summary>
	public abstract class MainUIFormBase : RestorableForm
	{
		private HomeAssistantApplicationContext m_homeAssistantApplicationContext = null;
		private HomeAssistantApplicationModel m_homeAssistantApplicationModel = null;

		public MainUIFormBase(HomeAssistantApplicationContext homeAssistantApplicationContext, HomeAssistantApplicationModel homeAssistantApplicationModel, string topicHtmlFileName)
			: base((HomeAssistantApplication)homeAssistantApplicationModel.HomeAssistantApplication, topicHtmlFileName)
		{
			m_homeAssistantApplicationContext = homeAssistantApplicationContext;
			m_homeAssistantApplicationModel = homeAssistantApplicationModel;
		}

		protected HomeAssistantApplicationModel ApplicationModel
		{
			get { return m_homeAssistantApplicationModel; }
		}

		public void ExecuteShowTaskManagerCommand()
		{
			if (m_homeAssistantApplicationContext != null)
			{
				m_homeAssistantApplicationContext.ShowTaskManager(true);
			}
			else
			{
				ApplicationModel.ShowTaskManager();
			}
		}

		/// <summary>
		/// Only the application context runs an event window beside the task list.
		/// </summary>
		public void ExecuteShowEventManagerCommand()
		{
			if (m_homeAssistantApplicationContext != null)
			{
				m_homeAssistantApplicationContext.ShowEventManager(true);
			}
		}
	}
}
