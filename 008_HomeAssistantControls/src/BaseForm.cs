/*
 * Base dialog form that sends F1 help requests and an optional help button's clicks to one help
 * topic, given by the application name, help file and topic page passed to the constructor.
 * Subclasses pass their help button to InitializeHelp, which hooks its Click event, and disposing
 * unhooks it again. On close, the owner window is reactivated and the form disposes itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	public abstract class BaseForm : Form
	{
		protected string ApplicationName
		{
			get{return m_applicationName;}
		}

		protected string HelpFileName
		{
			get{return m_helpFileName;}
		}

		protected string TopicHtmlFileName
		{
			get {return m_topicHtmlFileName;}
		}

		private Button FormHelpButton
		{
			get{return m_formHelpButton;}
		}

		private Container components = null;
		private string m_applicationName = String.Empty;
		private string m_topicHtmlFileName = String.Empty;
		private string m_helpFileName = String.Empty;
		private Button m_formHelpButton = null;

		public BaseForm(string applicationName, string helpFileName, string topicHtmlFileName)
		{
			InitializeComponent();

			m_applicationName = applicationName;
			m_helpFileName    = helpFileName;
			m_topicHtmlFileName = topicHtmlFileName;
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				DisposeHelpEventHandlers();

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(292, 266);
			Name = "BaseForm";
			Text = "BaseForm";

			this.HelpRequested += new HelpEventHandler(BaseForm_HelpRequested);
			this.Closed += new System.EventHandler(BaseForm_Closed);
		}

		private void BaseForm_Closed(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
			{
				this.Owner.Activate();
			}
			// The form disposes itself on close, so DisposeHelpEventHandlers and the component
			// cleanup run at that point.
			Dispose();
		}

		private void BaseForm_HelpRequested(object sender, HelpEventArgs helpEvent)
		{
			// Marking the event handled stops it from going on to parent controls, so only this
			// form's topic is shown.
			helpEvent.Handled = true;

			DisplayHelp();
		}

		private void HandleHelpButtonClick(object sender, EventArgs e)
		{
			DisplayHelp();
		}

		/// <summary>
		/// The button must not be null, because InitializeHelpEventHandlers uses FormHelpButton
		/// without checking it.
		/// </summary>
		protected void InitializeHelp(Button buttonHelp)
		{
			m_formHelpButton = buttonHelp;
			InitializeHelpEventHandlers();
		}

		private void InitializeHelpEventHandlers()
		{
			// can't count on FormHelpButton being of a certain type, but we also can't have a lot of 
			// if then else statements:
			FormHelpButton.GetType().GetEvent("Click").AddEventHandler(FormHelpButton, new System.EventHandler(HandleHelpButtonClick));
		}

		private void DisposeHelpEventHandlers()
		{
			if (FormHelpButton != null)
			{
				// A new delegate still removes the one added earlier, because delegates compare
				// equal by target and method.
				FormHelpButton.GetType().GetEvent("Click").RemoveEventHandler(FormHelpButton, new System.EventHandler(HandleHelpButtonClick));
			}
		}

		private void DisplayHelp()
		{
			FormLibrary.DisplayHelpTopic(this.Handle,ApplicationName,HelpFileName,TopicHtmlFileName);
		}
	}
}
