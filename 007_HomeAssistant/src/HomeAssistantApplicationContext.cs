using System;
using System.Windows.Forms;
using HomeAssistantLibrary;
using HomeAssistantControls;
using System.ComponentModel;

namespace HomeAssistant
{
    /// <summary>
    /// Application Context for Home Assistant
    /// </summary>
    public class HomeAssistantApplicationContext : ApplicationContext
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public HomeAssistantApplicationContext(HomeAssistantApplicationModel homeAssistantApplicationModel,
            bool startTaskManager)
        {
            //Set application model
            m_homeAssistantApplicationModel = homeAssistantApplicationModel;

            //Set main form
            if (startTaskManager == true)
            {
                // Only the starting window is created. The other is created on demand by
                // ShowEventManager or ShowTaskManager.
                InitializeTaskManagerForm();
                MainForm = this.TaskManagerForm;
            }
            else
            {
                InitializeHomeAssistantMainForm();
                MainForm = this.HomeAssistantMainForm;
            }
        }

        #endregion

        #region Public methods concerning Form

        /// <summary>
        /// Method called by ApplicationContext.TaskManagerForm when closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskManagerForm_Closing(object sender, CancelEventArgs e)
        {
            // A Cancel already given at the task list's own save prompt keeps the window open and
            // leaves the events prompt for the next close.
            if (TaskManagerForm != null && !e.Cancel)
            {
                // The handler is detached first so it runs at most once per close. Every path that
                // keeps the form open must re-attach it.
                TaskManagerForm.Closing -= new CancelEventHandler(TaskManagerForm_Closing);

                if (HomeAssistantMainForm != null)
                {
                    //Hands over full control to HomeAssistantMainForm
                    MainForm = this.HomeAssistantMainForm;
                    return;
                }
            
                //Save events before closing if needed
                SaveCloseResult result = ApplicationModel.SaveEvents(true);
                // The user chose not to close. The handler is re-attached because it was detached
                // above, so the next close attempt is handled again, and the form stays open.
                if (result == SaveCloseResult.CloseCanceled)
                {
                    TaskManagerForm.Closing += new CancelEventHandler(TaskManagerForm_Closing);
                    e.Cancel = true;
                    return;
                }
                // This runs only when the close goes ahead, after the save outcome is known.
                FormLibrary.DisplaySaveMessage(result, ApplicationModel.ApplicationName, true, false);  //Displays save message if any
            }
        }

        /// <summary>
        /// Method called by ApplicationContext.HomeAssistantMainForm when closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HomeAssistantMainForm_Closing(object sender, CancelEventArgs e)
        {
            if (HomeAssistantMainForm != null)
            {
                HomeAssistantMainForm.Closing += new CancelEventHandler(HomeAssistantMainForm_Closing);

                // If the task manager is still open, it becomes MainForm so the application
                // outlives the event window. Otherwise MainForm stays on this form, and closing it
                // ends the application.
                if (TaskManagerForm != null)
                {
                    //Hands over MainForm to TaskManagerForm
                    MainForm = this.TaskManagerForm;
                }
            }
        }

        /// <summary>
        /// Method called by ApplicationContext.TaskManagerForm when closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskManagerForm_Closed(object sender, EventArgs e)
        {
            if (TaskManagerForm != null)
            {
                TaskManagerForm.Closed -= new EventHandler(TaskManagerForm_Closed);
                // This is cleared in Closed rather than Closing because a Closing handler may
                // still cancel. Once null, the other window's close treats itself as the last
                // window, and ShowTaskManager builds a new form.
                TaskManagerForm = null;
            }
        }

        /// <summary>
        /// Method called by ApplicationContext.HomeAssistantMainForm when closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HomeAssistantMainForm_Closed(object sender, EventArgs e)
        {
            if (HomeAssistantMainForm != null)
            {
                HomeAssistantMainForm.Closed -= new EventHandler(HomeAssistantMainForm_Closed);
                // Once null, a task manager close takes the save-and-exit path, and
                // ShowEventManager creates a new window instead of activating a disposed one.
                HomeAssistantMainForm = null;
            }
        }

        /// <summary>
        /// Show or restore main window
        /// </summary>
        /// <param name="playClickSound"></param>
        public void ShowEventManager(bool playClickSound)
        {
            if (playClickSound == true)
            {
                ApplicationModel.PlayClickSound();
            }

            if (HomeAssistantMainForm != null)
            {
                // Activate alone does not restore a minimized window, so the window state is reset
                // first.
                if (HomeAssistantMainForm.WindowState == FormWindowState.Minimized)
                {
                    HomeAssistantMainForm.WindowState = FormWindowState.Normal;
                }
                HomeAssistantMainForm.Activate();
            }
            else
            {
                // The new form is not made MainForm here. The application lifetime stays with the
                // current MainForm until a Closing handler hands it over.
                InitializeHomeAssistantMainForm();
                HomeAssistantMainForm.Show();
            }
        }

        /// <summary>
        /// Show or restore task manager window
        /// </summary>
        /// <param name="playClickSound"></param>
        public void ShowTaskManager(bool playClickSound)
        {
            if (playClickSound == true)
            {
                ApplicationModel.PlayClickSound();
            }

            if (TaskManagerForm != null)
            {
                if (TaskManagerForm.WindowState == FormWindowState.Minimized)
                {
                    TaskManagerForm.WindowState = FormWindowState.Normal;
                }
                TaskManagerForm.Activate();
            }
            else
            {
                // The new form is not made MainForm here. The application lifetime stays with the
                // current MainForm until a Closing handler hands it over.
                InitializeTaskManagerForm();
                TaskManagerForm.Show();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Initializes main UI form
        /// </summary>
        private void InitializeHomeAssistantMainForm()
        {
            HomeAssistantMainForm = new HomeAssistantMainForm(this, ApplicationModel, @"MainForm.html");
            HomeAssistantMainForm.Closing += new CancelEventHandler(HomeAssistantMainForm_Closing);
            HomeAssistantMainForm.Closed += new EventHandler(HomeAssistantMainForm_Closed);
        }

        /// <summary>
        /// Initializes TaskManagerForm
        /// </summary>
        private void InitializeTaskManagerForm()
        {
            // Closing and Closed are both attached here. The Closing handler relies on the Closed
            // handler to clear this reference after a close completes.
            TaskManagerForm = new TaskManagerForm(this, ApplicationModel, @"TaskManagerForm.html");
            TaskManagerForm.Closing += new CancelEventHandler(TaskManagerForm_Closing);
            TaskManagerForm.Closed += new EventHandler(TaskManagerForm_Closed);
        }

        #endregion

        #region Properties

        /// <summary>
        /// HomeAssistantMainForm
        /// </summary>
        private HomeAssistantMainForm HomeAssistantMainForm
        {
            get { return m_homeAssistantMainForm; }
            set { m_homeAssistantMainForm = value; }
        }
        private HomeAssistantMainForm m_homeAssistantMainForm = null;

        /// <summary>
        /// TaskManagerForm
        /// </summary>
        private TaskManagerForm TaskManagerForm
        {
            get { return m_taskManagerForm; }
            set { m_taskManagerForm = value; }
        }
        private TaskManagerForm m_taskManagerForm = null;

        /// <summary>
        /// Application model
        /// </summary>
        private HomeAssistantApplicationModel ApplicationModel
        {
            get { return m_homeAssistantApplicationModel; }
        }
        private HomeAssistantApplicationModel m_homeAssistantApplicationModel = null;

        #endregion
    }
}
