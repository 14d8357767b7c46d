using System.Windows.Forms;

using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	/// <summary>
	/// Dialog around EventEditorControl: OK keeps the edits, Cancel restores the event as it was
	/// handed in.
	/// </summary>
	public class EventEditorForm : BaseForm
	{
		private Button buttonOK;
		private Button buttonCancel;
		private Button buttonHelp;
		private EventEditorControl eventEditorControl;

		private IEvent m_eventObject = null;
		private bool m_wasPublic = false;
		private bool m_supressPrivateEventMessages = false;

		public EventEditorForm(IEvent eventObject, bool supressPrivateEventMessages, string applicationName, string helpFileName, string topicHtmlFileName)
			: base(applicationName, helpFileName, topicHtmlFileName)
		{
			InitializeComponent();
			m_eventObject = eventObject;
			// Read before BindTo, so it records the state before any edit for the OK check.
			m_wasPublic = eventObject.IsPublic;
			m_supressPrivateEventMessages = supressPrivateEventMessages;
			eventEditorControl.BindTo(eventObject);
			Icon = FormLibrary.GetEditIcon_16();
			InitializeHelp(buttonHelp);
		}

		private void InitializeComponent()
		{
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.buttonHelp = new Button();
			this.eventEditorControl = new EventEditorControl();
			this.SuspendLayout();
			// 
			// eventEditorControl
			// 
			this.eventEditorControl.Location = new System.Drawing.Point(0, 0);
			this.eventEditorControl.Name = "eventEditorControl";
			this.eventEditorControl.Size = new System.Drawing.Size(400, 376);
			this.eventEditorControl.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point(184, 384);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.CausesValidation = false;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.FlatStyle = FlatStyle.Flat;
			this.buttonCancel.Location = new System.Drawing.Point(256, 384);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.FlatStyle = FlatStyle.Flat;
			this.buttonHelp.Location = new System.Drawing.Point(328, 384);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(64, 24);
			this.buttonHelp.TabIndex = 3;
			this.buttonHelp.Text = "&Help";
			// 
			// EventEditorForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(400, 416);
			this.Controls.Add(this.eventEditorControl);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonHelp);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EventEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Event Editor";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Making a public event private asks first, as the main window's Make Private does, unless
		/// those messages are suppressed; No keeps the dialog open.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Only a change from public to private asks; other changes go straight through.
			if (m_wasPublic && !m_eventObject.IsPublic && !m_supressPrivateEventMessages)
			{
				// Button2 is No, so Enter does not confirm by accident.
				DialogResult result = MessageBox.Show("Making the event private will prevent all other users (network\n" +
					"and other users of this computer) from viewing the event." +
					"\n\n" + "Do you wish to continue?", "Make Event Private",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (result == DialogResult.No)
				{
					// Leaves DialogResult unset, so the dialog stays open with the edits in place.
					return;
				}
			}

			m_eventObject.Manager.Owner.NotifyEventsChanged(m_eventObject.Manager.EventManagerType);
			DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Also runs on Escape, as the form's CancelButton; CausesValidation is off so invalid
			// input cannot block it.
			eventEditorControl.RestoreOriginalState();
			DialogResult = DialogResult.Cancel;
		}
	}
}
