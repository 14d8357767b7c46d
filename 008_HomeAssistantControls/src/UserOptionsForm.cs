using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HomeAssistantControls
{
    /// <summary>
    /// Summary description for UserOptionsForm.
    /// </summary>
    public class UserOptionsForm : HomeAssistantControls.BaseForm
    {
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private UserOptionsControl userOptionsControl;
        private System.ComponentModel.Container components = null;

        private HomeAssistantLibrary.HomeAssistantApplication m_homeAssistantApplication = null;

        // Keep record of initial public events settings to allow user to cancel out of public events settings changes
        private bool m_usePublicEvents = false;
        private bool m_synchronizePublicEvents = false;
        private string m_networkPublicEventPath = string.Empty;

        // Keep record of initial tasks settings to allow user to cancel out of tasks settings changes
        private bool m_synchronizeTasks = false;
        private string m_networkTaskPath = string.Empty;

        // Keep record of initial user setting for running the task manager
        private bool m_runTaskManagerIndependently = false;

        // Keep record of the original synchronize offline deletes setting
        private bool m_synchronizeOffLineDeletes = false;

        // Keep record of initial color scheme and appearance to determine whether changes will require
        // forms to be refreshed
        private WELBELIX.MenuFacade.ColorScheme m_colorScheme = WELBELIX.MenuFacade.ColorScheme.Automatic;
        private WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance m_applicationAppearance = WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance.Standard;

        public UserOptionsForm(HomeAssistantLibrary.HomeAssistantApplication homeAssistantApplication,
            string applicationName,
            string helpFileName,
            string topicHtmlFileName) :

            base(applicationName, helpFileName, topicHtmlFileName)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_homeAssistantApplication = homeAssistantApplication;

            // Let the user options control access the user options, global default event options, and global default task options (i.e. the manner
            // in which settings are stored)
            userOptionsControl.BindTo(this.HomeAssistantApplication.UserOptions,
                (HomeAssistantLibrary.IUserInterfaceOptions)(this.HomeAssistantApplication.UserOptions),
                (WELBELIX.TaskScheduler.IReminderScheduleOptions)(this.HomeAssistantApplication.UserOptions));

            m_usePublicEvents = this.UserOptions.UsePublicEvents;
            m_synchronizePublicEvents = this.UserOptions.SynchronizePublicEvents;
            m_networkPublicEventPath = this.UserOptions.NetworkPublicEventPath;

            m_synchronizeTasks = this.UserOptions.SynchronizeTasks;
            m_networkTaskPath = this.UserOptions.NetworkTaskPath;

            m_synchronizeOffLineDeletes = this.UserOptions.SynchronizeOffLineDeletes;

            m_runTaskManagerIndependently = ((HomeAssistantLibrary.IUserInterfaceOptions)this.UserOptions).RunTaskManagerIndependently;

            m_colorScheme = ((HomeAssistantLibrary.IUserInterfaceOptions)this.UserOptions).ColorScheme;
            m_applicationAppearance = ((HomeAssistantLibrary.IUserInterfaceOptions)this.UserOptions).ApplicationAppearance;

            if ( WELBELIX.CommonLibrary.EnvironmentLibrary.GetIsWindowsXPOrSibling() == true)
            {
                this.Icon = WELBELIX.CommonLibrary.Icons.IconFactory.Instance.GeneralOptionsIcon_16;
            }
            else
            {
                this.Icon = WELBELIX.CommonLibrary.Icons.IconFactory.Instance.GeneralOptionsIcon_16_256;
            }

            this.InitializeHelp(this.buttonHelp);

        }
        #region Private properties

        private HomeAssistantLibrary.HomeAssistantApplication HomeAssistantApplication
        {
            get
            {
                return m_homeAssistantApplication;
            }
        }

        private HomeAssistantLibrary.IUserOptions UserOptions
        {
            get
            {
                return HomeAssistantApplication.UserOptions;
            }
        }

        private bool UsePublicEvents
        {
            get
            {
                return m_usePublicEvents;
            }
        }

        private bool SynchronizePublicEvents
        {
            get
            {
                return m_synchronizePublicEvents;
            }
        }

        private bool SynchronizeTasks
        {
            get
            {
                return m_synchronizeTasks;
            }
        }

        private bool SynchronizeOffLineDeletes
        {
            get
            {
                return m_synchronizeOffLineDeletes;
            }
        }

        private string NetworkPublicEventPath
        {
            get
            {
                return m_networkPublicEventPath;
            }
        }

        private bool SynchronizeOffLineDeletesChangedToTrue
        {
            get
            {
                return ((this.SynchronizeOffLineDeletes != this.UserOptions.SynchronizeOffLineDeletes) && (this.SynchronizeOffLineDeletes == false));
            }
        }

        private bool UsePublicEventsChangedToTrue
        {
            get
            {
                return ((this.UsePublicEvents != this.UserOptions.UsePublicEvents) && (this.UsePublicEvents == false));
            }
        }

        private bool SynchronizePublicEventsChangedToTrue
        {
            get
            {
                return ((this.SynchronizePublicEvents != this.UserOptions.SynchronizePublicEvents) && (this.SynchronizePublicEvents == false));
            }
        }

        private bool NetworkPublicEventPathChanged
        {
            get
            {
                return (m_networkPublicEventPath != this.UserOptions.NetworkPublicEventPath);
            }
        }

        private bool SynchronizeTasksChangedToTrue
        {
            get
            {
                return ((this.SynchronizeTasks != this.UserOptions.SynchronizeTasks) && (this.SynchronizeTasks == false));
            }
        }

        private bool NetworkTaskPathChanged
        {
            get
            {
                return (m_networkTaskPath != this.UserOptions.NetworkTaskPath);
            }
        }

        private bool RunTaskManagerIndependently
        {
            get
            {
                return m_runTaskManagerIndependently;
            }
        }

        private bool RunTaskManagerIndependentlyChanged
        {
            get
            {
                return m_runTaskManagerIndependently != ((HomeAssistantLibrary.IUserInterfaceOptions)this.UserOptions).RunTaskManagerIndependently;
            }
        }

        private bool ApplicationAppearanceOrSchemeChanged
        {
            get
            {
                return ((m_applicationAppearance != ((HomeAssistantLibrary.IUserInterfaceOptions)this.UserOptions).ApplicationAppearance) ||
                    (m_colorScheme != ((HomeAssistantLibrary.IUserInterfaceOptions)this.UserOptions).ColorScheme));
            }
        }

        #endregion
        /// <summary>
        ///      Release resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing == true)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Call base class Dispose method here
            base.Dispose(disposing);

        }

        #region Windows Form Designer generated code
        /// <summary>
        ///      Required method for Designer support - do not modify
        ///      the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.userOptionsControl = new HomeAssistantControls.UserOptionsControl();
            this.SuspendLayout();

            // buttonHelp
            this.buttonHelp.FlatStyle = FlatStyle.System;
            this.buttonHelp.Location = new System.Drawing.Point(584, 352);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(64, 24);
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Text = "&Help";

            // buttonCancel
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(512, 352);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(64, 24);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            // buttonOK
            this.buttonOK.FlatStyle = FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(440, 352);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(64, 24);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            // userOptionsControl
            this.userOptionsControl.Font = new System.Drawing.Font("Tahoma", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.userOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.userOptionsControl.Name = "userOptionsControl";
            this.userOptionsControl.Size = new System.Drawing.Size(752, 352);
            this.userOptionsControl.TabIndex = 0;

            // Dialog
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(658, 384);
            this.Controls.Add(this.userOptionsControl);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F,
              System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);

        }
        #endregion

        #region Event handlers
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            DialogResult rv;

            // Make sure the user knows how public events behave based on the version of WinReminders that they are running and whether
            // they are stepping on the toes of other local and/or network users.
            if (this.UsePublicEventsChangedToTrue == true)
            {
                rv = MessageBox.Show("You have changed your events to be stored in a shared location." + System.Environment.NewLine +
                    System.Environment.NewLine + "If you continue any new events you create will be marked as public and will be viewable by all users of this computer." +
                    System.Environment.NewLine + System.Environment.NewLine + "Continue Anyway?", this.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);

                if (rv == DialogResult.No)
                {
                    return;
                }
            }
           
            // Make sure that user is aware of the potential pitfalls of synchronizing deleted events and tasks so they can verify this is the behavior they
            // need.
            if (this.SynchronizeOffLineDeletesChangedToTrue == true)
            {
                rv = MessageBox.Show("You have elected to enable synchronization of deleted events and tasks. Whilst this is technically the correct behavior it can have unexpected results in some circumstances." +
                    System.Environment.NewLine + System.Environment.NewLine + "It is recommended that you review the associated help topic if you enable this setting." +
                    System.Environment.NewLine + System.Environment.NewLine + "Continue with this setting enabled?", this.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2);

                if (rv == DialogResult.No)
                {
                    return;
                }
            }

            if (this.RunTaskManagerIndependentlyChanged == true)
            {
                MessageBox.Show("You have changed the relationship between the main " + this.ApplicationName + " form and the task list." +
                    System.Environment.NewLine + System.Environment.NewLine + "Your changes will be applied next time you start " + this.ApplicationName + ".", this.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (this.ApplicationAppearanceOrSchemeChanged)
            {
                MessageBox.Show("You have changed the application appearance and/or color scheme." + System.Environment.NewLine + System.Environment.NewLine + "Your changes will be applied on each form the next time you open that form.", this.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Give the user an opportunity to validate the network location for events if appropriate.  If the option is disabled the network path is ignored anyway.
            // N.B. false indicates we are validating events
            if (this.ValidateNetworkOptions(false) == false)
            {
                return;
            }

            // Give the user an opportunity to validate the network location for tasks if appropriate.  If the option is disabled the network path is ignored anyway.
            // N.B. true indicates we are validating tasks
            if (this.ValidateNetworkOptions(true) == false)
            {
                return;
            }

            // N.B. No other validations should be done after we validated the network locations since validating the locations involves updated stored network option settings
            this.ApplyReminderScheduleOptions();

            // Publish the events changed event to handle public events which have now become local events or vice versa
            this.HomeAssistantApplication.NotifyEventsChanged(HomeAssistantLibrary.EventManagerType.All);

            // Publish the task changed event to handle private tasks which have now become public tasks or vice versa
            this.HomeAssistantApplication.NotifyTasksChanged();

            // Publish the user interface changed event to handle changes that have been made to settings that require immediate UI updates.
            // (ex. force multiple instances)
            this.HomeAssistantApplication.NotifyUserInterfaceOptionsChanged();
  
            this.Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.userOptionsControl.RestoreOriginalState();

            this.Close();
        }
        #endregion

        #region Private methods using invariant private variables
        private void ApplyReminderScheduleOptions()
        {
            string strTask;

            try
            {
                // Start the schedule service if it isn't already started.
                WELBELIX.TaskScheduler.TaskScheduler ts = new WELBELIX.TaskScheduler.TaskScheduler();
                ts.StartTaskSchedulerService();

                WELBELIX.TaskScheduler.IReminderScheduleOptions utils = (WELBELIX.TaskScheduler.IReminderScheduleOptions)(this.HomeAssistantApplication.UserOptions);
                strTask = this.ApplicationName + " Reminder Schedule for " + Environment.UserName;

                if (utils.UseReminderSchedule == true)
                {
                    // Create the task
                    ts.CreateTask(System.Environment.UserName, strTask, WELBELIX.CommonLibrary.ProcessLibrary.GetFullExePathAndName(), "/check",
                        "Task created by " + this.ApplicationName + "; DO NOT EDIT!", utils);
                }
                else
                {
                    // Delete the task
                    ts.DeleteTask(strTask);
                }

            }
            catch
            {
                MessageBox.Show("Failed to apply changes to reminder schedule.", "Reminder Schedule", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool ValidateNetworkOptions(bool tasks)
        {
            DialogResult rv;
            string strManagerType;
            HomeAssistantLibrary.SynchronizeResult sr;

            // Treat the synchronize event and task check boxes independently as far as whether the user gets a prompt.  Note that
            // SynchronizePublicEventsChangedToTrue only tells us if the user checked the box in this edit session; it may
            // have been checked in a previous session as well.  SynchronizePublicEvents records the setting at the beginning
            // of this edit session.
            if ((((this.SynchronizePublicEventsChangedToTrue == true) ||
                ((this.UserOptions.SynchronizePublicEvents == true) && (this.NetworkPublicEventPathChanged == true))) && tasks == false) ||
                (((this.SynchronizeTasksChangedToTrue == true) ||
                ((this.UserOptions.SynchronizeTasks == true) && (this.NetworkTaskPathChanged == true))) && tasks == true))
            {
                // We are synchronizing events OR tasks
                strManagerType = "Event ";

                if (tasks == true)
                {
                    strManagerType = "Task ";
                }

                // Prompt the user to confirm that they are okay with the new network path
                rv = MessageBox.Show("In order to synchronize to the network location any changes you have made will be saved now.\n\nDo you still wish to to continue?",
                    this.ApplicationName + " - " + strManagerType + "Synchronization", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);

                if (rv == DialogResult.No)
                {
                    return false;
                }

                sr = HomeAssistantLibrary.SynchronizeResult.Succeeded;

                // Disable synchronize immediately if user is changing the path since it is unlikely that a new location will have the required
                // data structures already defined (so no reason to incur overhead)
                if ((this.NetworkPublicEventPathChanged == true) && tasks == false)
                {
                    this.HomeAssistantApplication.ResetEventSynchronizeStatus();
                }

                // Disable synchronize immediately if user is changing the path since it is unlikely that a new location will have the required
                // data structures already defined (so no reason to incur overhead)
                if (this.NetworkTaskPathChanged == true)
                {
                    if (tasks == true)
                    {
                        this.HomeAssistantApplication.ResetTaskSynchronizeStatus();
                    }
                }

                if (tasks == true)
                {
                    // Validate the synchronize path we won't make something up when we do the synchronize full
                    sr = this.HomeAssistantApplication.SynchronizeTasks();
                }
                else
                {
                    // Validate the synchronize path we won't make something up when we do the synchronize full
                    sr = this.HomeAssistantApplication.SynchronizeEvents();
                }

                HomeAssistantLibrary.SynchronizeResult synchronizeResult = sr;

                switch (synchronizeResult)
                {
                    case (HomeAssistantLibrary.SynchronizeResult.Failed):

                        rv = MessageBox.Show("Synchronization to the network location you specified was unsuccessful. Please verify that you have entered the correct location." +
                            "\n\nIf you are satisfied that the location is correct (maybe it's temporarily unavailable) then click Yes to continue." +
                            "\n\nContinue with specified network location?", this.ApplicationName + " - " + strManagerType + "Synchronization", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1);

                        if (rv == DialogResult.No)
                        {
                            return false;
                        }

                        // Don't want to turn SynchronizePublicEvents off just because they couldn't connect this first time since we don't know if the path the user
                        // specified is bogus or temporarily unavailable

                        return true;

                    case (HomeAssistantLibrary.SynchronizeResult.NewerVersion):

                        MessageBox.Show("Synchronization to the network location you specified encountered an event file format created by a newer version of " + this.ApplicationName +
                            "\n\nIt is recommended that you update to the latest version of " + this.ApplicationName + " and try again.", this.ApplicationName + " - " + strManagerType + "Synchronization",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                        if (tasks == true)
                        {
                            this.HomeAssistantApplication.UserOptions.SynchronizeTasks = false;
                        }
                        else
                        {
                            this.HomeAssistantApplication.UserOptions.SynchronizePublicEvents = false;
                        }

                        return false;

                    case (HomeAssistantLibrary.SynchronizeResult.StoreCreated):

                        MessageBox.Show("No valid " + this.ApplicationName + " store was found at the network location you specified, so one was automatically created and synchronized for you." +
                            "\n\nThis message is normal if this is the first time you are creating a network store in the specified location or if you have upgraded to a version of WinReminders that adds new event categories." +
                            "\n\nIf you expected an existing store to be present, you may wish to double check that you specified the correct network location.", this.ApplicationName + " - " + strManagerType + "Synchronization",
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                        return true;

                    case (HomeAssistantLibrary.SynchronizeResult.Succeeded):

                        return true;

                    default:

                        return false;
                }
            }

            return true;
        }
        #endregion
    }
}
