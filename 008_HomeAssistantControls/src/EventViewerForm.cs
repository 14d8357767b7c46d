using System.Collections;
using System.Windows.Forms;

using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	/// <summary>
	/// The reminders window: lists the due events handed to it, which can be edited, deleted,
	/// dismissed or all dismissed; an event that is no longer due leaves the list.
	/// </summary>
	public class EventViewerForm : EventViewerFormBase
	{
		private Panel panelCloseHelp;
		private Button buttonClose;
		private Button buttonHelp;

		public EventViewerForm(IHomeAssistantApplication homeAssistantApplication, IEventCollection eventCollection, string topicHtmlFileName)
			: base((HomeAssistantApplication)homeAssistantApplication, eventCollection, topicHtmlFileName)
		{
			InitializeComponent();
			InitializeHelp(buttonHelp);
			Icon = FormLibrary.ViewIcon_16();
			// Read-only mode disables every command that changes an event.
			if (((UserOptions)HomeAssistantApplication.UserOptions).ReadOnlyMode)
			{
				buttonDelete.Enabled = false;
				buttonDismiss.Enabled = false;
				buttonDismissAll.Enabled = false;
			}
			LoadFormState();
		}

		/// <summary>
		/// With audible reminders on, the reminders appear with the sound the options name: the
		/// system sound when UseSystemSound is set, otherwise the sound file.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			IUserOptions options = HomeAssistantApplication.UserOptions;
			// Runs on each load, so every opening of the window sounds once.
			if (options.AudibleReminders)
			{
				if (options.UseSystemSound)
				{
					WELBELIX.CommonLibrary.MultimediaLibrary.PlaySystemSound(options.SystemSound);
				}
				else
				{
					WELBELIX.CommonLibrary.MultimediaLibrary.PlayWavSound(options.SoundFile);
				}
			}
		}

		protected override string StateName
		{
			get { return "EventViewerForm"; }
		}

		/// <summary>
		/// eventViewerControl and the action buttons are not created here; they come from the base
		/// class, whose constructor has already run.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelCloseHelp = new Panel();
			this.buttonClose = new Button();
			this.buttonHelp = new Button();
			this.SuspendLayout();
			// 
			// eventViewerControl
			// 
			this.eventViewerControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.eventViewerControl.Location = new System.Drawing.Point(8, 8);
			this.eventViewerControl.Name = "eventViewerControl";
			this.eventViewerControl.Size = new System.Drawing.Size(496, 224);
			this.eventViewerControl.TabIndex = 0;
			// 
			// buttonEdit, buttonDelete, buttonDismiss, buttonDismissAll
			// 
			InitializeButton(this.buttonEdit, "&Edit...", 8, 1, new System.EventHandler(this.buttonEdit_Click));
			InitializeButton(this.buttonDelete, "&Delete", 38, 2, new System.EventHandler(this.buttonDelete_Click));
			InitializeButton(this.buttonDismiss, "D&ismiss", 68, 3, new System.EventHandler(this.buttonDismiss_Click));
			InitializeButton(this.buttonDismissAll, "Dismiss &All", 98, 4, new System.EventHandler(this.buttonDismissAll_Click));
			this.buttonUndismiss.Visible = false;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonClose.DialogResult = DialogResult.Cancel;
			this.buttonClose.FlatStyle = FlatStyle.System;
			this.buttonClose.Location = new System.Drawing.Point(424, 8);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 24);
			this.buttonClose.TabIndex = 5;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonHelp.FlatStyle = FlatStyle.System;
			this.buttonHelp.Location = new System.Drawing.Point(512, 8);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(80, 24);
			this.buttonHelp.TabIndex = 6;
			this.buttonHelp.Text = "&Help";
			// 
			// panelCloseHelp (sized before its buttons are added, so that they keep their right-hand anchor)
			// 
			this.panelCloseHelp.Dock = DockStyle.Bottom;
			this.panelCloseHelp.Name = "panelCloseHelp";
			this.panelCloseHelp.Size = new System.Drawing.Size(600, 40);
			this.panelCloseHelp.Controls.Add(this.buttonClose);
			this.panelCloseHelp.Controls.Add(this.buttonHelp);
			// 
			// EventViewerForm
			// 
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(600, 280);
			this.Controls.Add(this.eventViewerControl);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonDismiss);
			this.Controls.Add(this.buttonDismissAll);
			this.Controls.Add(this.panelCloseHelp);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MinimizeBox = false;
			this.Name = "EventViewerForm";
			this.Text = "Reminders";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Stacks an action button at x 512, the same column as Help; tops 8, 38, 68, 98 leave 6
		/// pixels between 24-pixel buttons.
		/// </summary>
		private void InitializeButton(Button button, string text, int top, int tabIndex, System.EventHandler click)
		{
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.FlatStyle = FlatStyle.System;
			button.Location = new System.Drawing.Point(512, top);
			button.Size = new System.Drawing.Size(80, 24);
			button.TabIndex = tabIndex;
			button.Text = text;
			button.Click += click;
		}

		/// <summary>
		/// Closes the window both as a dialog and as the start-up reminders window, which runs
		/// without one.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		protected override void BindEventViewerControl()
		{
			eventViewerControl.BindTo(this.EventCollection, HomeAssistantApplication.UserOptions, (IUserInterfaceOptions)HomeAssistantApplication.UserOptions, true);
		}

		protected override ArrayList GetDefaultColumnWidths()
		{
			// Total 486 pixels, inside the viewer control's starting width of 496.
			ArrayList columnWidths = new ArrayList();
			// One width per viewer column, in column order.
			columnWidths.Add(286);
			columnWidths.Add(100);
			columnWidths.Add(100);
			return columnWidths;
		}

		protected override void BeforeEditCommand(IEvent eventObject)
		{
		}

		protected override void AfterEditCommand(IEvent eventObject)
		{
			// An edit can change the event's dates, so it may no longer be due.
			RemoveIfNotDue(eventObject);
		}

		protected override void BeforeDismissCommand(IEvent eventObject)
		{
		}

		protected override void AfterDismissCommand(IEvent eventObject)
		{
			RemoveIfNotDue(eventObject);
		}

		protected override void BeforeDeleteCommand(EventCollection eventCollection)
		{
		}

		protected override void AfterDeleteCommand(EventCollection eventCollection)
		{
		}

		private void RemoveIfNotDue(IEvent eventObject)
		{
			// A still-due event stays listed; refresh and status update run either way.
			if (!eventObject.ShouldShowReminder)
			{
				EventCollection.Remove(eventObject);
			}
			eventViewerControl.RefreshControl();
			// After the refresh, so button states follow the changed list.
			UpdateControlStatus();
		}
	}
}
