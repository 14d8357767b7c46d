/*
 * Shows a three-month calendar that bolds every day holding events and lists the selected day's
 * events in the inherited event viewer. Events are filed in a date-keyed table of per-day
 * collections, filled by AddEventCollection and by the right-click Add menu. Edit, dismiss,
 * undismiss and delete each run a Before hook, which records the event's old day in LastDate. A
 * matching After hook then moves or drops that day's bucket, rebolds the calendar and rebinds the
 * viewer. A mouse press on a date stores it as RightClickedDate, which gates the context menu and
 * becomes the reference date of new events.
 */
using HomeAssistantLibrary;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Icons;
using WELBELIX.MenuFacade;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ApplicationAppearance = WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance;

namespace HomeAssistantControls
{
	public class CalendarForm : EventViewerFormBase
	{
		private Panel panelEventViewer;
		private GroupBox groupBoxHorizontalLine;
		private MonthCalendar monthCalendar;

		private Button buttonClose;
		private Button buttonHelp;
		private IContextMenu contextMenu;

		private Panel panelCloseHelp;
		private Panel panelClientArea;
		private Panel panelCalendarArea;
		private Panel panelCalendar;

		/// <summary>
		/// Maps a DateTime to the EventCollection filed under that day, with keys produced only by
		/// GetCalendarDateForEvent. Buckets that become empty after a move or delete are removed,
		/// so the keys are exactly the days UpdateBoldedDates bolds.
		/// </summary>
		private Hashtable m_eventDates = new Hashtable();
		/// <summary>
		/// The day an event was filed under before the current command changed it. Before hooks
		/// write it and After hooks read it to find the old bucket.
		/// </summary>
		private DateTime m_lastDate = DateTime.Today;

		/// <summary>
		/// MinValue means the last mouse press hit no date. The context menu then builds nothing,
		/// and ExecuteAddCommand falls back to today.
		/// </summary>
		private DateTime m_rightClickedDate = DateTime.MinValue;
		private DateTime m_dateTime = DateTime.Today;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>	
		/// Constructor
		/// </summary>
		public CalendarForm(IHomeAssistantApplication homeAssistantApplication, IEventCollection eventCollection, string topicHtmlFileName) : base((HomeAssistantApplication)homeAssistantApplication, eventCollection, topicHtmlFileName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			InitializeHelp(buttonHelp);


			LoadFormState();

			InitializeToolbar();
			InitializeContextMenu();

			if (EnvironmentLibrary.GetIsWindowsXPOrSibling())
			{
				this.Icon = IconFactory.Instance.CalendarMonthIcon_16;
			}
			else
			{
				this.Icon = IconFactory.Instance.CalendarMonthIcon_16_256;
			}

			eventViewerControl.InitializeColumns();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.panelCloseHelp = new System.Windows.Forms.Panel();
			this.panelClientArea = new System.Windows.Forms.Panel();
			this.panelCalendarArea = new System.Windows.Forms.Panel();
			this.panelCalendar = new System.Windows.Forms.Panel();
			this.monthCalendar = new System.Windows.Forms.MonthCalendar();
			this.groupBoxHorizontalLine = new System.Windows.Forms.GroupBox();
			this.panelEventViewer = new System.Windows.Forms.Panel();
			this.panelCloseHelp.SuspendLayout();
			this.panelClientArea.SuspendLayout();
			this.panelCalendarArea.SuspendLayout();
			this.panelCalendar.SuspendLayout();
			this.SuspendLayout();
			//
			// buttonClose
			//
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonClose.Location = new System.Drawing.Point(436, 8);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 24);
			this.buttonClose.TabIndex = 5;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			//
			// buttonHelp
			//
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonHelp.Location = new System.Drawing.Point(524, 8);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(80, 24);
			this.buttonHelp.TabIndex = 6;
			this.buttonHelp.Text = "&Help";
			//
			// panelCloseHelp
			//
			this.panelCloseHelp.Controls.Add(this.buttonClose);
			this.panelCloseHelp.Controls.Add(this.buttonHelp);
			this.panelCloseHelp.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCloseHelp.Location = new System.Drawing.Point(0, 415);
			this.panelCloseHelp.Name = "panelCloseHelp";
			this.panelCloseHelp.Size = new System.Drawing.Size(616, 40);
			this.panelCloseHelp.TabIndex = 9;
			//
			// panelClientArea
			//
			this.panelClientArea.Controls.Add(this.panelCalendarArea);
			this.panelClientArea.Controls.Add(this.panelEventViewer);
			this.panelClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClientArea.Location = new System.Drawing.Point(0, 0);
			this.panelClientArea.Name = "panelClientArea";
			this.panelClientArea.Size = new System.Drawing.Size(616, 415);
			this.panelClientArea.TabIndex = 10;
			//
			// panelCalendarArea
			//
			this.panelCalendarArea.Controls.Add(this.panelCalendar);
			this.panelCalendarArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCalendarArea.Location = new System.Drawing.Point(0, 0);
			this.panelCalendarArea.Name = "panelCalendarArea";
			this.panelCalendarArea.Size = new System.Drawing.Size(616, 175);
			this.panelCalendarArea.TabIndex = 12;
			//
			// panelCalendar
			//
			this.panelCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)							| System.Windows.Forms.AnchorStyles.Left)							| System.Windows.Forms.AnchorStyles.Right)));
			this.panelCalendar.Controls.Add(this.monthCalendar);
			this.panelCalendar.Location = new System.Drawing.Point(8, 8);
			this.panelCalendar.Name = "panelCalendar";
			this.panelCalendar.Size = new System.Drawing.Size(598, 162);
			this.panelCalendar.TabIndex = 2;
			//
			// monthCalendar
			//
			this.monthCalendar.CalendarDimensions = new System.Drawing.Size(3, 1);
			this.monthCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.monthCalendar.Location = new System.Drawing.Point(0, 0);
			this.monthCalendar.Name = "monthCalendar";
			this.monthCalendar.ScrollChange = 0;
			this.monthCalendar.ShowToday = true;
			this.monthCalendar.ShowTodayCircle = true;
			this.monthCalendar.ShowWeekNumbers = true;
			this.monthCalendar.MaxSelectionCount = 1;

			this.monthCalendar.TabIndex = 2;
			this.monthCalendar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.monthCalendar_MouseDown);
			this.monthCalendar.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar_DateChanged);
			//
			// panelEventViewer
			//
			this.panelEventViewer.Controls.Add(this.groupBoxHorizontalLine);
			this.panelEventViewer.Controls.Add(this.eventViewerControl);
			this.panelEventViewer.Controls.Add(this.buttonEdit);
			this.panelEventViewer.Controls.Add(this.buttonDelete);
			this.panelEventViewer.Controls.Add(this.buttonDismiss);
			this.panelEventViewer.Controls.Add(this.buttonUndismiss);
			this.panelEventViewer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelEventViewer.Location = new System.Drawing.Point(0, 183);
			this.panelEventViewer.Name = "panelEventViewer";
			this.panelEventViewer.Size = new System.Drawing.Size(410, 146);
			this.panelEventViewer.TabIndex = 2;
			//
			// groupBoxHorizontalLine
			//
			this.groupBoxHorizontalLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)							| System.Windows.Forms.AnchorStyles.Top)));
			this.groupBoxHorizontalLine.Location = new System.Drawing.Point(0, 0);
			this.groupBoxHorizontalLine.Name = "groupBoxHorizontalLine";
			this.groupBoxHorizontalLine.Size = new System.Drawing.Size(410, 2);
			//
			// buttonEdit
			//
			this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonEdit.Location = new System.Drawing.Point(330, 8);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(68, 24);
			this.buttonEdit.TabIndex = 12;
			this.buttonEdit.Text = "&Edit...";
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			//
			// buttonDelete
			//
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDelete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonDelete.Location = new System.Drawing.Point(330, 38);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(68, 24);
			this.buttonDelete.TabIndex = 13;
			this.buttonDelete.Text = "&Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			//
			// buttonDismiss
			//
			this.buttonDismiss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDismiss.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDismiss.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonDismiss.Location = new System.Drawing.Point(330, 68);
			this.buttonDismiss.Name = "buttonDismiss";
			this.buttonDismiss.Size = new System.Drawing.Size(68, 24);
			this.buttonDismiss.TabIndex = 14;
			this.buttonDismiss.Text = "D&ismiss";
			this.buttonDismiss.Click += new System.EventHandler(this.buttonDismiss_Click);
			//
			// buttonUndismiss
			//
			this.buttonUndismiss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonUndismiss.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonUndismiss.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonUndismiss.Location = new System.Drawing.Point(330, 98);
			this.buttonUndismiss.Name = "buttonUndismiss";
			this.buttonUndismiss.Size = new System.Drawing.Size(68, 24);
			this.buttonUndismiss.TabIndex = 15;
			this.buttonUndismiss.Text = "&Undismiss";
			this.buttonUndismiss.Click += new System.EventHandler(this.buttonUndismiss_Click);
			//
			// eventViewerControl
			//
			this.eventViewerControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)	| System.Windows.Forms.AnchorStyles.Left)	| System.Windows.Forms.AnchorStyles.Right)));
			this.eventViewerControl.Location = new System.Drawing.Point(8, 8);
			this.eventViewerControl.Name = "eventViewerControl";
			this.eventViewerControl.Size = new System.Drawing.Size(316, 136);
			this.eventViewerControl.TabIndex = 0;
			//
			// CalendarForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(612, 500);
			this.CancelButton = this.buttonClose;
			this.Controls.Add(this.panelClientArea);
			this.Controls.Add(this.panelCloseHelp);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MinimizeBox = false;
			this.Name = "CalendarForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Calendar";
			this.Load += new System.EventHandler(this.CalendarForm_Load);
			this.panelCloseHelp.ResumeLayout(false);
			this.panelClientArea.ResumeLayout(false);
			this.panelCalendarArea.ResumeLayout(false);
			this.panelCalendar.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		#region Form Event Handlers

		/// <summary>
		/// Binds the viewer to the bucket of the calendar's current selection and bolds every filed
		/// day. Events added to EventDates later are only bolded after another UpdateBoldedDates
		/// call.
		/// </summary>
		private void CalendarForm_Load(object sender, EventArgs e)
		{
			RefreshSelectedEvents();
			UpdateBoldedDates();
		}

		/// <summary>
		/// Runs on any mouse button, not only the right one, so a press on a date also selects it
		/// and lists its events at once.
		/// </summary>
		private void monthCalendar_MouseDown(object sender, MouseEventArgs e)
		{
			MonthCalendar.HitTestInfo hitTestInfo = null;
			try
			{
				// If HitTest throws, the handler treats the press as missing every date.
				hitTestInfo = monthCalendar.HitTest(new Point(e.X, e.Y));
			}
			catch
			{
				RightClickedDate = DateTime.MinValue;
				return;
			}

			if (hitTestInfo.HitArea == MonthCalendar.HitArea.Date)
			{
				RightClickedDate = hitTestInfo.Time;
				RefreshSelectedEvents(RightClickedDate);
			}
			else
			{
				// A press on the title, the scroll arrows or a blank area clears the date, so no
				// Add menu is built for it.
				RightClickedDate = DateTime.MinValue;
			}
		}

		/// <summary>
		/// The handler also fires for keyboard and scroll changes. The overload re-pins
		/// SelectionEnd to SelectionStart.
		/// </summary>
		private void monthCalendar_DateChanged(object sender, DateRangeEventArgs e)
		{
			RefreshSelectedEvents();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		protected void buttonUndismiss_Click(object sender, System.EventArgs e)
		{
			ExecuteUndismissCommand();
		}

		#endregion

		#region Context Menu Event Handlers

		private void contextMenu_Popup(object sender, System.EventArgs e)
		{
			// The menu is rebuilt only when a date was hit and the application is not in read-only
			// mode.
			if (RightClickedDate != DateTime.MinValue && !((UserOptions)HomeAssistantApplication.UserOptions).ReadOnlyMode)
			{
				BuildContextMenu();
			}
		}

		private void menuItemAdd_Click(object sender, EventArgs e)
		{
			// The Tag holds the IEventManager that BuildContextMenu attached to this item.
			ExecuteAddCommand((IEventManager)((ITaggedMenuItem)sender).Tag);
		}

		#endregion

		#region Other Event Handlers

		protected void eventViewerControl_ContextMenuUndismissClick(object sender, EventArgs e)
		{
			ExecuteUndismissCommand();
		}

		#endregion

		/// <summary>
		/// Files each event under its calendar day. It does not rebold or rebind the form, so days
		/// added here appear only after UpdateBoldedDates runs.
		/// </summary>
		public void AddEventCollection(IEventCollection eventCollection)
		{
			foreach (IEventSchedule eventObject in eventCollection)
			{
				AddEventToEventDates((IEvent)eventObject);
			}
		}

		protected override void InitializeEvents()
		{
			eventViewerControl.ContextMenuUndismissClick += new EventHandler(eventViewerControl_ContextMenuUndismissClick);

			base.InitializeEvents();
		}

		protected override void DisposeEvents()
		{
			eventViewerControl.ContextMenuUndismissClick -= new EventHandler(eventViewerControl_ContextMenuUndismissClick);

			base.DisposeEvents();
		}

		/// <summary>
		/// Binds whatever collection RefreshSelectedEvents last placed in m_eventCollection. That
		/// is the live bucket from EventDates, or an empty collection.
		/// </summary>
		protected override void BindEventViewerControl()
		{
			eventViewerControl.BindTo(this.EventCollection, HomeAssistantApplication.UserOptions, (IUserInterfaceOptions)HomeAssistantApplication.UserOptions, false);
		}

		protected override ArrayList GetDefaultColumnWidths()
		{
			ArrayList columnWidths = new ArrayList();
			columnWidths.Add(286);
			columnWidths.Add(100);
			columnWidths.Add(100);
			return columnWidths;
		}

		protected override void BeforeEditCommand(IEvent eventObject)
		{
			// The old day must be captured before the command changes the event's dates.
			// AfterEditCommand compares it with the new day.
			this.LastDate = GetCalendarDateForEvent(eventObject);
		}

		protected override void AfterEditCommand(IEvent eventObject)
		{
			AfterEventModify(eventObject);
		}

		protected override void BeforeDismissCommand(IEvent eventObject)
		{
			this.LastDate = GetCalendarDateForEvent(eventObject);
		}

		protected override void AfterDismissCommand(IEvent eventObject)
		{
			AfterEventModify(eventObject);
		}

		protected override void BeforeDeleteCommand(EventCollection eventCollection)
		{
			// Only the first event of the collection decides which bucket is examined afterwards.
			this.LastDate = GetCalendarDateForEvent(eventCollection[0]);
		}

		protected override void AfterDeleteCommand(EventCollection eventCollection)
		{
			// Looks only at the bucket recorded in LastDate and drops it when it has become empty.
			AfterEventDelete(eventCollection[0]);
		}

		#region Initialization Methods
		private void InitializeToolbar()
		{
			this.buttonDismissAll.Visible = false;
			// In read-only mode all four per-event buttons are disabled. Dismiss All is hidden in
			// every mode.
			if (((UserOptions)HomeAssistantApplication.UserOptions).ReadOnlyMode)
			{
				buttonDelete.Enabled = false;
				buttonDismiss.Enabled = false;
				buttonUndismiss.Enabled = false;
				buttonEdit.Enabled = false;
			}
		}

		private void InitializeContextMenu()
		{
			IUserInterfaceOptions userInterfaceOptions = HomeAssistantApplication.UserOptions as IUserInterfaceOptions;
			// Standard appearance uses the Windows Forms menu. Both Office appearances use the
			// SandBar menu styled with the colour scheme.
			switch(userInterfaceOptions.ApplicationAppearance)
			{
				case ApplicationAppearance.Standard: 
					this.contextMenu = new WindowsFormsContextMenu();
					break;
				case ApplicationAppearance.Office2002: 
					this.contextMenu = new SandBarContextMenu();
					this.contextMenu.SetCustomProperties(userInterfaceOptions.ApplicationAppearance, userInterfaceOptions.ColorScheme);
					break;
				case ApplicationAppearance.Office2003: 
					this.contextMenu = new SandBarContextMenu();
					this.contextMenu.SetCustomProperties(userInterfaceOptions.ApplicationAppearance, userInterfaceOptions.ColorScheme);
					break;
			}

			this.contextMenu.InitializeContextMenu(monthCalendar, new EventHandler(contextMenu_Popup));
		}

		/// <summary>
		/// Produces one Add New submenu with one entry per supported manager type, tagged with that
		/// manager. For example, a manager labelled Birthday yields the entry "Birthday Event".
		/// </summary>
		private void BuildContextMenu()
		{
			contextMenu.Clear();
			IMenuItem menuItemAddNew = contextMenu.AddNewMenuItem("Add New", null);
			EventManagerType[] eventManagerTypes = this.HomeAssistantApplication.SupportedEventManagerTypes;
			// GetUpperBound(0) is the last index, so the loop covers every element; an empty array
			// leaves Add New without entries.
			for (int index = 0; index <= eventManagerTypes.GetUpperBound(0); index++)
			{
				IEventManager eventManager = this.HomeAssistantApplication.GetManager(eventManagerTypes[index]);
				contextMenu.AddNewTaggedMenuItem(menuItemAddNew, eventManager.Label + " Event", new EventHandler(menuItemAdd_Click), eventManager);
			}
		}
		#endregion

		#region Command Methods
		/// <summary>
		/// Moves an event whose calendar day changed. For example, with LastDate the 5th and a new
		/// NextDate of the 9th, the event is added to the 9th's bucket and removed from the 5th's.
		/// The 5th is un-bolded if nothing else is filed there.
		/// </summary>
		private void AfterEventModify(IEvent eventObject)
		{
			DateTime currentDate = GetCalendarDateForEvent(eventObject);
			if (LastDate != currentDate)
			{
				EventCollection eventCollectionFrom = (EventCollection)EventDates[LastDate];
				AddEventToEventDates(eventObject);
				eventCollectionFrom.Remove(eventObject);
				if (eventCollectionFrom.Count == 0)
				{
					EventDates.Remove(LastDate);
				}
			}

			UpdateBoldedDates();
			RefreshSelectedEvents();
		}

		private void AfterEventDelete(IEvent eventObject)
		{
			EventCollection eventCollection = (EventCollection)EventDates[LastDate];
			if (eventCollection.Count == 0)
			{
				EventDates.Remove(LastDate);
			}

			UpdateBoldedDates();
			RefreshSelectedEvents();
		}

		/// <summary>
		/// Reuses the dismiss hooks, so the event is moved if clearing IsDismissed changes the day
		/// GetCalendarDateForEvent picks. LastDate is taken before the confirmation; answering No
		/// returns with nothing changed.
		/// </summary>
		private void ExecuteUndismissCommand()
		{
			PlayClickSound();

			if (eventViewerControl.SelectedEvent == null)
			{
				return;
			}

			IEvent eventObject = eventViewerControl.SelectedEvent;

			BeforeDismissCommand(eventObject);

			DialogResult dialogResult;
			dialogResult = MessageBox.Show("Are you sure you wish to undismiss event \"" + eventObject.Label + "\" ?", "Undismiss Event", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
			if (dialogResult == System.Windows.Forms.DialogResult.No)
			{
				return;
			}

			((IEventStatus)eventObject).IsDismissed = false;
			// The application is notified for the event's manager type before the local buttons
			// and buckets are refreshed.
			this.HomeAssistantApplication.NotifyEventsChanged(eventObject.Manager.EventManagerType);
			UpdateControlStatus();


			AfterDismissCommand(eventObject);
		}

		private void ExecuteAddCommand(IEventManager eventManager)
		{
			PlayClickSound();

			IEvent eventObject;
			// The manager creates the event first, and the editor opened below may remove it
			// again.
			eventObject = eventManager.AddNew();
			if (RightClickedDate == DateTime.MinValue)
			{
				((IEventSchedule)eventObject).ReferenceDate = DateTime.Today;
			}
			else
			{
				((IEventSchedule)eventObject).ReferenceDate = RightClickedDate;
			}

			HomeAssistantApplication.NotifyEventsChanged(eventManager.EventManagerType);

			// The event is filed and the view refreshed only if the editor was confirmed. A second
			// notification follows either outcome, including removal on cancel.
			if (EditJustAddedEvent(eventObject))
			{
				AddEventToEventDates(eventObject);

				UpdateBoldedDates();
				RefreshSelectedEvents();
			}

			HomeAssistantApplication.NotifyEventsChanged(eventManager.EventManagerType);
		}

		/// <summary>
		/// Cancel removes the new event from its manager and returns false; any other dialog result
		/// keeps it and returns true. Focus goes back to the viewer either way.
		/// </summary>
		private bool EditJustAddedEvent(IEvent eventObject)
		{
			bool forceCancel = false;
			EventEditorForm eventEditorForm = new EventEditorForm(eventObject, ((IUserInterfaceOptions)HomeAssistantApplication.UserOptions).SupressPrivateEventMessages, this.HomeAssistantApplication.ApplicationName, this.HomeAssistantApplication.HelpFileName, "EventEditorForm.html");
			DialogResult dialogResult = eventEditorForm.ShowDialog(this);
			if (dialogResult == DialogResult.Cancel)
			{
				forceCancel = true;
				eventObject.Manager.Remove(eventObject);
			}

			eventViewerControl.FocusControl();
			return !forceCancel;
		}
		#endregion

		#region Other Methods
		private void RefreshSelectedEvents()
		{
			RefreshSelectedEvents(monthCalendar.SelectionStart);
		}

		/// <summary>
		/// Hashtable lookup on DateTime compares exact ticks. Calendar selections are at midnight,
		/// so a key with a time part never matches. A day without a bucket binds a fresh empty
		/// collection instead of null.
		/// </summary>
		private void RefreshSelectedEvents(DateTime selectedDate)
		{
			monthCalendar.SelectionStart = selectedDate;
			monthCalendar.SelectionEnd = selectedDate;
			m_eventCollection = EventDates[selectedDate] as EventCollection;
			// The title is refreshed after the selection is set, so it shows the new day.
			RefreshEventText();
			if (EventCollection == null)
			{
				m_eventCollection = new EventCollection();
			}

			BindEventViewerControl();
			UpdateControlStatus();
		}

		/// <summary>
		/// The first event for a day creates its bucket, and later events append to the same
		/// collection.
		/// </summary>
		private void AddEventToEventDates(IEvent eventObject)
		{
			DateTime eventDate = GetCalendarDateForEvent(eventObject);
			EventCollection eventCollection = (EventCollection)EventDates[eventDate];
			if (eventCollection == null)
			{
				EventCollection newEventCollection = new EventCollection();
				newEventCollection.Add(eventObject);
				EventDates[eventDate] = newEventCollection;
			}
			else
			{
				((EventCollection)EventDates[eventDate]).Add(eventObject);
			}
		}

		/// <summary>
		/// Picks the day an event is filed and bolded under. Overdue events sit on their previous
		/// occurrence (a one-off on its own date), all others on their next one. Every EventDates key
		/// comes from here, so Before and After hooks must call it the same way to find the same bucket.
		/// </summary>
		private DateTime GetCalendarDateForEvent(IEvent eventObject)
		{
			IEventStatus eventStatus = (IEventStatus)eventObject;
			IEventSchedule eventSchedule = (IEventSchedule)eventObject;
			if (eventStatus.IsOverdue)
			{
				return eventSchedule.IsRecurring ? eventSchedule.PreviousDate : eventSchedule.ReferenceDate;
			}
			else
			{
				return eventSchedule.NextDate;
			}
		}

		/// <summary>
		/// All bolded dates are cleared and re-added from the current keys, so removed days lose
		/// their bolding. The final call applies the changes to the control.
		/// </summary>
		private void UpdateBoldedDates()
		{
			monthCalendar.RemoveAllBoldedDates();
			foreach (DateTime boldedDate in EventDates.Keys)
			{
				monthCalendar.AddBoldedDate(boldedDate);
			}

			monthCalendar.UpdateBoldedDates();
		}


		private void RefreshEventText()
		{
			Text = "Calendar - [Today: " + DateTime.Today.ToShortDateString() + ", Selected: " + monthCalendar.SelectionStart.ToShortDateString() + "]";
		}
		#endregion

		protected override string StateName
		{
			get
			{
				return "CalendarForm";
			}
		}

		private Hashtable EventDates
		{
			get
			{
				return m_eventDates;
			}
		}

		private DateTime LastDate
		{
			get
			{
				return m_lastDate;
			}
			set
			{
				m_lastDate = value;
			}
		}

		private DateTime RightClickedDate
		{
			get
			{
				return m_rightClickedDate;
			}
			set
			{
				m_rightClickedDate = value;
			}
		}
	}
}
