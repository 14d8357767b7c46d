/*
 * Builds and runs the application's main window: a left tab strip of event types, a central event
 * list with a splitter between them, a status bar, and a menu and toolbar built at run time in the
 * user's chosen appearance. The constructor lays out controls, binds them to the application,
 * builds menus and toolbar, then subscribes to application events, which Dispose removes again.
 * Menu items and toolbar buttons both route to the same Execute methods, which hand the work to
 * ApplicationModel. Switching event types saves and restores per-type column widths, and closing
 * saves events or cancels the close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Icons;
using WELBELIX.MenuFacade;

using HomeAssistantLibrary;
using HomeAssistantControls;
using ApplicationAppearance = WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance;

namespace HomeAssistant
{
	public class HomeAssistantMainForm : MainUIFormBase
	{
		private IContainer components;
		private ImageList imageListIcons;
		private Panel panelClientArea;
		private Panel panelStatusBar;
		private StatusBar statusBarStatus;
		private StatusBarPanel statusBarPanelStatus;
		private StatusBarPanel statusBarPanelCurrentReminders;
		private StatusBarPanel statusBarPanelDate;
		private StatusBarPanel statusBarPanelBuild;
		private StatusBarPanel statusBarPanelVoid;
		private Panel panelWorkingArea;
		private Splitter splitterVertical;
		private EventManagerControl eventManagerControl;
		private EventTypeTabControl eventTypeTabControl;
		private StatusBarPanel statusBarPanelCurrentSort;
		/// <summary>
		/// Menu and toolbar are not created by the designer code; InitializeMainMenu and
		/// InitializeToolBar pick their concrete class from the user's appearance setting.
		/// </summary>
		private IMainMenu mainMenu;
		private IToolBar mainToolBar;

		/// <summary>
		/// Backing field for CheckedForNewVersion; makes the startup version check run at most once
		/// per form instance.
		/// </summary>
		private bool m_checkedForNewVersion = false;

		public HomeAssistantMainForm(HomeAssistantApplicationContext homeAssistantApplicationContext, HomeAssistantApplicationModel homeAssistantApplicationModel, string topicHtmlFileName) 
			: base(homeAssistantApplicationContext, homeAssistantApplicationModel, topicHtmlFileName)
		{
			// Controls must exist before InitializeMainForm binds and sizes them, and handlers are
			// attached only afterwards, so nothing raised during InitializeMainForm reaches this
			// form's handlers.
			InitializeComponent();

			InitializeMainForm();			
			InitializeEvents();		

			ApplicationModel.CheckAllEvents(false);

			CheckedForNewVersion = false;
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The application object holds delegates pointing at this form; unsubscribing here
				// stops it calling into a disposed form.
				DisposeEvents();
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}		

		/// <summary>
		/// Standard designer layout. Inside panelWorkingArea, WinForms docks the last-added control
		/// first, so the tab control takes the left 136 pixels, the splitter sits next to it, and
		/// the event list fills the rest. panelClientArea starts at y=44, the height the toolbar is
		/// given in InitializeToolBar. The Spring status panel takes whatever width the
		/// Contents-sized panels leave.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HomeAssistantMainForm));
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.panelClientArea = new System.Windows.Forms.Panel();
			this.panelWorkingArea = new System.Windows.Forms.Panel();
			this.splitterVertical = new System.Windows.Forms.Splitter();
			this.eventManagerControl = new HomeAssistantControls.EventManagerControl();
			this.eventTypeTabControl = new HomeAssistantControls.EventTypeTabControl();
			this.panelStatusBar = new System.Windows.Forms.Panel();
			this.statusBarStatus = new System.Windows.Forms.StatusBar();
			this.statusBarPanelStatus = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelCurrentSort = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelCurrentReminders = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelDate = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelBuild = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelVoid = new System.Windows.Forms.StatusBarPanel();
			this.panelClientArea.SuspendLayout();
			this.panelWorkingArea.SuspendLayout();
			this.panelStatusBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCurrentSort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCurrentReminders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelBuild)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelVoid)).BeginInit();
			this.SuspendLayout();
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelClientArea
			// 
			this.panelClientArea.Controls.Add(this.panelWorkingArea);
			this.panelClientArea.Controls.Add(this.panelStatusBar);
			this.panelClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClientArea.Location = new System.Drawing.Point(0, 44);
			this.panelClientArea.Name = "panelClientArea";
			this.panelClientArea.Size = new System.Drawing.Size(640, 376);
			this.panelClientArea.TabIndex = 10;
			// 
			// panelWorkingArea
			// 
			this.panelWorkingArea.Controls.Add(this.splitterVertical);
			this.panelWorkingArea.Controls.Add(this.eventManagerControl);
			this.panelWorkingArea.Controls.Add(this.eventTypeTabControl);
			this.panelWorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWorkingArea.Location = new System.Drawing.Point(0, 0);
			this.panelWorkingArea.Name = "panelWorkingArea";
			this.panelWorkingArea.Size = new System.Drawing.Size(640, 352);
			this.panelWorkingArea.TabIndex = 11;
			// 
			// splitterVertical
			// 
			this.splitterVertical.Location = new System.Drawing.Point(136, 0);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(2, 352);
			this.splitterVertical.TabIndex = 4;
			this.splitterVertical.TabStop = false;
			// 
			// eventManagerControl
			// 
			this.eventManagerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.eventManagerControl.Location = new System.Drawing.Point(136, 0);
			this.eventManagerControl.Name = "eventManagerControl";
			this.eventManagerControl.Size = new System.Drawing.Size(504, 352);
			this.eventManagerControl.TabIndex = 3;
			// 
			// eventTypeTabControl
			// 
			this.eventTypeTabControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.eventTypeTabControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.eventTypeTabControl.Location = new System.Drawing.Point(0, 0);
			this.eventTypeTabControl.Name = "eventTypeTabControl";
			this.eventTypeTabControl.Size = new System.Drawing.Size(136, 352);
			this.eventTypeTabControl.TabIndex = 2;
			// 
			// panelStatusBar
			// 
			this.panelStatusBar.Controls.Add(this.statusBarStatus);
			this.panelStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelStatusBar.Location = new System.Drawing.Point(0, 352);
			this.panelStatusBar.Name = "panelStatusBar";
			this.panelStatusBar.Size = new System.Drawing.Size(640, 24);
			this.panelStatusBar.TabIndex = 10;
			// 
			// statusBarStatus
			// 
			this.statusBarStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusBarStatus.Location = new System.Drawing.Point(0, 0);
			this.statusBarStatus.Name = "statusBarStatus";
			this.statusBarStatus.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																								this.statusBarPanelStatus,
																								this.statusBarPanelCurrentSort,
																								this.statusBarPanelCurrentReminders,
																								this.statusBarPanelDate,
																								this.statusBarPanelBuild,
																								this.statusBarPanelVoid});
			this.statusBarStatus.ShowPanels = true;
			this.statusBarStatus.Size = new System.Drawing.Size(640, 24);
			this.statusBarStatus.TabIndex = 8;
			// 
			// statusBarPanelStatus
			// 
			this.statusBarPanelStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelStatus.Width = 564;
			// 
			// statusBarPanelCurrentSort
			// 
			this.statusBarPanelCurrentSort.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelCurrentSort.Width = 10;
			// 
			// statusBarPanelCurrentReminders
			// 
			this.statusBarPanelCurrentReminders.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelCurrentReminders.Width = 10;
			// 
			// statusBarPanelDate
			// 
			this.statusBarPanelDate.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanelDate.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelDate.Width = 10;
			// 
			// statusBarPanelBuild
			// 
			this.statusBarPanelBuild.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanelBuild.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelBuild.Width = 10;
			// 
			// statusBarPanelVoid
			// 
			this.statusBarPanelVoid.Width = 20;
			// 
			// HomeAssistantMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(640, 420);
			this.Controls.Add(this.panelClientArea);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "HomeAssistantMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "HomeAssistantMainForm";
			this.Activated += new System.EventHandler(this.HomeAssistantMainForm_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.HomeAssistantMainForm_Closing);
			this.panelClientArea.ResumeLayout(false);
			this.panelWorkingArea.ResumeLayout(false);
			this.panelStatusBar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCurrentSort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCurrentReminders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelBuild)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelVoid)).EndInit();
			this.ResumeLayout(false);

		}

		#region Base Class Overridden Members

		/// <summary>
		/// Key the base class uses for this form's saved state.
		/// </summary>
		protected override string StateName 
		{
			get { return "MainForm"; }
		}

		protected override int HeightAdjustment 
		{
			// Scales 20 pixels by the ratio of the current font's auto-scale height to the design
			// base height of 14; for example, a height of 21 gives 20 * 21 / 14 = 30.
			get {return (int)(20f * Form.GetAutoScaleSize(this.Font).Height / this.AutoScaleBaseSize.Height); }
		}

		#endregion

		#region Form Event Handlers

		/// <summary>
		/// Activated fires on every activation; the flag limits the new-version check to the first
		/// one.
		/// </summary>
		private void HomeAssistantMainForm_Activated(object sender, System.EventArgs e)
		{
			if (!CheckedForNewVersion)
			{
				// Set before the check runs, so an activation raised while the check shows
				// anything does not start it again.
				CheckedForNewVersion = true;
				ApplicationModel.CheckForNewVersionAvailableOnStart();
				// Gives focus back to the main window after the check.
				this.Focus();
			}
		}

		private void HomeAssistantMainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Returns the outcome of the save; CloseCanceled is the one result that keeps the
			// window open.
			SaveCloseResult result = ApplicationModel.SaveEvents(true);
			if (result == SaveCloseResult.CloseCanceled)
			{
                e.Cancel = true;
			}
			else
			{
				// On any other result the close goes ahead: the outcome is reported and the
				// visible event type's column widths are stored under its label.
				FormLibrary.DisplaySaveMessage(result, ApplicationName, true, false);	
				ApplicationModel.SaveColumnWidths(eventManagerControl.EventManager.Label, eventManagerControl.GetActualColumnWidths());
			}
		}

		#endregion
	
		#region Main Menu Event Handlers

		private void menuItemFileOpen_Click(object sender, System.EventArgs e)
		{
			ExecuteOpenCommand();
		}

		private void menuItemFileSave_Click(object sender, System.EventArgs e)
		{
			ExecuteSaveCommand();
		}

		private void menuItemFileImportEvents_Click(object sender, System.EventArgs e)
		{
			ExecuteImportEventsCommand();
		}

		private void menuItemFileExportEvents_Click(object sender, System.EventArgs e)
		{
			ExecuteExportEventsCommand();
		}

		private void menuItemFileImportTasks_Click(object sender, System.EventArgs e)
		{
			ExecuteImportTasksCommand();
		}

		private void menuItemFileExportTasks_Click(object sender, System.EventArgs e)
		{
			ExecuteExportTasksCommand();
		}

		private void menuItemFileShowReminders_Click(object sender, System.EventArgs e)
		{
			ExecuteShowRemindersCommand();
		}

		private void menuItemFileExit_Click(object sender, System.EventArgs e)
		{
			ExecuteExitCommand();
		}

		private void menuItemToolsCalendar_Click(object sender, System.EventArgs e)
		{
			ExecuteCalendarCommand();
		}

		private void menuItemToolsDateCalculator_Click(object sender, System.EventArgs e)
		{
			ExecuteDateCalculatorCommand();
		}

		private void menuItemToolsTaskList_Click(object sender, System.EventArgs e)
		{
			ExecuteShowTaskManagerCommand();
		}

		private void menuItemToolsOptions_Click(object sender, System.EventArgs e)
		{
			ExecuteOptionsCommand();
		}

		private void menuItemHelpContents_Click(object sender, System.EventArgs e)
		{
			ExecuteHelpContentsCommand();
		}
	
		private void menuItemHelpSearch_Click(object sender, System.EventArgs e)
		{
			ExecuteHelpSearchCommand();
		}

		private void menuItemHelpRegistration_Click(object sender, System.EventArgs e)
		{
			ExecuteRegistrationCommand();
		}

		private void menuItemHelpSuggestAFeature_Click(object sender, System.EventArgs e)
		{
			ExecuteSuggestAFeatureCommand();
		}

		private void menuItemHelpCheckForUpdates_Click(object sender, System.EventArgs e)
		{
			ExecuteCheckForUpdatesCommand();
		}

		private void menuItemHelpAbout_Click(object sender, System.EventArgs e)
		{
			ExecuteAboutCommand();
		}
		#endregion

		#region Tool Bar Event Handlers

		/// <summary>
		/// Buttons are told apart by the string tag given in CreateToolBarButtons; a tag with no
		/// case here does nothing, so a new button needs both a tag and a case.
		/// </summary>
		private void mainToolBar_ButtonClick(object sender, System.EventArgs e)
		{
			switch (((IToolBarItem)sender).Tag.ToString())
			{
				case "open":
					ExecuteOpenCommand();
					break;
				case "save":
					ExecuteSaveCommand();
					break;
				case "check":
					ExecuteShowRemindersCommand();
					break;
				case "calendar":
					ExecuteCalendarCommand();
					break;
				case "datecalculator":
					ExecuteDateCalculatorCommand();
					break;		
				case "tasks":
					ExecuteShowTaskManagerCommand();
					break;
				case "options":
					ExecuteOptionsCommand();
					break;		
				case "registration":
					ExecuteRegistrationCommand();
					break;		
				case "checkforupdates":
					ExecuteCheckForUpdatesCommand();
					break;		
				case "close":
					ExecuteExitCommand();
					break;
			}
		}

		#endregion
		
		#region HomeAssistantApplication Event Handlers

		/// <summary>
		/// Only a change to the event type currently shown needs the list and status bar redrawn;
		/// changes to other types are ignored here.
		/// </summary>
		private void HomeAssistantApplication_EventsChanged(object sender, EventsChangedEventArgs e)
		{
			if (e.EventManagerType == eventManagerControl.EventManager.EventManagerType)
			{
				eventManagerControl.RefreshControl();
				eventManagerControl.EnsureSelectedIndexIsVisible();
				RefreshStatusBar();
			}

			// Runs for every change, whichever type it came from.
			ApplicationModel.CheckAllEvents(false);
		}
		
		private void HomeAssistantApplication_RemindersRaised(object sender, RemindersRaisedEventArgs e)
		{
			int collectionCount = e.EventCollection.Count;
			string remindersText = string.Empty;

			// Only a count of exactly 1 takes the singular; 0 gives "0 current reminders." and 3
			// gives "3 current reminders.".
			if (collectionCount != 1)
			{
				remindersText = " current reminders.";
			}
			else
			{
				remindersText = " current reminder.";
			}

			statusBarPanelCurrentReminders.Text = e.EventCollection.Count.ToString() + remindersText;
		}

		private void HomeAssistantApplication_UserInterfaceOptionsChanged(object sender, System.EventArgs e)
		{
			eventManagerControl.RefreshControl();
		}
		
		#endregion
		
		#region EventTypeTabControl Event Handlers
		
		/// <summary>
		/// Column widths are kept per event type under the manager's label, so switching types
		/// swaps width sets.
		/// </summary>
		private void eventTypeTabControl_SelectedManagerChanged(object sender, ManagerChangedEventArgs e)
		{
			ArrayList columnWidths;

			// Widths must be read before BindTo rebinds the control, since GetActualColumnWidths
			// reads the list as it still shows the previous type; the first selection has no
			// previous manager and skips this.
			if (e.PreviousEventManager != null)
			{
				//save column widths for previous event type
				columnWidths = eventManagerControl.GetActualColumnWidths();
				ApplicationModel.SaveColumnWidths(e.PreviousEventManager.Label, columnWidths);
			}

			int numColumns = 0;

			// Yearly managers show one more column than others: 7 against 6.
			if (e.SelectedEventManager is IYearlyEventManager)
			{
				numColumns = 7;
			}
			else
			{
				numColumns = 6;
			}
			
			//load column widths for selected event type
			columnWidths = ApplicationModel.LoadColumnWidths(e.SelectedEventManager.Label, numColumns);
			
			// A null first entry means no widths were stored for this label; the defaults then
			// supply seven widths.
			if (columnWidths[0] == null)
			{
				//load defaults
				columnWidths = GetDefaultColumnWidths();
			}

			eventManagerControl.InitializeColumnWidths(columnWidths);
			
			// Rebinding after InitializeColumnWidths lets the control build its columns with the
			// widths just chosen.
			eventManagerControl.BindTo(e.SelectedEventManager, HomeAssistantApplication.UserOptions, (IUserInterfaceOptions)HomeAssistantApplication.UserOptions);
			RefreshStatusBar();
		}

		private void eventManagerControl_SortChanged(object sender, System.EventArgs e)
		{
			RefreshStatusBar();
		}

		#endregion

		/// <summary>
		/// Seven default widths in display order, one per column a yearly list shows.
		/// </summary>
		private ArrayList GetDefaultColumnWidths()
		{
			ArrayList columnWidths = new ArrayList();

			columnWidths.Add(90) ; //added
			columnWidths.Add(80); //modified
			columnWidths.Add(75); //startdate
			columnWidths.Add(70); //eventname
			columnWidths.Add(70);  //occurrence
			columnWidths.Add(50); //alert
			columnWidths.Add(50); //showin2000

			return columnWidths;
		}

		/// <summary>
		/// Called after rebinding, sorting and event changes, and public so other code can request
		/// it. A manager labelled Work with 1 event shows "Work - 1 event."; with 0 or 2 events the
		/// plural is used.
		/// </summary>
		public void RefreshStatusBar()
		{
			int collectionCount = eventManagerControl.EventManager.Count;
			string eventsText = string.Empty;

			if (collectionCount != 1)
			{
				eventsText = " events.";
			}
			else
			{
				eventsText = " event.";
			}

			this.statusBarPanelStatus.Text = eventManagerControl.EventManager.Label + " - " + eventManagerControl.EventManager.Count.ToString() + eventsText;
			// Shows the sort column header and the sort order as text from EnumerationText.
			this.statusBarPanelCurrentSort.Text = "Current Sort : " + eventManagerControl.CurrentSortColumnHeader + "/" + EnumerationText.SortOrderToString(eventManagerControl.CurrentSortOrder);
		}

		#region Initialization Methods
				
		/// <summary>
		/// Contains application-specific initialization for the main window.
		/// </summary>
		private void InitializeMainForm()
		{
			// Connects the tab strip to the application so it can list the event types.
			eventTypeTabControl.BindTo(HomeAssistantApplication);

			SetTitleText();
			
			LoadFormState();

			// Images must be loaded before InitializeToolBar, since toolbar buttons refer to them
			// by index.
			LoadImages();

			InitializeToolBar();
			
			// Built after the toolbar; in the Office2003 appearance both set BackColor, so the
			// menu's colour is the one that stays.
			InitializeMainMenu();

			// Must run last: it sets the tooltip of the "close" button, which exists only after
			// CreateToolBarButtons.
			SetFormText();
		}

		#region TitleText

		/// <summary>
		/// Suffixes build up; a read-only beta build is titled "&lt;name&gt; - Read Only Mode
		/// (Beta)".
		/// </summary>
		private void SetTitleText()
		{
			this.Text = ApplicationModel.ApplicationName;

			if (ApplicationModel.ReadOnlyMode)
			{
				this.Text += " - Read Only Mode";
			}
			if (ApplicationModel.IsBetaBuild)
			{
				this.Text += " (Beta)";
			}
		}

		#endregion

		#region MenuText

		private void SetFormText()
		{
			// Starting text until the first RemindersRaised replaces it.
			statusBarPanelCurrentReminders.Text = "0 current reminders.";
			// The date is taken once here and is not refreshed while the form stays open.
			statusBarPanelDate.Text = DateTime.Now.ToShortDateString();
			statusBarPanelBuild.Text = "Build " + ApplicationModel.ApplicationBuild;
			// The close button is created with an empty tooltip; this fills it in with the
			// application name.
			mainToolBar.GetToolBarItem("close").ToolTipText = "Exit " + ApplicationModel.ApplicationName + " (ALT+F4)";
		}

		private void InitializeMainMenu()
		{
			IUserInterfaceOptions userOptions = HomeAssistantApplication.UserOptions as IUserInterfaceOptions;

			// Standard uses the plain Windows Forms menu; both Office styles use the SandBar menu
			// with the user's colour scheme.
			switch (userOptions.ApplicationAppearance)
			{
				case ApplicationAppearance.Standard :
					mainMenu = new WindowsFormsMainMenu();
					break;

				case ApplicationAppearance.Office2002 :
					mainMenu = new SandBarMainMenu();
					mainMenu.SetCustomProperties(userOptions.ApplicationAppearance, userOptions.ColorScheme);
					break;

				case ApplicationAppearance.Office2003 :
					mainMenu = new SandBarMainMenu();
					mainMenu.SetCustomProperties(userOptions.ApplicationAppearance, userOptions.ColorScheme);

					// The first element of the menu's custom properties is read as a Color and
					// used as the form background.
					Color backgroundColor = (Color)((object[])mainMenu.GetCustomProperties())[0];
                    
					this.BackColor = backgroundColor;
					break;
				default:
					break;    
			}
			// The menu attaches to this form before any items are added; the File, Tools and Help
			// loaders then run in that order, which is the order of the top-level menus.
			mainMenu.InitializeMainMenu(this);
									
			LoadFileMenu();
			LoadToolsMenu();
			LoadHelpMenu();
		}

		private void LoadFileMenu()
		{
			IMenuItem topLevelMI = this.mainMenu.AddTopLevelMenuItem("&File");
			// Open, Save and Exit carry 16-pixel icons and keyboard shortcuts matching the toolbar
			// tooltips (CTRL+O, CTRL+S, ALT+F4).
			mainMenu.AddNewMenuItem(topLevelMI, "&Open Events", new System.EventHandler(this.menuItemFileOpen_Click), FormLibrary.GetOpenIcon_16(), MenuShortcut.CtrlO);
			IMenuItem subMenuSaveEvents = mainMenu.AddNewMenuItem(topLevelMI, "&Save Events", new System.EventHandler(this.menuItemFileSave_Click), FormLibrary.GetSaveIcon_16(), MenuShortcut.CtrlS);

			mainMenu.AddMenuSeperator(topLevelMI);

			IMenuItem subMenuImport = mainMenu.AddNewMenuItem(topLevelMI, "&Import");
			mainMenu.AddNewMenuItem(subMenuImport, "&Events...", new System.EventHandler(this.menuItemFileImportEvents_Click));
			mainMenu.AddNewMenuItem(subMenuImport, "&Tasks...", new System.EventHandler(this.menuItemFileImportTasks_Click));

			mainMenu.AddMenuSeperator(topLevelMI);

			IMenuItem subMenuExport = mainMenu.AddNewMenuItem(topLevelMI, "&Export");
			mainMenu.AddNewMenuItem(subMenuExport, "&Events...", new System.EventHandler(this.menuItemFileExportEvents_Click));
			mainMenu.AddNewMenuItem(subMenuExport, "&Tasks...", new System.EventHandler(this.menuItemFileExportTasks_Click));

			mainMenu.AddMenuSeperator(topLevelMI);

			mainMenu.AddNewMenuItem(topLevelMI, "View &Reminders...", new System.EventHandler(this.menuItemFileShowReminders_Click), FormLibrary.ViewIcon_16());

			mainMenu.AddMenuSeperator(topLevelMI);

			mainMenu.AddNewMenuItem(topLevelMI, "&Exit", new System.EventHandler(this.menuItemFileExit_Click), FormLibrary.ExitIcon_16(), MenuShortcut.AltF4);

			// In read-only mode Save stays visible but disabled, matching the disabled toolbar
			// Save button.
			if (ApplicationModel.ReadOnlyMode)
			{
				subMenuSaveEvents.Enabled = false;
			}
		}

		private void LoadToolsMenu()
		{
			IMenuItem topLevelMI = this.mainMenu.AddTopLevelMenuItem("&Tools");
			mainMenu.AddNewMenuItem(topLevelMI, "&Calendar...", new System.EventHandler(this.menuItemToolsCalendar_Click), FormLibrary.CalendarIcon_16());
			mainMenu.AddNewMenuItem(topLevelMI, "&Date Calculator...", new System.EventHandler(this.menuItemToolsDateCalculator_Click), FormLibrary.DateCalculatorIcon_16());
			mainMenu.AddMenuSeperator(topLevelMI);
			mainMenu.AddNewMenuItem(topLevelMI, "&Task List...", new System.EventHandler(this.menuItemToolsTaskList_Click), FormLibrary.TaskListIcon_16());
            mainMenu.AddMenuSeperator(topLevelMI);
            IMenuItem subMenuOptions = mainMenu.AddNewMenuItem(topLevelMI, "&Options...", new System.EventHandler(this.menuItemToolsOptions_Click), FormLibrary.OptionsIcon_16());

			// Options is disabled in read-only mode, as is its toolbar button.
			if (ApplicationModel.ReadOnlyMode)
			{
				subMenuOptions.Enabled = false;
			}
		}

		private void LoadHelpMenu()
		{
			IMenuItem topLevelMI = this.mainMenu.AddTopLevelMenuItem("&Help");
			mainMenu.AddNewMenuItem(topLevelMI, "&Contents...", new System.EventHandler(this.menuItemHelpContents_Click));
			mainMenu.AddNewMenuItem(topLevelMI, "&Search...", new System.EventHandler(this.menuItemHelpSearch_Click));
			mainMenu.AddMenuSeperator(topLevelMI);
			mainMenu.AddNewMenuItem(topLevelMI, "&Registration...", new System.EventHandler(this.menuItemHelpRegistration_Click), FormLibrary.SecurityIcon_16());
			mainMenu.AddMenuSeperator(topLevelMI);
			mainMenu.AddNewMenuItem(topLevelMI, "Suggest a &feature...", new System.EventHandler(this.menuItemHelpSuggestAFeature_Click));
			mainMenu.AddMenuSeperator(topLevelMI);
			mainMenu.AddNewMenuItem(topLevelMI, "Check for &updates...", new System.EventHandler(this.menuItemHelpCheckForUpdates_Click), FormLibrary.InternetUpdateIcon_16());
			mainMenu.AddMenuSeperator(topLevelMI);
			mainMenu.AddNewMenuItem(topLevelMI, "&About", new System.EventHandler(this.menuItemHelpAbout_Click));
		}

		#endregion

		#region ToolBarAndImages

		private void LoadImages()
		{
			// Repeats the designer settings so the list holds 32-bit, 32 by 32 images whatever was
			// set before.
			this.imageListIcons.ColorDepth = ColorDepth.Depth32Bit;
			this.imageListIcons.ImageSize = new Size(32, 32);

			// Picks between two icon sets from IconFactory by an OS check; both branches add the
			// same ten icons in the same order.
			if (EnvironmentLibrary.GetIsWindowsXPOrSibling())
			{
				// The order is the index scheme used by CreateToolBarButtons: 0 file/open, 1 save,
				// 2 view/reminders, 3 calendar, 4 date calculator, 5 task list, 6 options, 7
				// registration, 8 updates, 9 close. Reordering these lines changes every button's
				// image.
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.FileIcon.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.SaveIcon.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.ViewIcon.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CalendarMonthIcon.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CalendarMultiweekIcon.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PropertiesIcon.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.GeneralOptionsIcon.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.SecurityIcon.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.InternetUpdateIcon.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CloseIcon.Handle));
			}
			else
			{
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.FileIcon_256.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.SaveIcon_256.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.ViewIcon_256.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CalendarMonthIcon_256.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CalendarMultiweekIcon_256.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PropertiesIcon_256.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.GeneralOptionsIcon_256.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.SecurityIcon_256.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.InternetUpdateIcon_256.Handle));
				this.imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CloseIcon_256.Handle));
			}

		}

		private void InitializeToolBar()
		{
			IUserInterfaceOptions userOptions = HomeAssistantApplication.UserOptions as IUserInterfaceOptions;

			// Chooses the toolbar class by appearance, in the same way InitializeMainMenu chooses
			// the menu.
			switch (userOptions.ApplicationAppearance)
			{
				case ApplicationAppearance.Standard:
					mainToolBar = new WindowsFormsToolBar();
					break;

				case ApplicationAppearance.Office2002 :
					mainToolBar = new SandBarToolBar();
					mainToolBar.SetCustomProperties(userOptions.ApplicationAppearance, userOptions.ColorScheme);
					break;

				case ApplicationAppearance.Office2003 :
					mainToolBar = new SandBarToolBar();
					mainToolBar.SetCustomProperties(userOptions.ApplicationAppearance, userOptions.ColorScheme);

					// As for the menu, the first custom property is taken as the background
					// colour.
					Color backgroundColor = (Color)((object[])mainToolBar.GetCustomProperties())[0];
                    
					this.BackColor = backgroundColor;
					break;
				default:
					break;
			}

			// Placed at the top of the form, 640 by 44, with 32-pixel buttons drawing from
			// imageListIcons.
			mainToolBar.InitializeToolBar(this, imageListIcons, new Point(0,0), new Size(640,44), new Size(32,32));

			CreateToolBarButtons();

			// Looked up by tag, so this must follow CreateToolBarButtons.
			if (ApplicationModel.ReadOnlyMode)
			{
				mainToolBar.GetToolBarItem("save").Enabled = false;
				mainToolBar.GetToolBarItem("options").Enabled = false;
			}
		}

		private void CreateToolBarButtons()
		{
			// One delegate serves every button; mainToolBar_ButtonClick tells them apart by tag.
			EventHandler toolBar_ButtonClick = new EventHandler(this.mainToolBar_ButtonClick);

			// The first argument is the image index in imageListIcons, the third is the tag
			// matched in mainToolBar_ButtonClick and used by GetToolBarItem.
			mainToolBar.AddNewToolBarItem(0, "Open (refresh) events (CTRL+O)", "open", toolBar_ButtonClick);
			mainToolBar.AddNewToolBarItem(1, "Save events (CTRL+S)", "save", toolBar_ButtonClick);
			mainToolBar.AddToolBarSeperator();
			mainToolBar.AddNewToolBarItem(2, "View your reminders", "check", toolBar_ButtonClick);
			mainToolBar.AddNewToolBarItem(3, "Open the event calendar", "calendar", toolBar_ButtonClick);
			mainToolBar.AddNewToolBarItem(4, "Open the date calculator", "datecalculator", toolBar_ButtonClick);
			mainToolBar.AddNewToolBarItem(5, "Open the task list", "tasks", toolBar_ButtonClick);
			mainToolBar.AddToolBarSeperator();
			mainToolBar.AddNewToolBarItem(6, "Edit the program options", "options", toolBar_ButtonClick);
			mainToolBar.AddToolBarSeperator();
			mainToolBar.AddNewToolBarItem(7, "View or edit registration details", "registration", toolBar_ButtonClick);
			mainToolBar.AddNewToolBarItem(8, "Check for program updates using the internet", "checkforupdates", toolBar_ButtonClick);
			// Tooltip left empty here; SetFormText fills it in with the application name.
			mainToolBar.AddNewToolBarItem(9, string.Empty, "close", toolBar_ButtonClick);
		}

		#endregion

		private void InitializeEvents()
		{
			// Every subscription here must have a matching removal in DisposeEvents.
			eventTypeTabControl.SelectedManagerChanged += new SelectedManagerChangedHandler(eventTypeTabControl_SelectedManagerChanged);
			HomeAssistantApplication.EventsChanged += new EventsChangedHandler(HomeAssistantApplication_EventsChanged);
			HomeAssistantApplication.RemindersRaised += new RemindersRaisedHandler(HomeAssistantApplication_RemindersRaised);
			HomeAssistantApplication.UserInterfaceOptionsChanged += new EventHandler(HomeAssistantApplication_UserInterfaceOptionsChanged);
			eventManagerControl.SortChanged += new EventHandler(eventManagerControl_SortChanged);
		}

		private void DisposeEvents()
		{
			// Removal with a fresh delegate works because delegates compare equal when target and
			// method match.
			eventTypeTabControl.SelectedManagerChanged -= new SelectedManagerChangedHandler(this.eventTypeTabControl_SelectedManagerChanged);
			HomeAssistantApplication.EventsChanged -= new EventsChangedHandler(this.HomeAssistantApplication_EventsChanged);
			HomeAssistantApplication.RemindersRaised -= new RemindersRaisedHandler(this.HomeAssistantApplication_RemindersRaised);
			HomeAssistantApplication.UserInterfaceOptionsChanged -= new EventHandler(this.HomeAssistantApplication_UserInterfaceOptionsChanged);
			eventManagerControl.SortChanged -= new EventHandler(this.eventManagerControl_SortChanged);
		}

		#endregion
		
		#region Business Methods

		private void ExecuteOpenCommand()
		{
			// Result of the load goes straight to a message display, which the model's settings
			// can suppress or extend with network warnings.
			FormLibrary.DisplayLoadMessage(ApplicationModel.LoadEvents(), ApplicationName, ApplicationModel.SupressLoadAndSaveMessages, ApplicationModel.WarnAboutNetworkProblems);
		}

		private void ExecuteSaveCommand()
		{
			// Passes false to SaveEvents, where the closing handler passes true.
			FormLibrary.DisplaySaveMessage(ApplicationModel.SaveEvents(false), ApplicationName, ApplicationModel.SupressLoadAndSaveMessages, ApplicationModel.WarnAboutNetworkProblems);
		}

		private void ExecuteImportEventsCommand()
		{
			ApplicationModel.ImportEvents(this);
		}

		private void ExecuteExportEventsCommand()
		{
			ApplicationModel.ExportEvents(this);
		}

		private void ExecuteImportTasksCommand()
		{
			ApplicationModel.ImportTasks(this);
		}

		private void ExecuteExportTasksCommand()
		{
			ApplicationModel.ExportTasks(this);
		}

		private void ExecuteShowRemindersCommand()
		{
			// The user's request passes true; the constructor and EventsChanged handler pass
			// false.
			ApplicationModel.CheckAllEvents(true);
		}

		private void ExecuteCalendarCommand()
		{
			ApplicationModel.ShowCalendarForm(this);
		}

		private void ExecuteDateCalculatorCommand()
		{
			ApplicationModel.ShowDateCalculator(this);
		}
	
		private void ExecuteOptionsCommand()
		{
			ApplicationModel.ShowUserOptionsDialog(this);
		}

		private void ExecuteExitCommand()
		{
			// Goes through the normal close path, so HomeAssistantMainForm_Closing can still save
			// or cancel.
			Close();
		}
		
		private void ExecuteFormHelpCommand()
		{
			ApplicationModel.PlayClickSound();
			// Opens this form's help topic given to the constructor, after a click sound.
			FormLibrary.DisplayHelpTopic(this.Handle, ApplicationName, HelpFileName, TopicHtmlFileName);
		}

		private void ExecuteHelpContentsCommand()
		{
			// These help calls take the window handle rather than the form.
			ApplicationModel.ShowHelpContents(this.Handle);
		}

		private void ExecuteHelpSearchCommand()
		{
			ApplicationModel.ShowHelpSearch(this.Handle);
		}

		private void ExecuteRegistrationCommand()
		{
			ApplicationModel.ShowRegistrationForm(this);
		}

		private void ExecuteSuggestAFeatureCommand()
		{
			ApplicationModel.SuggestAFeature();
		}

		private void ExecuteCheckForUpdatesCommand()
		{
			ApplicationModel.CheckForNewVersionManual(this);
		}

		private void ExecuteAboutCommand()
		{
			ApplicationModel.ShowAboutForm(this);
		}

		#endregion
						
		#region Properties

		/// <summary>
		/// Private wrapper over m_checkedForNewVersion; read and set only by the constructor and
		/// the Activated handler.
		/// </summary>
		private bool CheckedForNewVersion 
		{
			get 
			{
				return m_checkedForNewVersion; 
			}
			set 
			{
				m_checkedForNewVersion = value;
			}
		}

		#endregion		
	}
}
