/*
 * Serves as an abstract form base that routes F1 help requests, and optionally a help button, to
 * one help topic. The topic is identified by the application name, help file and topic file given
 * to the constructor. A derived form calls InitializeHelp with its own button after construction.
 * The Click handler is attached through reflection and detached again in Dispose. When the form
 * closes, it reactivates its owner and disposes itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WELBELIX.CommonLibrary.Windows.Forms.Libraries;

namespace WELBELIX.CommonLibrary.Windows.Forms.Forms
{
    public abstract class BaseForm : ToolTipForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Stays null until InitializeHelp runs, which is why DisposeHelpEventHandlers checks for
        /// null.
        /// </summary>
        private System.Windows.Forms.Button m_formHelpButton = null;
        private string m_applicationName = string.Empty;
        private string m_topicHtmlFileName = string.Empty;
        private string m_helpFileName = string.Empty;

		/// <summary>
		/// The three strings are stored unchanged and are passed as-is to
		/// FormLibrary.DisplayHelpTopic whenever help is shown.
		/// </summary>
		public BaseForm(string applicationName, string helpFileName, string topicHtmlFileName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // initialize member fields
            m_applicationName = applicationName;
            m_helpFileName = helpFileName;
            m_topicHtmlFileName = topicHtmlFileName;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                // The help button handler is removed before the designer container is disposed.
                DisposeHelpEventHandlers();

                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose(disposing);

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
            this.AutoScale = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "BaseForm";
			this.Text = "BaseForm";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseForm_HelpRequested);
			this.Closed += new System.EventHandler(this.BaseForm_Closed);
		}
		#endregion

        #region Events Handlers
        private void BaseForm_Closed(object sender, System.EventArgs e)
        {
            // Activating the owner returns focus to the window that opened this form. The form
            // then disposes itself right away.
            if (this.Owner != null)
                this.Owner.Activate();
            Dispose(true);
        }

        /// <summary>
        /// the user has requested help, so bring up the corresponding help topic
        /// </summary>
        private void BaseForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs helpEvent)
        {
            // Marking the event handled stops the help request from bubbling up to the parent
            // controls.
            helpEvent.Handled = true;
            DisplayHelp();
        }
        private void HandleHelpButtonClick(object sender, System.EventArgs e)
        {
            DisplayHelp();
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Call this once per form. Each call adds another Click handler, while Dispose removes
        /// only one, from the last button stored.
        /// </summary>
        protected void InitializeHelp(System.Windows.Forms.Button buttonHelp)
        {
            m_formHelpButton = buttonHelp;
            InitializeHelpEventHandlers();
        }
        private void InitializeHelpEventHandlers()
        {
            // A null button throws here. Removal later works because a new delegate to the same
            // method on the same instance compares equal.
            FormHelpButton.GetType().GetEvent("Click").AddEventHandler(FormHelpButton,
                new EventHandler(HandleHelpButtonClick));
        }
        #endregion

        private void DisposeHelpEventHandlers()
        {
            if (FormHelpButton != null)
                FormHelpButton.GetType().GetEvent("Click").RemoveEventHandler(FormHelpButton, new EventHandler(HandleHelpButtonClick));
        }

        private void DisplayHelp()
        {
            // The form's window handle is passed along with the stored names to the shared help
            // routine.
            FormLibrary.DisplayHelpTopic(this.Handle, ApplicationName, HelpFileName, TopicHtmlFileName);
        }

        #region Properties
        protected string ApplicationName
        {
            get
            {
                return m_applicationName;
            }
        }
        protected string HelpFileName
        {
            get { return m_helpFileName; }
        }
        protected string TopicHtmlFileName
        {
            get { return m_topicHtmlFileName; }
        }
        private System.Windows.Forms.Button FormHelpButton
        {
            get { return m_formHelpButton; }
        }
        #endregion
    }
}
