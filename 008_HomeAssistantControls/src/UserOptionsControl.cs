/*
 * Presents the user's preferences for reminders, events, tasks, sounds, start up and network
 * synchronization on seven tabs, and keeps each control in step with three options objects through
 * Windows Forms data binding. A host creates the control and calls BindTo with the general,
 * interface and schedule options. It may later call RestoreOriginalState to roll the general
 * options back to the snapshot taken at binding time. Checkbox, radio-button and combo-box
 * handlers enable or disable the panels that depend on them. Colour pickers and file or folder
 * browsers write straight into the options objects and then refresh the display. Lazily built
 * choice lists feed the combo boxes, and disposal clears the bindings before releasing the child
 * components.
 */
namespace HomeAssistantControls
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using HomeAssistantLibrary;
	using WELBELIX.CommonLibrary;
	using WELBELIX.MenuFacade;
	using WELBELIX.TaskScheduler;
	using WELBELIX.CommonLibrary.Interfaces;
	using ApplicationAppearance = WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance;
	
	/// <summary>
	/// Holds no settings of its own, only references to the bound options objects and the cached
	/// choice lists, so an edit made in a control lands directly in one of those objects.
	/// </summary>
	public class UserOptionsControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox checkBoxCreateBackup;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.CheckBox checkBoxAudibleReminders;
		private System.Windows.Forms.CheckBox checkBoxToolBarClicks;
		private System.Windows.Forms.CheckBox checkBoxUsePublicEvents;
		private System.Windows.Forms.GroupBox groupBoxSound;
		private System.Windows.Forms.Button buttonTestSound;
		private System.Windows.Forms.Button buttonBrowseForSoundFile;
		private System.Windows.Forms.RadioButton radioButtonPlaySystemNotification;
		private System.Windows.Forms.RadioButton radioButtonPlaySoundFile;
		private System.Windows.Forms.Panel panelSoundControls;
		private System.Windows.Forms.Panel panelSoundFileControls;
		private System.Windows.Forms.TabControl tabControlOptions;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.TabPage tabPageSounds;
		private System.Windows.Forms.Button buttonTestSystemSound;
		private System.Windows.Forms.ComboBox comboBoxSystemSounds;
		private System.Windows.Forms.Panel panelSystemSoundControls;
		private System.Windows.Forms.GroupBox groupBoxVolume;
		private System.Windows.Forms.Button buttonVolume;
		private System.Windows.Forms.TextBox textBoxSoundFileText;
		private System.Windows.Forms.Label labelVolume;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.GroupBox groupBoxEventColors;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Label labelPublicEventColor;
		private System.Windows.Forms.Label labelPublicEventColorColor;
		private System.Windows.Forms.Button buttonPickPublicEventColor;
		private System.Windows.Forms.Label labelPrivateEventColorColor;
		private System.Windows.Forms.Label labelPrivateEventColor;
		private System.Windows.Forms.Button buttonPickPrivateEventColor;
		private System.Windows.Forms.Panel panelRowBackgroundColor;
		private System.Windows.Forms.Button buttonPickRowBackgroundColor;
		private System.Windows.Forms.Label labelRowBackgroundColorColor;
		private System.Windows.Forms.Label labelRowBackgroundColor;
		private System.Windows.Forms.CheckBox checkBoxUseAlternatingRowBackcolor;
		private System.Windows.Forms.CheckBox checkBoxDisplayBoldEvents;
		private System.Windows.Forms.CheckBox checkBoxSupressLoadAndSaveMessages;
		private System.Windows.Forms.CheckBox checkBoxSupressPrivateEventMessages;
		private System.Windows.Forms.GroupBox groupBoxGeneralOptions;
		private System.Windows.Forms.TabPage tabPageEvents;
		private System.Windows.Forms.GroupBox groupBoxEventOptions;
		private System.Windows.Forms.GroupBox groupBoxGridRowColors;
		private System.Windows.Forms.TabPage tabPageTasks;
		private System.Windows.Forms.GroupBox groupBoxTaskOptions;
		private System.Windows.Forms.CheckBox checkBoxDisplayBoldTasks;
		private System.Windows.Forms.GroupBox groupBoxTaskColors;
		private System.Windows.Forms.Button buttonPickHighColor;
		private System.Windows.Forms.Label labelHighColorColor;
		private System.Windows.Forms.Label labelHighColor;
		private System.Windows.Forms.Button buttonPickUberAllesColor;
		private System.Windows.Forms.Label labelUberAllesColorColor;
		private System.Windows.Forms.Label labelUberAllesColor;
		private System.Windows.Forms.Label labelLowColorColor;
		private System.Windows.Forms.Label labelLowColor;
		private System.Windows.Forms.Button buttonPickNormalColor;
		private System.Windows.Forms.Label labelNormalColorColor;
		private System.Windows.Forms.Label labelNormalColor;
		private System.Windows.Forms.Button buttonPickLowColor;
		private System.Windows.Forms.ComboBox comboBoxTaskPriority;
		private System.Windows.Forms.Label labelOrHigher;
		private System.Windows.Forms.Panel panelBoldTaskPriority;
		private System.Windows.Forms.CheckBox checkBoxAutoPurgeExpiredOnSave;
		private System.Windows.Forms.CheckBox checkBoxAllowTasksToRunIndependently;
		private System.Windows.Forms.CheckBox checkBoxStartTaskManager;
		private System.Windows.Forms.Label labelStartupOptions;
		private System.Windows.Forms.TabPage tabPageStartup;
		private System.Windows.Forms.GroupBox groupBoxTaskList;
		private System.Windows.Forms.TabPage tabPageNetwork;
		private System.Windows.Forms.Panel panelEventsNetworkLocation;
		private System.Windows.Forms.TextBox textBoxEventsNetworkLocation;
		private System.Windows.Forms.Button buttonBrowseForEventsNetworkLocation;
		private System.Windows.Forms.CheckBox checkBoxSynchronizeEventsToNetwork;
		private System.Windows.Forms.GroupBox groupBoxSystemDate;
		private System.Windows.Forms.Button buttonSystemDate;
		private System.Windows.Forms.Label labelSystemDate;
		private System.Windows.Forms.TextBox textBoxTasksNetworkLocation;
		private System.Windows.Forms.CheckBox checkBoxSynchronizeTasksToNetwork;
		private System.Windows.Forms.Panel panelTasksNetworkLocation;
		private System.Windows.Forms.Button buttonBrowseForTasksNetworkLocation;
		private System.Windows.Forms.GroupBox groupBoxNetworkLocations;
		private System.Windows.Forms.CheckBox checkBoxWarnAboutNetworkProblems;
		private System.Windows.Forms.GroupBox groupBoxSynchronization;
		private System.Windows.Forms.CheckBox checkBoxSynchronizeOffLineDeletes;
		private System.Windows.Forms.CheckBox checkBoxDisplayToolTips;
		private System.Windows.Forms.CheckBox checkBoxStartApplicationAtLogin;
		private System.Windows.Forms.Button buttonPickExpiredEventColor;
		private System.Windows.Forms.Label labelExpiredEventColorColor;
		private System.Windows.Forms.Label labelExpiredEventColor;
		private System.Windows.Forms.CheckBox checkBoxDisplayOverdueReminders;
		private System.Windows.Forms.Button buttonPickOverdueEventColor;
		private System.Windows.Forms.Label labelOverdueEventColorColor;
		private System.Windows.Forms.Label labelOverdueEventColor;
		private System.Windows.Forms.GroupBox groupBoxApplication;
		private System.Windows.Forms.TabPage tabPageReminders;
		private System.Windows.Forms.CheckBox checkBoxPerformEventCheckAtLogin;
		private System.Windows.Forms.GroupBox groupBoxReminderSchedule;
		private System.Windows.Forms.CheckBox checkBoxScheduleReminders;
		private System.Windows.Forms.DateTimePicker dateTimePickerStartTime;
		private System.Windows.Forms.Label labelEveryDays;
		private System.Windows.Forms.Label labelDays;
		private System.Windows.Forms.Label labelWeeksOn;
		private System.Windows.Forms.Label labelEveryWeeks;
		private System.Windows.Forms.CheckBox checkBoxMonday;
		private System.Windows.Forms.CheckBox checkBoxTuesday;
		private System.Windows.Forms.CheckBox checkBoxWednesday;
		private System.Windows.Forms.CheckBox checkBoxThursday;
		private System.Windows.Forms.CheckBox checkBoxFriday;
		private System.Windows.Forms.CheckBox checkBoxSaturday;
		private System.Windows.Forms.CheckBox checkBoxSunday;
		private System.Windows.Forms.Panel panelScheduleReminders;
		private System.Windows.Forms.TextBox textBoxDays;
		private System.Windows.Forms.ComboBox comboBoxScheduleReminders;
		private System.Windows.Forms.GroupBox groupBoxAppearance;
		private System.Windows.Forms.ComboBox comboBoxColorScheme;
		private System.Windows.Forms.Button buttonDueTodayEventColor;
		private System.Windows.Forms.Label labelDueTodayEventColorColor;
		private System.Windows.Forms.Label labelDueTodayEventColor;
		private System.Windows.Forms.Label labelEventColorsDescription;
		private System.Windows.Forms.Label labelBaseEventColors;
		private System.Windows.Forms.Label labelOverridingEventColors;
		private System.Windows.Forms.Label labelTaskColorsDescription;
		private System.Windows.Forms.Label labelColorScheme;
		private System.Windows.Forms.Label labelApplicationTheme;
		private System.Windows.Forms.ComboBox comboBoxApplicationTheme;
		private System.Windows.Forms.GroupBox groupBoxReminderOptions;
		private System.Windows.Forms.Label labelSeeRemindersTab;
		private System.Windows.Forms.Panel panelApplicationTheme;
		private System.Windows.Forms.Panel panelColorScheme;
		private System.Windows.Forms.Label labelAt;
		private System.Windows.Forms.GroupBox groupBoxWeeklySchedule;
		private System.Windows.Forms.GroupBox groupBoxDailySchedule;
		private System.Windows.Forms.CheckBox checkBoxAutomaticallyCheckForUpdates;
		private System.Windows.Forms.Label labelSynchronizeOffLineDeletesWarning;
		private System.Windows.Forms.TextBox textBoxWeeks;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//////////////////////////////////////////////////////////////////////////////////

		// local variables
		private IUserOptions m_userOptions = null;
		/// <summary>
		/// Snapshot of the general user options taken in BindTo and handed back to the same object
		/// by RestoreOriginalState. It stays null until BindTo runs.
		/// </summary>
		private IMemento m_originalState = null;
		/// <summary>
		/// Choice lists for the combo boxes. Each is built on first read by its property and reused
		/// after that, and each stays null until a combo box's DataSource binding reads it.
		/// </summary>
		private IList m_taskPriorityList = null;
		private IList m_taskTimeTriggerList = null;
		private IList m_applicationAppearanceList = null;
		private IList m_colorSchemeList = null;
		/// <summary>
		/// Appearance and colour settings. Colours are held as ARGB integers and converted with
		/// Color.FromArgb on the way in and ToArgb on the way out.
		/// </summary>
		private IUserInterfaceOptions m_userInterfaceOptions = null;
		private IList m_systemSoundsList = null;
		/// <summary>
		/// Schedule settings for automatic reminder checks. The start-time picker binds to this
		/// object only while the Reminders tab is selected.
		/// </summary>
		private IReminderScheduleOptions m_reminderScheduleOptions = null;

		//////////////////////////////////////////////////////////////////////////////////
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public UserOptionsControl()
		{
			// Order matters here: the designer code must create the tab pages and panels before
			// the next two calls recolour or disable them.
			InitializeComponent();
			InitializeTabColor();
			InitializeControlStatus();
		}

		//////////////////////////////////////////////////////////////////////////////////
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Bindings and child components are released only on an explicit dispose. On a
			// finalizer call (disposing false) managed objects are left alone.
			if( disposing )
			{
				// Clearing the bindings first detaches the bound controls from the options objects
				// before the child controls themselves are disposed.
				DisposeBindings();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//////////////////////////////////////////////////////////////////////////////////

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBoxUsePublicEvents = new System.Windows.Forms.CheckBox();
			this.checkBoxCreateBackup = new System.Windows.Forms.CheckBox();
			this.checkBoxToolBarClicks = new System.Windows.Forms.CheckBox();
			this.buttonBrowseForSoundFile = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.checkBoxAudibleReminders = new System.Windows.Forms.CheckBox();
			this.groupBoxSound = new System.Windows.Forms.GroupBox();
			this.panelSoundControls = new System.Windows.Forms.Panel();
			this.panelSystemSoundControls = new System.Windows.Forms.Panel();
			this.comboBoxSystemSounds = new System.Windows.Forms.ComboBox();
			this.buttonTestSystemSound = new System.Windows.Forms.Button();
			this.radioButtonPlaySystemNotification = new System.Windows.Forms.RadioButton();
			this.radioButtonPlaySoundFile = new System.Windows.Forms.RadioButton();
			this.panelSoundFileControls = new System.Windows.Forms.Panel();
			this.textBoxSoundFileText = new System.Windows.Forms.TextBox();
			this.buttonTestSound = new System.Windows.Forms.Button();
			this.groupBoxGeneralOptions = new System.Windows.Forms.GroupBox();
			this.checkBoxAutomaticallyCheckForUpdates = new System.Windows.Forms.CheckBox();
			this.checkBoxDisplayToolTips = new System.Windows.Forms.CheckBox();
			this.checkBoxSupressLoadAndSaveMessages = new System.Windows.Forms.CheckBox();
			this.tabControlOptions = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.groupBoxAppearance = new System.Windows.Forms.GroupBox();
			this.panelApplicationTheme = new System.Windows.Forms.Panel();
			this.comboBoxApplicationTheme = new System.Windows.Forms.ComboBox();
			this.labelApplicationTheme = new System.Windows.Forms.Label();
			this.panelColorScheme = new System.Windows.Forms.Panel();
			this.labelColorScheme = new System.Windows.Forms.Label();
			this.comboBoxColorScheme = new System.Windows.Forms.ComboBox();
			this.groupBoxSystemDate = new System.Windows.Forms.GroupBox();
			this.buttonSystemDate = new System.Windows.Forms.Button();
			this.labelSystemDate = new System.Windows.Forms.Label();
			this.groupBoxGridRowColors = new System.Windows.Forms.GroupBox();
			this.checkBoxUseAlternatingRowBackcolor = new System.Windows.Forms.CheckBox();
			this.panelRowBackgroundColor = new System.Windows.Forms.Panel();
			this.buttonPickRowBackgroundColor = new System.Windows.Forms.Button();
			this.labelRowBackgroundColorColor = new System.Windows.Forms.Label();
			this.labelRowBackgroundColor = new System.Windows.Forms.Label();
			this.tabPageEvents = new System.Windows.Forms.TabPage();
			this.groupBoxEventOptions = new System.Windows.Forms.GroupBox();
			this.checkBoxDisplayBoldEvents = new System.Windows.Forms.CheckBox();
			this.checkBoxSupressPrivateEventMessages = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoPurgeExpiredOnSave = new System.Windows.Forms.CheckBox();
			this.checkBoxDisplayOverdueReminders = new System.Windows.Forms.CheckBox();
			this.groupBoxEventColors = new System.Windows.Forms.GroupBox();
			this.labelOverridingEventColors = new System.Windows.Forms.Label();
			this.labelBaseEventColors = new System.Windows.Forms.Label();
			this.labelEventColorsDescription = new System.Windows.Forms.Label();
			this.buttonDueTodayEventColor = new System.Windows.Forms.Button();
			this.labelDueTodayEventColorColor = new System.Windows.Forms.Label();
			this.labelDueTodayEventColor = new System.Windows.Forms.Label();
			this.buttonPickOverdueEventColor = new System.Windows.Forms.Button();
			this.labelOverdueEventColorColor = new System.Windows.Forms.Label();
			this.labelOverdueEventColor = new System.Windows.Forms.Label();
			this.buttonPickExpiredEventColor = new System.Windows.Forms.Button();
			this.labelExpiredEventColorColor = new System.Windows.Forms.Label();
			this.labelExpiredEventColor = new System.Windows.Forms.Label();
			this.buttonPickPrivateEventColor = new System.Windows.Forms.Button();
			this.labelPrivateEventColorColor = new System.Windows.Forms.Label();
			this.labelPrivateEventColor = new System.Windows.Forms.Label();
			this.buttonPickPublicEventColor = new System.Windows.Forms.Button();
			this.labelPublicEventColorColor = new System.Windows.Forms.Label();
			this.labelPublicEventColor = new System.Windows.Forms.Label();
			this.tabPageTasks = new System.Windows.Forms.TabPage();
			this.groupBoxTaskColors = new System.Windows.Forms.GroupBox();
			this.labelTaskColorsDescription = new System.Windows.Forms.Label();
			this.buttonPickLowColor = new System.Windows.Forms.Button();
			this.labelLowColorColor = new System.Windows.Forms.Label();
			this.labelLowColor = new System.Windows.Forms.Label();
			this.buttonPickNormalColor = new System.Windows.Forms.Button();
			this.labelNormalColorColor = new System.Windows.Forms.Label();
			this.labelNormalColor = new System.Windows.Forms.Label();
			this.buttonPickHighColor = new System.Windows.Forms.Button();
			this.labelHighColorColor = new System.Windows.Forms.Label();
			this.labelHighColor = new System.Windows.Forms.Label();
			this.buttonPickUberAllesColor = new System.Windows.Forms.Button();
			this.labelUberAllesColorColor = new System.Windows.Forms.Label();
			this.labelUberAllesColor = new System.Windows.Forms.Label();
			this.groupBoxTaskOptions = new System.Windows.Forms.GroupBox();
			this.panelBoldTaskPriority = new System.Windows.Forms.Panel();
			this.labelOrHigher = new System.Windows.Forms.Label();
			this.comboBoxTaskPriority = new System.Windows.Forms.ComboBox();
			this.checkBoxDisplayBoldTasks = new System.Windows.Forms.CheckBox();
			this.tabPageSounds = new System.Windows.Forms.TabPage();
			this.groupBoxVolume = new System.Windows.Forms.GroupBox();
			this.labelVolume = new System.Windows.Forms.Label();
			this.buttonVolume = new System.Windows.Forms.Button();
			this.tabPageStartup = new System.Windows.Forms.TabPage();
			this.groupBoxApplication = new System.Windows.Forms.GroupBox();
			this.labelSeeRemindersTab = new System.Windows.Forms.Label();
			this.checkBoxStartApplicationAtLogin = new System.Windows.Forms.CheckBox();
			this.groupBoxTaskList = new System.Windows.Forms.GroupBox();
			this.labelStartupOptions = new System.Windows.Forms.Label();
			this.checkBoxStartTaskManager = new System.Windows.Forms.CheckBox();
			this.checkBoxAllowTasksToRunIndependently = new System.Windows.Forms.CheckBox();
			this.tabPageReminders = new System.Windows.Forms.TabPage();
			this.groupBoxReminderOptions = new System.Windows.Forms.GroupBox();
			this.checkBoxPerformEventCheckAtLogin = new System.Windows.Forms.CheckBox();
			this.groupBoxReminderSchedule = new System.Windows.Forms.GroupBox();
			this.checkBoxScheduleReminders = new System.Windows.Forms.CheckBox();
			this.panelScheduleReminders = new System.Windows.Forms.Panel();
			this.labelAt = new System.Windows.Forms.Label();
			this.comboBoxScheduleReminders = new System.Windows.Forms.ComboBox();
			this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
			this.groupBoxDailySchedule = new System.Windows.Forms.GroupBox();
			this.textBoxDays = new System.Windows.Forms.TextBox();
			this.labelDays = new System.Windows.Forms.Label();
			this.labelEveryDays = new System.Windows.Forms.Label();
			this.groupBoxWeeklySchedule = new System.Windows.Forms.GroupBox();
			this.textBoxWeeks = new System.Windows.Forms.TextBox();
			this.checkBoxSunday = new System.Windows.Forms.CheckBox();
			this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
			this.checkBoxFriday = new System.Windows.Forms.CheckBox();
			this.checkBoxThursday = new System.Windows.Forms.CheckBox();
			this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
			this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
			this.checkBoxMonday = new System.Windows.Forms.CheckBox();
			this.labelWeeksOn = new System.Windows.Forms.Label();
			this.labelEveryWeeks = new System.Windows.Forms.Label();
			this.tabPageNetwork = new System.Windows.Forms.TabPage();
			this.groupBoxSynchronization = new System.Windows.Forms.GroupBox();
			this.labelSynchronizeOffLineDeletesWarning = new System.Windows.Forms.Label();
			this.checkBoxSynchronizeOffLineDeletes = new System.Windows.Forms.CheckBox();
			this.checkBoxWarnAboutNetworkProblems = new System.Windows.Forms.CheckBox();
			this.groupBoxNetworkLocations = new System.Windows.Forms.GroupBox();
			this.panelTasksNetworkLocation = new System.Windows.Forms.Panel();
			this.textBoxTasksNetworkLocation = new System.Windows.Forms.TextBox();
			this.buttonBrowseForTasksNetworkLocation = new System.Windows.Forms.Button();
			this.checkBoxSynchronizeTasksToNetwork = new System.Windows.Forms.CheckBox();
			this.panelEventsNetworkLocation = new System.Windows.Forms.Panel();
			this.textBoxEventsNetworkLocation = new System.Windows.Forms.TextBox();
			this.buttonBrowseForEventsNetworkLocation = new System.Windows.Forms.Button();
			this.checkBoxSynchronizeEventsToNetwork = new System.Windows.Forms.CheckBox();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.groupBoxSound.SuspendLayout();
			this.panelSoundControls.SuspendLayout();
			this.panelSystemSoundControls.SuspendLayout();
			this.panelSoundFileControls.SuspendLayout();
			this.groupBoxGeneralOptions.SuspendLayout();
			this.tabControlOptions.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.groupBoxAppearance.SuspendLayout();
			this.panelApplicationTheme.SuspendLayout();
			this.panelColorScheme.SuspendLayout();
			this.groupBoxSystemDate.SuspendLayout();
			this.groupBoxGridRowColors.SuspendLayout();
			this.panelRowBackgroundColor.SuspendLayout();
			this.tabPageEvents.SuspendLayout();
			this.groupBoxEventOptions.SuspendLayout();
			this.groupBoxEventColors.SuspendLayout();
			this.tabPageTasks.SuspendLayout();
			this.groupBoxTaskColors.SuspendLayout();
			this.groupBoxTaskOptions.SuspendLayout();
			this.panelBoldTaskPriority.SuspendLayout();
			this.tabPageSounds.SuspendLayout();
			this.groupBoxVolume.SuspendLayout();
			this.tabPageStartup.SuspendLayout();
			this.groupBoxApplication.SuspendLayout();
			this.groupBoxTaskList.SuspendLayout();
			this.tabPageReminders.SuspendLayout();
			this.groupBoxReminderOptions.SuspendLayout();
			this.groupBoxReminderSchedule.SuspendLayout();
			this.panelScheduleReminders.SuspendLayout();
			this.groupBoxDailySchedule.SuspendLayout();
			this.groupBoxWeeklySchedule.SuspendLayout();
			this.tabPageNetwork.SuspendLayout();
			this.groupBoxSynchronization.SuspendLayout();
			this.groupBoxNetworkLocations.SuspendLayout();
			this.panelTasksNetworkLocation.SuspendLayout();
			this.panelEventsNetworkLocation.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxUsePublicEvents
			// 
			this.checkBoxUsePublicEvents.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxUsePublicEvents.Location = new System.Drawing.Point(16, 24);
			this.checkBoxUsePublicEvents.Name = "checkBoxUsePublicEvents";
			this.checkBoxUsePublicEvents.Size = new System.Drawing.Size(280, 16);
			this.checkBoxUsePublicEvents.TabIndex = 0;
			this.checkBoxUsePublicEvents.Text = "Default &new events to public (shared)";
			// 
			// checkBoxCreateBackup
			// 
			this.checkBoxCreateBackup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxCreateBackup.Location = new System.Drawing.Point(16, 24);
			this.checkBoxCreateBackup.Name = "checkBoxCreateBackup";
			this.checkBoxCreateBackup.Size = new System.Drawing.Size(272, 16);
			this.checkBoxCreateBackup.TabIndex = 0;
			this.checkBoxCreateBackup.Text = "&Make a backup of my reminders  (*.bak)";
			// 
			// checkBoxToolBarClicks
			// 
			this.checkBoxToolBarClicks.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxToolBarClicks.Location = new System.Drawing.Point(16, 24);
			this.checkBoxToolBarClicks.Name = "checkBoxToolBarClicks";
			this.checkBoxToolBarClicks.Size = new System.Drawing.Size(272, 16);
			this.checkBoxToolBarClicks.TabIndex = 0;
			this.checkBoxToolBarClicks.Text = "&Make a sound when I click the toolbar and menus";
			// 
			// buttonBrowseForSoundFile
			// 
			this.buttonBrowseForSoundFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBrowseForSoundFile.Location = new System.Drawing.Point(168, 0);
			this.buttonBrowseForSoundFile.Name = "buttonBrowseForSoundFile";
			this.buttonBrowseForSoundFile.Size = new System.Drawing.Size(80, 24);
			this.buttonBrowseForSoundFile.TabIndex = 1;
			this.buttonBrowseForSoundFile.Text = "&Browse...";
			this.buttonBrowseForSoundFile.Click += new System.EventHandler(this.buttonBrowseForSoundFile_Click);
			// 
			// checkBoxAudibleReminders
			// 
			this.checkBoxAudibleReminders.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxAudibleReminders.Location = new System.Drawing.Point(16, 48);
			this.checkBoxAudibleReminders.Name = "checkBoxAudibleReminders";
			this.checkBoxAudibleReminders.Size = new System.Drawing.Size(272, 16);
			this.checkBoxAudibleReminders.TabIndex = 1;
			this.checkBoxAudibleReminders.Text = "&Play a sound when displaying reminders";
			this.checkBoxAudibleReminders.CheckedChanged += new System.EventHandler(this.checkBoxAudibleReminders_CheckedChanged);
			// 
			// groupBoxSound
			// 
			this.groupBoxSound.Controls.Add(this.checkBoxAudibleReminders);
			this.groupBoxSound.Controls.Add(this.checkBoxToolBarClicks);
			this.groupBoxSound.Controls.Add(this.panelSoundControls);
			this.groupBoxSound.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSound.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxSound.Location = new System.Drawing.Point(8, 8);
			this.groupBoxSound.Name = "groupBoxSound";
			this.groupBoxSound.Size = new System.Drawing.Size(304, 240);
			this.groupBoxSound.TabIndex = 0;
			this.groupBoxSound.TabStop = false;
			this.groupBoxSound.Text = "Sounds:";
			// 
			// panelSoundControls
			// 
			this.panelSoundControls.Controls.Add(this.panelSystemSoundControls);
			this.panelSoundControls.Controls.Add(this.radioButtonPlaySystemNotification);
			this.panelSoundControls.Controls.Add(this.radioButtonPlaySoundFile);
			this.panelSoundControls.Controls.Add(this.panelSoundFileControls);
			this.panelSoundControls.Enabled = false;
			this.panelSoundControls.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panelSoundControls.Location = new System.Drawing.Point(16, 72);
			this.panelSoundControls.Name = "panelSoundControls";
			this.panelSoundControls.Size = new System.Drawing.Size(280, 160);
			this.panelSoundControls.TabIndex = 2;
			// 
			// panelSystemSoundControls
			// 
			this.panelSystemSoundControls.Controls.Add(this.comboBoxSystemSounds);
			this.panelSystemSoundControls.Controls.Add(this.buttonTestSystemSound);
			this.panelSystemSoundControls.Enabled = false;
			this.panelSystemSoundControls.Location = new System.Drawing.Point(24, 32);
			this.panelSystemSoundControls.Name = "panelSystemSoundControls";
			this.panelSystemSoundControls.Size = new System.Drawing.Size(248, 24);
			this.panelSystemSoundControls.TabIndex = 1;
			// 
			// comboBoxSystemSounds
			// 
			this.comboBoxSystemSounds.Location = new System.Drawing.Point(0, 0);
			this.comboBoxSystemSounds.Name = "comboBoxSystemSounds";
			this.comboBoxSystemSounds.Size = new System.Drawing.Size(160, 21);
			this.comboBoxSystemSounds.TabIndex = 0;
			// 
			// buttonTestSystemSound
			// 
			this.buttonTestSystemSound.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonTestSystemSound.Location = new System.Drawing.Point(168, 0);
			this.buttonTestSystemSound.Name = "buttonTestSystemSound";
			this.buttonTestSystemSound.Size = new System.Drawing.Size(80, 24);
			this.buttonTestSystemSound.TabIndex = 1;
			this.buttonTestSystemSound.Text = "T&est Sound";
			this.buttonTestSystemSound.Click += new System.EventHandler(this.buttonTestSystemSound_Click);
			// 
			// radioButtonPlaySystemNotification
			// 
			this.radioButtonPlaySystemNotification.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonPlaySystemNotification.Location = new System.Drawing.Point(8, 8);
			this.radioButtonPlaySystemNotification.Name = "radioButtonPlaySystemNotification";
			this.radioButtonPlaySystemNotification.Size = new System.Drawing.Size(248, 16);
			this.radioButtonPlaySystemNotification.TabIndex = 0;
			this.radioButtonPlaySystemNotification.Text = "Play &system notification sound";
			this.radioButtonPlaySystemNotification.CheckedChanged += new System.EventHandler(this.radioButtonPlaySystemNotification_CheckedChanged);
			// 
			// radioButtonPlaySoundFile
			// 
			this.radioButtonPlaySoundFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonPlaySoundFile.Location = new System.Drawing.Point(8, 72);
			this.radioButtonPlaySoundFile.Name = "radioButtonPlaySoundFile";
			this.radioButtonPlaySoundFile.Size = new System.Drawing.Size(248, 16);
			this.radioButtonPlaySoundFile.TabIndex = 2;
			this.radioButtonPlaySoundFile.Text = "Play the specified sound &file";
			this.radioButtonPlaySoundFile.CheckedChanged += new System.EventHandler(this.radioButtonPlaySoundFile_CheckedChanged);
			// 
			// panelSoundFileControls
			// 
			this.panelSoundFileControls.Controls.Add(this.textBoxSoundFileText);
			this.panelSoundFileControls.Controls.Add(this.buttonBrowseForSoundFile);
			this.panelSoundFileControls.Controls.Add(this.buttonTestSound);
			this.panelSoundFileControls.Enabled = false;
			this.panelSoundFileControls.Location = new System.Drawing.Point(24, 96);
			this.panelSoundFileControls.Name = "panelSoundFileControls";
			this.panelSoundFileControls.Size = new System.Drawing.Size(248, 56);
			this.panelSoundFileControls.TabIndex = 3;
			// 
			// textBoxSoundFileText
			// 
			this.textBoxSoundFileText.Location = new System.Drawing.Point(0, 0);
			this.textBoxSoundFileText.Name = "textBoxSoundFileText";
			this.textBoxSoundFileText.Size = new System.Drawing.Size(160, 21);
			this.textBoxSoundFileText.TabIndex = 0;
			this.textBoxSoundFileText.Text = "";
			// 
			// buttonTestSound
			// 
			this.buttonTestSound.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonTestSound.Location = new System.Drawing.Point(168, 32);
			this.buttonTestSound.Name = "buttonTestSound";
			this.buttonTestSound.Size = new System.Drawing.Size(80, 24);
			this.buttonTestSound.TabIndex = 2;
			this.buttonTestSound.Text = "&Test Sound";
			this.buttonTestSound.Click += new System.EventHandler(this.buttonTestSound_Click);
			// 
			// groupBoxGeneralOptions
			// 
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxAutomaticallyCheckForUpdates);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxDisplayToolTips);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxCreateBackup);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxSupressLoadAndSaveMessages);
			this.groupBoxGeneralOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxGeneralOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxGeneralOptions.Location = new System.Drawing.Point(8, 8);
			this.groupBoxGeneralOptions.Name = "groupBoxGeneralOptions";
			this.groupBoxGeneralOptions.Size = new System.Drawing.Size(304, 128);
			this.groupBoxGeneralOptions.TabIndex = 0;
			this.groupBoxGeneralOptions.TabStop = false;
			this.groupBoxGeneralOptions.Text = "General Options:";
			// 
			// checkBoxAutomaticallyCheckForUpdates
			// 
			this.checkBoxAutomaticallyCheckForUpdates.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxAutomaticallyCheckForUpdates.Location = new System.Drawing.Point(16, 96);
			this.checkBoxAutomaticallyCheckForUpdates.Name = "checkBoxAutomaticallyCheckForUpdates";
			this.checkBoxAutomaticallyCheckForUpdates.Size = new System.Drawing.Size(272, 16);
			this.checkBoxAutomaticallyCheckForUpdates.TabIndex = 3;
			this.checkBoxAutomaticallyCheckForUpdates.Text = "&Automatically check for updates";
			// 
			// checkBoxDisplayToolTips
			// 
			this.checkBoxDisplayToolTips.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxDisplayToolTips.Location = new System.Drawing.Point(16, 72);
			this.checkBoxDisplayToolTips.Name = "checkBoxDisplayToolTips";
			this.checkBoxDisplayToolTips.Size = new System.Drawing.Size(272, 16);
			this.checkBoxDisplayToolTips.TabIndex = 2;
			this.checkBoxDisplayToolTips.Text = "Display &tooltips in lists";
			// 
			// checkBoxSupressLoadAndSaveMessages
			// 
			this.checkBoxSupressLoadAndSaveMessages.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSupressLoadAndSaveMessages.Location = new System.Drawing.Point(16, 48);
			this.checkBoxSupressLoadAndSaveMessages.Name = "checkBoxSupressLoadAndSaveMessages";
			this.checkBoxSupressLoadAndSaveMessages.Size = new System.Drawing.Size(272, 16);
			this.checkBoxSupressLoadAndSaveMessages.TabIndex = 1;
			this.checkBoxSupressLoadAndSaveMessages.Text = "&Supress load and save success messages";
			// 
			// tabControlOptions
			// 
			this.tabControlOptions.Controls.Add(this.tabPageGeneral);
			this.tabControlOptions.Controls.Add(this.tabPageEvents);
			this.tabControlOptions.Controls.Add(this.tabPageTasks);
			this.tabControlOptions.Controls.Add(this.tabPageSounds);
			this.tabControlOptions.Controls.Add(this.tabPageStartup);
			this.tabControlOptions.Controls.Add(this.tabPageReminders);
			this.tabControlOptions.Controls.Add(this.tabPageNetwork);
			this.tabControlOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabControlOptions.Location = new System.Drawing.Point(8, 8);
			this.tabControlOptions.Name = "tabControlOptions";
			this.tabControlOptions.SelectedIndex = 0;
			this.tabControlOptions.Size = new System.Drawing.Size(640, 336);
			this.tabControlOptions.TabIndex = 0;
			this.tabControlOptions.SelectedIndexChanged += new System.EventHandler(this.tabControlOptions_SelectedIndexChanged);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tabPageGeneral.Controls.Add(this.groupBoxAppearance);
			this.tabPageGeneral.Controls.Add(this.groupBoxSystemDate);
			this.tabPageGeneral.Controls.Add(this.groupBoxGeneralOptions);
			this.tabPageGeneral.Controls.Add(this.groupBoxGridRowColors);
			this.tabPageGeneral.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Size = new System.Drawing.Size(632, 310);
			this.tabPageGeneral.TabIndex = 0;
			this.tabPageGeneral.Text = "General";
			// 
			// groupBoxAppearance
			// 
			this.groupBoxAppearance.Controls.Add(this.panelApplicationTheme);
			this.groupBoxAppearance.Controls.Add(this.panelColorScheme);
			this.groupBoxAppearance.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxAppearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxAppearance.Location = new System.Drawing.Point(8, 144);
			this.groupBoxAppearance.Name = "groupBoxAppearance";
			this.groupBoxAppearance.Size = new System.Drawing.Size(304, 128);
			this.groupBoxAppearance.TabIndex = 1;
			this.groupBoxAppearance.TabStop = false;
			this.groupBoxAppearance.Text = "Appearance:";
			// 
			// panelApplicationTheme
			// 
			this.panelApplicationTheme.Controls.Add(this.comboBoxApplicationTheme);
			this.panelApplicationTheme.Controls.Add(this.labelApplicationTheme);
			this.panelApplicationTheme.Location = new System.Drawing.Point(16, 24);
			this.panelApplicationTheme.Name = "panelApplicationTheme";
			this.panelApplicationTheme.Size = new System.Drawing.Size(160, 40);
			this.panelApplicationTheme.TabIndex = 0;
			// 
			// comboBoxApplicationTheme
			// 
			this.comboBoxApplicationTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxApplicationTheme.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxApplicationTheme.Location = new System.Drawing.Point(0, 16);
			this.comboBoxApplicationTheme.Name = "comboBoxApplicationTheme";
			this.comboBoxApplicationTheme.Size = new System.Drawing.Size(152, 21);
			this.comboBoxApplicationTheme.TabIndex = 1;
			this.comboBoxApplicationTheme.SelectedIndexChanged += new System.EventHandler(this.comboBoxApplicationTheme_SelectedIndexChanged);
			// 
			// labelApplicationTheme
			// 
			this.labelApplicationTheme.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelApplicationTheme.Location = new System.Drawing.Point(0, 0);
			this.labelApplicationTheme.Name = "labelApplicationTheme";
			this.labelApplicationTheme.Size = new System.Drawing.Size(152, 16);
			this.labelApplicationTheme.TabIndex = 0;
			this.labelApplicationTheme.Text = "Application theme:";
			// 
			// panelColorScheme
			// 
			this.panelColorScheme.Controls.Add(this.labelColorScheme);
			this.panelColorScheme.Controls.Add(this.comboBoxColorScheme);
			this.panelColorScheme.Location = new System.Drawing.Point(16, 72);
			this.panelColorScheme.Name = "panelColorScheme";
			this.panelColorScheme.Size = new System.Drawing.Size(160, 40);
			this.panelColorScheme.TabIndex = 1;
			// 
			// labelColorScheme
			// 
			this.labelColorScheme.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelColorScheme.Location = new System.Drawing.Point(0, 0);
			this.labelColorScheme.Name = "labelColorScheme";
			this.labelColorScheme.Size = new System.Drawing.Size(160, 16);
			this.labelColorScheme.TabIndex = 0;
			this.labelColorScheme.Text = "Office 2003 Color scheme:";
			// 
			// comboBoxColorScheme
			// 
			this.comboBoxColorScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxColorScheme.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxColorScheme.Location = new System.Drawing.Point(0, 16);
			this.comboBoxColorScheme.Name = "comboBoxColorScheme";
			this.comboBoxColorScheme.Size = new System.Drawing.Size(152, 21);
			this.comboBoxColorScheme.TabIndex = 1;
			// 
			// groupBoxSystemDate
			// 
			this.groupBoxSystemDate.Controls.Add(this.buttonSystemDate);
			this.groupBoxSystemDate.Controls.Add(this.labelSystemDate);
			this.groupBoxSystemDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSystemDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxSystemDate.Location = new System.Drawing.Point(320, 144);
			this.groupBoxSystemDate.Name = "groupBoxSystemDate";
			this.groupBoxSystemDate.Size = new System.Drawing.Size(304, 128);
			this.groupBoxSystemDate.TabIndex = 3;
			this.groupBoxSystemDate.TabStop = false;
			this.groupBoxSystemDate.Text = "System Date:";
			// 
			// buttonSystemDate
			// 
			this.buttonSystemDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSystemDate.Location = new System.Drawing.Point(192, 24);
			this.buttonSystemDate.Name = "buttonSystemDate";
			this.buttonSystemDate.Size = new System.Drawing.Size(96, 24);
			this.buttonSystemDate.TabIndex = 1;
			this.buttonSystemDate.Text = "&System Date...";
			this.buttonSystemDate.Click += new System.EventHandler(this.buttonSystemDate_Click);
			// 
			// labelSystemDate
			// 
			this.labelSystemDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSystemDate.Location = new System.Drawing.Point(16, 24);
			this.labelSystemDate.Name = "labelSystemDate";
			this.labelSystemDate.Size = new System.Drawing.Size(168, 40);
			this.labelSystemDate.TabIndex = 0;
			this.labelSystemDate.Text = "You can change the system date by clicking on this button";
			// 
			// groupBoxGridRowColors
			// 
			this.groupBoxGridRowColors.Controls.Add(this.checkBoxUseAlternatingRowBackcolor);
			this.groupBoxGridRowColors.Controls.Add(this.panelRowBackgroundColor);
			this.groupBoxGridRowColors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxGridRowColors.Location = new System.Drawing.Point(320, 8);
			this.groupBoxGridRowColors.Name = "groupBoxGridRowColors";
			this.groupBoxGridRowColors.Size = new System.Drawing.Size(304, 128);
			this.groupBoxGridRowColors.TabIndex = 2;
			this.groupBoxGridRowColors.TabStop = false;
			this.groupBoxGridRowColors.Text = "Grid Row Colors:";
			// 
			// checkBoxUseAlternatingRowBackcolor
			// 
			this.checkBoxUseAlternatingRowBackcolor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxUseAlternatingRowBackcolor.Location = new System.Drawing.Point(16, 24);
			this.checkBoxUseAlternatingRowBackcolor.Name = "checkBoxUseAlternatingRowBackcolor";
			this.checkBoxUseAlternatingRowBackcolor.Size = new System.Drawing.Size(264, 16);
			this.checkBoxUseAlternatingRowBackcolor.TabIndex = 0;
			this.checkBoxUseAlternatingRowBackcolor.Text = "&Fill the background of every second row";
			this.checkBoxUseAlternatingRowBackcolor.CheckedChanged += new System.EventHandler(this.checkBoxUseAlternatingRowBackcolor_CheckedChanged);
			// 
			// panelRowBackgroundColor
			// 
			this.panelRowBackgroundColor.Controls.Add(this.buttonPickRowBackgroundColor);
			this.panelRowBackgroundColor.Controls.Add(this.labelRowBackgroundColorColor);
			this.panelRowBackgroundColor.Controls.Add(this.labelRowBackgroundColor);
			this.panelRowBackgroundColor.Enabled = false;
			this.panelRowBackgroundColor.Location = new System.Drawing.Point(32, 48);
			this.panelRowBackgroundColor.Name = "panelRowBackgroundColor";
			this.panelRowBackgroundColor.Size = new System.Drawing.Size(256, 32);
			this.panelRowBackgroundColor.TabIndex = 1;
			// 
			// buttonPickRowBackgroundColor
			// 
			this.buttonPickRowBackgroundColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPickRowBackgroundColor.Location = new System.Drawing.Point(176, 0);
			this.buttonPickRowBackgroundColor.Name = "buttonPickRowBackgroundColor";
			this.buttonPickRowBackgroundColor.Size = new System.Drawing.Size(80, 24);
			this.buttonPickRowBackgroundColor.TabIndex = 2;
			this.buttonPickRowBackgroundColor.Text = "&Pick...";
			this.buttonPickRowBackgroundColor.Click += new System.EventHandler(this.buttonPickRowBackgroundColor_Click);
			// 
			// labelRowBackgroundColorColor
			// 
			this.labelRowBackgroundColorColor.BackColor = System.Drawing.Color.Red;
			this.labelRowBackgroundColorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelRowBackgroundColorColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelRowBackgroundColorColor.Location = new System.Drawing.Point(128, 0);
			this.labelRowBackgroundColorColor.Name = "labelRowBackgroundColorColor";
			this.labelRowBackgroundColorColor.Size = new System.Drawing.Size(32, 24);
			this.labelRowBackgroundColorColor.TabIndex = 1;
			// 
			// labelRowBackgroundColor
			// 
			this.labelRowBackgroundColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelRowBackgroundColor.Location = new System.Drawing.Point(0, 4);
			this.labelRowBackgroundColor.Name = "labelRowBackgroundColor";
			this.labelRowBackgroundColor.Size = new System.Drawing.Size(120, 24);
			this.labelRowBackgroundColor.TabIndex = 0;
			this.labelRowBackgroundColor.Text = "Use this color";
			this.labelRowBackgroundColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tabPageEvents
			// 
			this.tabPageEvents.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tabPageEvents.Controls.Add(this.groupBoxEventOptions);
			this.tabPageEvents.Controls.Add(this.groupBoxEventColors);
			this.tabPageEvents.Location = new System.Drawing.Point(4, 22);
			this.tabPageEvents.Name = "tabPageEvents";
			this.tabPageEvents.Size = new System.Drawing.Size(632, 310);
			this.tabPageEvents.TabIndex = 3;
			this.tabPageEvents.Text = "Events";
			// 
			// groupBoxEventOptions
			// 
			this.groupBoxEventOptions.Controls.Add(this.checkBoxDisplayBoldEvents);
			this.groupBoxEventOptions.Controls.Add(this.checkBoxSupressPrivateEventMessages);
			this.groupBoxEventOptions.Controls.Add(this.checkBoxUsePublicEvents);
			this.groupBoxEventOptions.Controls.Add(this.checkBoxAutoPurgeExpiredOnSave);
			this.groupBoxEventOptions.Controls.Add(this.checkBoxDisplayOverdueReminders);
			this.groupBoxEventOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxEventOptions.Location = new System.Drawing.Point(8, 8);
			this.groupBoxEventOptions.Name = "groupBoxEventOptions";
			this.groupBoxEventOptions.Size = new System.Drawing.Size(304, 288);
			this.groupBoxEventOptions.TabIndex = 0;
			this.groupBoxEventOptions.TabStop = false;
			this.groupBoxEventOptions.Text = "Event Options:";
			// 
			// checkBoxDisplayBoldEvents
			// 
			this.checkBoxDisplayBoldEvents.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxDisplayBoldEvents.Location = new System.Drawing.Point(16, 48);
			this.checkBoxDisplayBoldEvents.Name = "checkBoxDisplayBoldEvents";
			this.checkBoxDisplayBoldEvents.Size = new System.Drawing.Size(280, 16);
			this.checkBoxDisplayBoldEvents.TabIndex = 1;
			this.checkBoxDisplayBoldEvents.Text = "&Display current events (active reminders) in bold";
			// 
			// checkBoxSupressPrivateEventMessages
			// 
			this.checkBoxSupressPrivateEventMessages.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSupressPrivateEventMessages.Location = new System.Drawing.Point(16, 72);
			this.checkBoxSupressPrivateEventMessages.Name = "checkBoxSupressPrivateEventMessages";
			this.checkBoxSupressPrivateEventMessages.Size = new System.Drawing.Size(280, 16);
			this.checkBoxSupressPrivateEventMessages.TabIndex = 2;
			this.checkBoxSupressPrivateEventMessages.Text = "Supress &messages about making events private";
			// 
			// checkBoxAutoPurgeExpiredOnSave
			// 
			this.checkBoxAutoPurgeExpiredOnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxAutoPurgeExpiredOnSave.Location = new System.Drawing.Point(16, 120);
			this.checkBoxAutoPurgeExpiredOnSave.Name = "checkBoxAutoPurgeExpiredOnSave";
			this.checkBoxAutoPurgeExpiredOnSave.Size = new System.Drawing.Size(280, 16);
			this.checkBoxAutoPurgeExpiredOnSave.TabIndex = 4;
			this.checkBoxAutoPurgeExpiredOnSave.Text = "&Automatically purge expired events on save";
			// 
			// checkBoxDisplayOverdueReminders
			// 
			this.checkBoxDisplayOverdueReminders.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxDisplayOverdueReminders.Location = new System.Drawing.Point(16, 96);
			this.checkBoxDisplayOverdueReminders.Name = "checkBoxDisplayOverdueReminders";
			this.checkBoxDisplayOverdueReminders.Size = new System.Drawing.Size(280, 16);
			this.checkBoxDisplayOverdueReminders.TabIndex = 3;
			this.checkBoxDisplayOverdueReminders.Text = "Display &reminders for overdue events";
			// 
			// groupBoxEventColors
			// 
			this.groupBoxEventColors.Controls.Add(this.labelOverridingEventColors);
			this.groupBoxEventColors.Controls.Add(this.labelBaseEventColors);
			this.groupBoxEventColors.Controls.Add(this.labelEventColorsDescription);
			this.groupBoxEventColors.Controls.Add(this.buttonDueTodayEventColor);
			this.groupBoxEventColors.Controls.Add(this.labelDueTodayEventColorColor);
			this.groupBoxEventColors.Controls.Add(this.labelDueTodayEventColor);
			this.groupBoxEventColors.Controls.Add(this.buttonPickOverdueEventColor);
			this.groupBoxEventColors.Controls.Add(this.labelOverdueEventColorColor);
			this.groupBoxEventColors.Controls.Add(this.labelOverdueEventColor);
			this.groupBoxEventColors.Controls.Add(this.buttonPickExpiredEventColor);
			this.groupBoxEventColors.Controls.Add(this.labelExpiredEventColorColor);
			this.groupBoxEventColors.Controls.Add(this.labelExpiredEventColor);
			this.groupBoxEventColors.Controls.Add(this.buttonPickPrivateEventColor);
			this.groupBoxEventColors.Controls.Add(this.labelPrivateEventColorColor);
			this.groupBoxEventColors.Controls.Add(this.labelPrivateEventColor);
			this.groupBoxEventColors.Controls.Add(this.buttonPickPublicEventColor);
			this.groupBoxEventColors.Controls.Add(this.labelPublicEventColorColor);
			this.groupBoxEventColors.Controls.Add(this.labelPublicEventColor);
			this.groupBoxEventColors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxEventColors.Location = new System.Drawing.Point(320, 8);
			this.groupBoxEventColors.Name = "groupBoxEventColors";
			this.groupBoxEventColors.Size = new System.Drawing.Size(304, 288);
			this.groupBoxEventColors.TabIndex = 0;
			this.groupBoxEventColors.TabStop = false;
			this.groupBoxEventColors.Text = "Event Colors:";
			// 
			// labelOverridingEventColors
			// 
			this.labelOverridingEventColors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelOverridingEventColors.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOverridingEventColors.Location = new System.Drawing.Point(16, 160);
			this.labelOverridingEventColors.Name = "labelOverridingEventColors";
			this.labelOverridingEventColors.Size = new System.Drawing.Size(256, 24);
			this.labelOverridingEventColors.TabIndex = 4;
			this.labelOverridingEventColors.Text = "Special state event colors";
			// 
			// labelBaseEventColors
			// 
			this.labelBaseEventColors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelBaseEventColors.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBaseEventColors.Location = new System.Drawing.Point(16, 72);
			this.labelBaseEventColors.Name = "labelBaseEventColors";
			this.labelBaseEventColors.Size = new System.Drawing.Size(256, 24);
			this.labelBaseEventColors.TabIndex = 1;
			this.labelBaseEventColors.Text = "Base event colors";
			// 
			// labelEventColorsDescription
			// 
			this.labelEventColorsDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelEventColorsDescription.Location = new System.Drawing.Point(16, 24);
			this.labelEventColorsDescription.Name = "labelEventColorsDescription";
			this.labelEventColorsDescription.Size = new System.Drawing.Size(272, 40);
			this.labelEventColorsDescription.TabIndex = 0;
			this.labelEventColorsDescription.Text = "Specify below the colors for the listed type of events. Base colors are overridden" +
				" by events in one of the special states.";
			// 
			// buttonDueTodayEventColor
			// 
			this.buttonDueTodayEventColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDueTodayEventColor.Location = new System.Drawing.Point(200, 184);
			this.buttonDueTodayEventColor.Name = "buttonDueTodayEventColor";
			this.buttonDueTodayEventColor.Size = new System.Drawing.Size(80, 24);
			this.buttonDueTodayEventColor.TabIndex = 15;
			this.buttonDueTodayEventColor.Text = "Pi&ck...";
			this.buttonDueTodayEventColor.Click += new System.EventHandler(this.buttonDueTodayEventColor_Click);
			// 
			// labelDueTodayEventColorColor
			// 
			this.labelDueTodayEventColorColor.BackColor = System.Drawing.Color.Red;
			this.labelDueTodayEventColorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDueTodayEventColorColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDueTodayEventColorColor.Location = new System.Drawing.Point(152, 184);
			this.labelDueTodayEventColorColor.Name = "labelDueTodayEventColorColor";
			this.labelDueTodayEventColorColor.Size = new System.Drawing.Size(32, 24);
			this.labelDueTodayEventColorColor.TabIndex = 10;
			// 
			// labelDueTodayEventColor
			// 
			this.labelDueTodayEventColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDueTodayEventColor.Location = new System.Drawing.Point(16, 192);
			this.labelDueTodayEventColor.Name = "labelDueTodayEventColor";
			this.labelDueTodayEventColor.Size = new System.Drawing.Size(128, 24);
			this.labelDueTodayEventColor.TabIndex = 5;
			this.labelDueTodayEventColor.Text = "Events due today";
			this.labelDueTodayEventColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonPickOverdueEventColor
			// 
			this.buttonPickOverdueEventColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPickOverdueEventColor.Location = new System.Drawing.Point(200, 216);
			this.buttonPickOverdueEventColor.Name = "buttonPickOverdueEventColor";
			this.buttonPickOverdueEventColor.Size = new System.Drawing.Size(80, 24);
			this.buttonPickOverdueEventColor.TabIndex = 16;
			this.buttonPickOverdueEventColor.Text = "Pic&k...";
			this.buttonPickOverdueEventColor.Click += new System.EventHandler(this.buttonPickOverdueEventColor_Click);
			// 
			// labelOverdueEventColorColor
			// 
			this.labelOverdueEventColorColor.BackColor = System.Drawing.Color.Red;
			this.labelOverdueEventColorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelOverdueEventColorColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelOverdueEventColorColor.Location = new System.Drawing.Point(152, 216);
			this.labelOverdueEventColorColor.Name = "labelOverdueEventColorColor";
			this.labelOverdueEventColorColor.Size = new System.Drawing.Size(32, 24);
			this.labelOverdueEventColorColor.TabIndex = 11;
			// 
			// labelOverdueEventColor
			// 
			this.labelOverdueEventColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelOverdueEventColor.Location = new System.Drawing.Point(16, 224);
			this.labelOverdueEventColor.Name = "labelOverdueEventColor";
			this.labelOverdueEventColor.Size = new System.Drawing.Size(128, 24);
			this.labelOverdueEventColor.TabIndex = 6;
			this.labelOverdueEventColor.Text = "Overdue events";
			this.labelOverdueEventColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonPickExpiredEventColor
			// 
			this.buttonPickExpiredEventColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPickExpiredEventColor.Location = new System.Drawing.Point(200, 248);
			this.buttonPickExpiredEventColor.Name = "buttonPickExpiredEventColor";
			this.buttonPickExpiredEventColor.Size = new System.Drawing.Size(80, 24);
			this.buttonPickExpiredEventColor.TabIndex = 17;
			this.buttonPickExpiredEventColor.Text = "Pick...";
			this.buttonPickExpiredEventColor.Click += new System.EventHandler(this.buttonPickExpiredEventColor_Click);
			// 
			// labelExpiredEventColorColor
			// 
			this.labelExpiredEventColorColor.BackColor = System.Drawing.Color.Red;
			this.labelExpiredEventColorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelExpiredEventColorColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelExpiredEventColorColor.Location = new System.Drawing.Point(152, 248);
			this.labelExpiredEventColorColor.Name = "labelExpiredEventColorColor";
			this.labelExpiredEventColorColor.Size = new System.Drawing.Size(32, 24);
			this.labelExpiredEventColorColor.TabIndex = 12;
			// 
			// labelExpiredEventColor
			// 
			this.labelExpiredEventColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelExpiredEventColor.Location = new System.Drawing.Point(16, 256);
			this.labelExpiredEventColor.Name = "labelExpiredEventColor";
			this.labelExpiredEventColor.Size = new System.Drawing.Size(128, 24);
			this.labelExpiredEventColor.TabIndex = 7;
			this.labelExpiredEventColor.Text = "Expired events";
			this.labelExpiredEventColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonPickPrivateEventColor
			// 
			this.buttonPickPrivateEventColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPickPrivateEventColor.Location = new System.Drawing.Point(200, 128);
			this.buttonPickPrivateEventColor.Name = "buttonPickPrivateEventColor";
			this.buttonPickPrivateEventColor.Size = new System.Drawing.Size(80, 24);
			this.buttonPickPrivateEventColor.TabIndex = 14;
			this.buttonPickPrivateEventColor.Text = "P&ick...";
			this.buttonPickPrivateEventColor.Click += new System.EventHandler(this.buttonPickPrivateEventColor_Click);
			// 
			// labelPrivateEventColorColor
			// 
			this.labelPrivateEventColorColor.BackColor = System.Drawing.Color.Red;
			this.labelPrivateEventColorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPrivateEventColorColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPrivateEventColorColor.Location = new System.Drawing.Point(152, 128);
			this.labelPrivateEventColorColor.Name = "labelPrivateEventColorColor";
			this.labelPrivateEventColorColor.Size = new System.Drawing.Size(32, 24);
			this.labelPrivateEventColorColor.TabIndex = 9;
			// 
			// labelPrivateEventColor
			// 
			this.labelPrivateEventColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPrivateEventColor.Location = new System.Drawing.Point(16, 132);
			this.labelPrivateEventColor.Name = "labelPrivateEventColor";
			this.labelPrivateEventColor.Size = new System.Drawing.Size(128, 24);
			this.labelPrivateEventColor.TabIndex = 3;
			this.labelPrivateEventColor.Text = "Private events";
			this.labelPrivateEventColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonPickPublicEventColor
			// 
			this.buttonPickPublicEventColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPickPublicEventColor.Location = new System.Drawing.Point(200, 96);
			this.buttonPickPublicEventColor.Name = "buttonPickPublicEventColor";
			this.buttonPickPublicEventColor.Size = new System.Drawing.Size(80, 24);
			this.buttonPickPublicEventColor.TabIndex = 13;
			this.buttonPickPublicEventColor.Text = "&Pick...";
			this.buttonPickPublicEventColor.Click += new System.EventHandler(this.buttonPickPublicEventColor_Click);
			// 
			// labelPublicEventColorColor
			// 
			this.labelPublicEventColorColor.BackColor = System.Drawing.Color.Red;
			this.labelPublicEventColorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPublicEventColorColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPublicEventColorColor.Location = new System.Drawing.Point(152, 96);
			this.labelPublicEventColorColor.Name = "labelPublicEventColorColor";
			this.labelPublicEventColorColor.Size = new System.Drawing.Size(32, 24);
			this.labelPublicEventColorColor.TabIndex = 8;
			// 
			// labelPublicEventColor
			// 
			this.labelPublicEventColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPublicEventColor.Location = new System.Drawing.Point(16, 100);
			this.labelPublicEventColor.Name = "labelPublicEventColor";
			this.labelPublicEventColor.Size = new System.Drawing.Size(128, 24);
			this.labelPublicEventColor.TabIndex = 2;
			this.labelPublicEventColor.Text = "Public (shared) events";
			this.labelPublicEventColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tabPageTasks
			// 
			this.tabPageTasks.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tabPageTasks.Controls.Add(this.groupBoxTaskColors);
			this.tabPageTasks.Controls.Add(this.groupBoxTaskOptions);
			this.tabPageTasks.Location = new System.Drawing.Point(4, 22);
			this.tabPageTasks.Name = "tabPageTasks";
			this.tabPageTasks.Size = new System.Drawing.Size(632, 310);
			this.tabPageTasks.TabIndex = 4;
			this.tabPageTasks.Text = "Tasks";
			// 
			// groupBoxTaskColors
			// 
			this.groupBoxTaskColors.Controls.Add(this.labelTaskColorsDescription);
			this.groupBoxTaskColors.Controls.Add(this.buttonPickLowColor);
			this.groupBoxTaskColors.Controls.Add(this.labelLowColorColor);
			this.groupBoxTaskColors.Controls.Add(this.labelLowColor);
			this.groupBoxTaskColors.Controls.Add(this.buttonPickNormalColor);
			this.groupBoxTaskColors.Controls.Add(this.labelNormalColorColor);
			this.groupBoxTaskColors.Controls.Add(this.labelNormalColor);
			this.groupBoxTaskColors.Controls.Add(this.buttonPickHighColor);
			this.groupBoxTaskColors.Controls.Add(this.labelHighColorColor);
			this.groupBoxTaskColors.Controls.Add(this.labelHighColor);
			this.groupBoxTaskColors.Controls.Add(this.buttonPickUberAllesColor);
			this.groupBoxTaskColors.Controls.Add(this.labelUberAllesColorColor);
			this.groupBoxTaskColors.Controls.Add(this.labelUberAllesColor);
			this.groupBoxTaskColors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTaskColors.Location = new System.Drawing.Point(320, 8);
			this.groupBoxTaskColors.Name = "groupBoxTaskColors";
			this.groupBoxTaskColors.Size = new System.Drawing.Size(304, 192);
			this.groupBoxTaskColors.TabIndex = 1;
			this.groupBoxTaskColors.TabStop = false;
			this.groupBoxTaskColors.Text = "Incomplete Task Colors:";
			// 
			// labelTaskColorsDescription
			// 
			this.labelTaskColorsDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTaskColorsDescription.Location = new System.Drawing.Point(16, 24);
			this.labelTaskColorsDescription.Name = "labelTaskColorsDescription";
			this.labelTaskColorsDescription.Size = new System.Drawing.Size(272, 24);
			this.labelTaskColorsDescription.TabIndex = 0;
			this.labelTaskColorsDescription.Text = "Specify below the colors for the listed type of tasks.";
			// 
			// buttonPickLowColor
			// 
			this.buttonPickLowColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPickLowColor.Location = new System.Drawing.Point(200, 152);
			this.buttonPickLowColor.Name = "buttonPickLowColor";
			this.buttonPickLowColor.Size = new System.Drawing.Size(80, 24);
			this.buttonPickLowColor.TabIndex = 12;
			this.buttonPickLowColor.Text = "Pic&k...";
			this.buttonPickLowColor.Click += new System.EventHandler(this.buttonPickLowColor_Click);
			// 
			// labelLowColorColor
			// 
			this.labelLowColorColor.BackColor = System.Drawing.Color.Red;
			this.labelLowColorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelLowColorColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLowColorColor.Location = new System.Drawing.Point(152, 152);
			this.labelLowColorColor.Name = "labelLowColorColor";
			this.labelLowColorColor.Size = new System.Drawing.Size(32, 24);
			this.labelLowColorColor.TabIndex = 8;
			// 
			// labelLowColor
			// 
			this.labelLowColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLowColor.Location = new System.Drawing.Point(16, 156);
			this.labelLowColor.Name = "labelLowColor";
			this.labelLowColor.Size = new System.Drawing.Size(128, 24);
			this.labelLowColor.TabIndex = 4;
			this.labelLowColor.Text = "Low priority";
			this.labelLowColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonPickNormalColor
			// 
			this.buttonPickNormalColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPickNormalColor.Location = new System.Drawing.Point(200, 120);
			this.buttonPickNormalColor.Name = "buttonPickNormalColor";
			this.buttonPickNormalColor.Size = new System.Drawing.Size(80, 24);
			this.buttonPickNormalColor.TabIndex = 11;
			this.buttonPickNormalColor.Text = "Pi&ck...";
			this.buttonPickNormalColor.Click += new System.EventHandler(this.buttonPickNormalColor_Click);
			// 
			// labelNormalColorColor
			// 
			this.labelNormalColorColor.BackColor = System.Drawing.Color.Red;
			this.labelNormalColorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelNormalColorColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNormalColorColor.Location = new System.Drawing.Point(152, 120);
			this.labelNormalColorColor.Name = "labelNormalColorColor";
			this.labelNormalColorColor.Size = new System.Drawing.Size(32, 24);
			this.labelNormalColorColor.TabIndex = 7;
			// 
			// labelNormalColor
			// 
			this.labelNormalColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNormalColor.Location = new System.Drawing.Point(16, 124);
			this.labelNormalColor.Name = "labelNormalColor";
			this.labelNormalColor.Size = new System.Drawing.Size(128, 24);
			this.labelNormalColor.TabIndex = 3;
			this.labelNormalColor.Text = "Normal priority";
			this.labelNormalColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonPickHighColor
			// 
			this.buttonPickHighColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPickHighColor.Location = new System.Drawing.Point(200, 88);
			this.buttonPickHighColor.Name = "buttonPickHighColor";
			this.buttonPickHighColor.Size = new System.Drawing.Size(80, 24);
			this.buttonPickHighColor.TabIndex = 10;
			this.buttonPickHighColor.Text = "P&ick...";
			this.buttonPickHighColor.Click += new System.EventHandler(this.buttonPickHighColor_Click);
			// 
			// labelHighColorColor
			// 
			this.labelHighColorColor.BackColor = System.Drawing.Color.Red;
			this.labelHighColorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelHighColorColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelHighColorColor.Location = new System.Drawing.Point(152, 88);
			this.labelHighColorColor.Name = "labelHighColorColor";
			this.labelHighColorColor.Size = new System.Drawing.Size(32, 24);
			this.labelHighColorColor.TabIndex = 6;
			// 
			// labelHighColor
			// 
			this.labelHighColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelHighColor.Location = new System.Drawing.Point(16, 92);
			this.labelHighColor.Name = "labelHighColor";
			this.labelHighColor.Size = new System.Drawing.Size(128, 24);
			this.labelHighColor.TabIndex = 2;
			this.labelHighColor.Text = "High priority";
			this.labelHighColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonPickUberAllesColor
			// 
			this.buttonPickUberAllesColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPickUberAllesColor.Location = new System.Drawing.Point(200, 56);
			this.buttonPickUberAllesColor.Name = "buttonPickUberAllesColor";
			this.buttonPickUberAllesColor.Size = new System.Drawing.Size(80, 24);
			this.buttonPickUberAllesColor.TabIndex = 9;
			this.buttonPickUberAllesColor.Text = "&Pick...";
			this.buttonPickUberAllesColor.Click += new System.EventHandler(this.buttonPickUberAllesColor_Click);
			// 
			// labelUberAllesColorColor
			// 
			this.labelUberAllesColorColor.BackColor = System.Drawing.Color.Red;
			this.labelUberAllesColorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelUberAllesColorColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelUberAllesColorColor.Location = new System.Drawing.Point(152, 56);
			this.labelUberAllesColorColor.Name = "labelUberAllesColorColor";
			this.labelUberAllesColorColor.Size = new System.Drawing.Size(32, 24);
			this.labelUberAllesColorColor.TabIndex = 5;
			// 
			// labelUberAllesColor
			// 
			this.labelUberAllesColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelUberAllesColor.Location = new System.Drawing.Point(16, 60);
			this.labelUberAllesColor.Name = "labelUberAllesColor";
			this.labelUberAllesColor.Size = new System.Drawing.Size(128, 24);
			this.labelUberAllesColor.TabIndex = 1;
			this.labelUberAllesColor.Text = "Uber alles priority";
			this.labelUberAllesColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// groupBoxTaskOptions
			// 
			this.groupBoxTaskOptions.Controls.Add(this.panelBoldTaskPriority);
			this.groupBoxTaskOptions.Controls.Add(this.checkBoxDisplayBoldTasks);
			this.groupBoxTaskOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTaskOptions.Location = new System.Drawing.Point(8, 8);
			this.groupBoxTaskOptions.Name = "groupBoxTaskOptions";
			this.groupBoxTaskOptions.Size = new System.Drawing.Size(304, 192);
			this.groupBoxTaskOptions.TabIndex = 0;
			this.groupBoxTaskOptions.TabStop = false;
			this.groupBoxTaskOptions.Text = "Task Options:";
			// 
			// panelBoldTaskPriority
			// 
			this.panelBoldTaskPriority.Controls.Add(this.labelOrHigher);
			this.panelBoldTaskPriority.Controls.Add(this.comboBoxTaskPriority);
			this.panelBoldTaskPriority.Enabled = false;
			this.panelBoldTaskPriority.Location = new System.Drawing.Point(32, 48);
			this.panelBoldTaskPriority.Name = "panelBoldTaskPriority";
			this.panelBoldTaskPriority.Size = new System.Drawing.Size(264, 24);
			this.panelBoldTaskPriority.TabIndex = 1;
			// 
			// labelOrHigher
			// 
			this.labelOrHigher.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelOrHigher.Location = new System.Drawing.Point(128, 6);
			this.labelOrHigher.Name = "labelOrHigher";
			this.labelOrHigher.Size = new System.Drawing.Size(128, 16);
			this.labelOrHigher.TabIndex = 1;
			this.labelOrHigher.Text = "or higher";
			// 
			// comboBoxTaskPriority
			// 
			this.comboBoxTaskPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTaskPriority.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxTaskPriority.Location = new System.Drawing.Point(0, 2);
			this.comboBoxTaskPriority.Name = "comboBoxTaskPriority";
			this.comboBoxTaskPriority.Size = new System.Drawing.Size(120, 21);
			this.comboBoxTaskPriority.TabIndex = 0;
			// 
			// checkBoxDisplayBoldTasks
			// 
			this.checkBoxDisplayBoldTasks.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxDisplayBoldTasks.Location = new System.Drawing.Point(16, 24);
			this.checkBoxDisplayBoldTasks.Name = "checkBoxDisplayBoldTasks";
			this.checkBoxDisplayBoldTasks.Size = new System.Drawing.Size(264, 16);
			this.checkBoxDisplayBoldTasks.TabIndex = 0;
			this.checkBoxDisplayBoldTasks.Text = "&Display the following priority tasks in bold";
			this.checkBoxDisplayBoldTasks.CheckedChanged += new System.EventHandler(this.checkBoxDisplayBoldTasks_CheckedChanged);
			// 
			// tabPageSounds
			// 
			this.tabPageSounds.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tabPageSounds.Controls.Add(this.groupBoxVolume);
			this.tabPageSounds.Controls.Add(this.groupBoxSound);
			this.tabPageSounds.Location = new System.Drawing.Point(4, 22);
			this.tabPageSounds.Name = "tabPageSounds";
			this.tabPageSounds.Size = new System.Drawing.Size(632, 310);
			this.tabPageSounds.TabIndex = 1;
			this.tabPageSounds.Text = "Sounds";
			// 
			// groupBoxVolume
			// 
			this.groupBoxVolume.Controls.Add(this.labelVolume);
			this.groupBoxVolume.Controls.Add(this.buttonVolume);
			this.groupBoxVolume.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxVolume.Location = new System.Drawing.Point(320, 8);
			this.groupBoxVolume.Name = "groupBoxVolume";
			this.groupBoxVolume.Size = new System.Drawing.Size(304, 240);
			this.groupBoxVolume.TabIndex = 1;
			this.groupBoxVolume.TabStop = false;
			this.groupBoxVolume.Text = "Volume:";
			// 
			// labelVolume
			// 
			this.labelVolume.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelVolume.Location = new System.Drawing.Point(16, 24);
			this.labelVolume.Name = "labelVolume";
			this.labelVolume.Size = new System.Drawing.Size(184, 48);
			this.labelVolume.TabIndex = 0;
			this.labelVolume.Text = "You can change the volume of sounds on your computer by clicking this button";
			// 
			// buttonVolume
			// 
			this.buttonVolume.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonVolume.Location = new System.Drawing.Point(208, 24);
			this.buttonVolume.Name = "buttonVolume";
			this.buttonVolume.Size = new System.Drawing.Size(80, 24);
			this.buttonVolume.TabIndex = 1;
			this.buttonVolume.Text = "&Volume...";
			this.buttonVolume.Click += new System.EventHandler(this.buttonVolume_Click);
			// 
			// tabPageStartup
			// 
			this.tabPageStartup.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tabPageStartup.Controls.Add(this.groupBoxApplication);
			this.tabPageStartup.Controls.Add(this.groupBoxTaskList);
			this.tabPageStartup.Location = new System.Drawing.Point(4, 22);
			this.tabPageStartup.Name = "tabPageStartup";
			this.tabPageStartup.Size = new System.Drawing.Size(632, 310);
			this.tabPageStartup.TabIndex = 2;
			this.tabPageStartup.Text = "Start Up";
			// 
			// groupBoxApplication
			// 
			this.groupBoxApplication.Controls.Add(this.labelSeeRemindersTab);
			this.groupBoxApplication.Controls.Add(this.checkBoxStartApplicationAtLogin);
			this.groupBoxApplication.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxApplication.Location = new System.Drawing.Point(8, 8);
			this.groupBoxApplication.Name = "groupBoxApplication";
			this.groupBoxApplication.Size = new System.Drawing.Size(304, 152);
			this.groupBoxApplication.TabIndex = 0;
			this.groupBoxApplication.TabStop = false;
			this.groupBoxApplication.Text = "Application:";
			// 
			// labelSeeRemindersTab
			// 
			this.labelSeeRemindersTab.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSeeRemindersTab.Location = new System.Drawing.Point(20, 52);
			this.labelSeeRemindersTab.Name = "labelSeeRemindersTab";
			this.labelSeeRemindersTab.Size = new System.Drawing.Size(264, 36);
			this.labelSeeRemindersTab.TabIndex = 2;
			this.labelSeeRemindersTab.Text = "(For an option to check reminders without starting the full application on start" +
				" up, see the Reminders tab.)";
			// 
			// checkBoxStartApplicationAtLogin
			// 
			this.checkBoxStartApplicationAtLogin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxStartApplicationAtLogin.Location = new System.Drawing.Point(16, 24);
			this.checkBoxStartApplicationAtLogin.Name = "checkBoxStartApplicationAtLogin";
			this.checkBoxStartApplicationAtLogin.Size = new System.Drawing.Size(280, 16);
			this.checkBoxStartApplicationAtLogin.TabIndex = 1;
			this.checkBoxStartApplicationAtLogin.Text = "&Start WinReminders every time I log in to Windows";
			// 
			// groupBoxTaskList
			// 
			this.groupBoxTaskList.Controls.Add(this.labelStartupOptions);
			this.groupBoxTaskList.Controls.Add(this.checkBoxStartTaskManager);
			this.groupBoxTaskList.Controls.Add(this.checkBoxAllowTasksToRunIndependently);
			this.groupBoxTaskList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTaskList.Location = new System.Drawing.Point(320, 8);
			this.groupBoxTaskList.Name = "groupBoxTaskList";
			this.groupBoxTaskList.Size = new System.Drawing.Size(304, 152);
			this.groupBoxTaskList.TabIndex = 1;
			this.groupBoxTaskList.TabStop = false;
			this.groupBoxTaskList.Text = "Task List:";
			// 
			// labelStartupOptions
			// 
			this.labelStartupOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelStartupOptions.Location = new System.Drawing.Point(16, 24);
			this.labelStartupOptions.Name = "labelStartupOptions";
			this.labelStartupOptions.Size = new System.Drawing.Size(264, 56);
			this.labelStartupOptions.TabIndex = 0;
			this.labelStartupOptions.Text = "If you use the task list regularly it may be convenient to run it separately fro" +
				"m the main application. You can also configure whether the task list starts ini" +
				"tially in lieu of the main application";
			// 
			// checkBoxStartTaskManager
			// 
			this.checkBoxStartTaskManager.Enabled = false;
			this.checkBoxStartTaskManager.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxStartTaskManager.Location = new System.Drawing.Point(16, 120);
			this.checkBoxStartTaskManager.Name = "checkBoxStartTaskManager";
			this.checkBoxStartTaskManager.Size = new System.Drawing.Size(264, 16);
			this.checkBoxStartTaskManager.TabIndex = 2;
			this.checkBoxStartTaskManager.Text = "&Run the task list on start up";
			// 
			// checkBoxAllowTasksToRunIndependently
			// 
			this.checkBoxAllowTasksToRunIndependently.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxAllowTasksToRunIndependently.Location = new System.Drawing.Point(16, 96);
			this.checkBoxAllowTasksToRunIndependently.Name = "checkBoxAllowTasksToRunIndependently";
			this.checkBoxAllowTasksToRunIndependently.Size = new System.Drawing.Size(264, 16);
			this.checkBoxAllowTasksToRunIndependently.TabIndex = 1;
			this.checkBoxAllowTasksToRunIndependently.Text = "&Allow the task list window to run independently";
			this.checkBoxAllowTasksToRunIndependently.CheckedChanged += new System.EventHandler(this.checkBoxAllowTasksToRunIndependently_CheckedChanged);
			// 
			// tabPageReminders
			// 
			this.tabPageReminders.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tabPageReminders.Controls.Add(this.groupBoxReminderOptions);
			this.tabPageReminders.Controls.Add(this.groupBoxReminderSchedule);
			this.tabPageReminders.Controls.Add(this.groupBoxDailySchedule);
			this.tabPageReminders.Controls.Add(this.groupBoxWeeklySchedule);
			this.tabPageReminders.Location = new System.Drawing.Point(4, 22);
			this.tabPageReminders.Name = "tabPageReminders";
			this.tabPageReminders.Size = new System.Drawing.Size(632, 310);
			this.tabPageReminders.TabIndex = 6;
			this.tabPageReminders.Text = "Reminders";
			// 
			// groupBoxReminderOptions
			// 
			this.groupBoxReminderOptions.Controls.Add(this.checkBoxPerformEventCheckAtLogin);
			this.groupBoxReminderOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxReminderOptions.Location = new System.Drawing.Point(8, 8);
			this.groupBoxReminderOptions.Name = "groupBoxReminderOptions";
			this.groupBoxReminderOptions.Size = new System.Drawing.Size(616, 56);
			this.groupBoxReminderOptions.TabIndex = 0;
			this.groupBoxReminderOptions.TabStop = false;
			this.groupBoxReminderOptions.Text = "Windows Log In:";
			// 
			// checkBoxPerformEventCheckAtLogin
			// 
			this.checkBoxPerformEventCheckAtLogin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPerformEventCheckAtLogin.Location = new System.Drawing.Point(16, 24);
			this.checkBoxPerformEventCheckAtLogin.Name = "checkBoxPerformEventCheckAtLogin";
			this.checkBoxPerformEventCheckAtLogin.Size = new System.Drawing.Size(328, 16);
			this.checkBoxPerformEventCheckAtLogin.TabIndex = 0;
			this.checkBoxPerformEventCheckAtLogin.Text = "&Check my reminders every time I log in to Windows";
			// 
			// groupBoxReminderSchedule
			// 
			this.groupBoxReminderSchedule.Controls.Add(this.checkBoxScheduleReminders);
			this.groupBoxReminderSchedule.Controls.Add(this.panelScheduleReminders);
			this.groupBoxReminderSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxReminderSchedule.Location = new System.Drawing.Point(8, 72);
			this.groupBoxReminderSchedule.Name = "groupBoxReminderSchedule";
			this.groupBoxReminderSchedule.Size = new System.Drawing.Size(616, 56);
			this.groupBoxReminderSchedule.TabIndex = 1;
			this.groupBoxReminderSchedule.TabStop = false;
			this.groupBoxReminderSchedule.Text = "Automatic Reminder Schedule:";
			// 
			// checkBoxScheduleReminders
			// 
			this.checkBoxScheduleReminders.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxScheduleReminders.Location = new System.Drawing.Point(16, 24);
			this.checkBoxScheduleReminders.Name = "checkBoxScheduleReminders";
			this.checkBoxScheduleReminders.Size = new System.Drawing.Size(136, 16);
			this.checkBoxScheduleReminders.TabIndex = 1;
			this.checkBoxScheduleReminders.Text = "Check my &reminders";
			this.checkBoxScheduleReminders.CheckedChanged += new System.EventHandler(this.checkBoxScheduleReminders_CheckedChanged);
			// 
			// panelScheduleReminders
			// 
			this.panelScheduleReminders.Controls.Add(this.labelAt);
			this.panelScheduleReminders.Controls.Add(this.comboBoxScheduleReminders);
			this.panelScheduleReminders.Controls.Add(this.dateTimePickerStartTime);
			this.panelScheduleReminders.Enabled = false;
			this.panelScheduleReminders.Location = new System.Drawing.Point(152, 20);
			this.panelScheduleReminders.Name = "panelScheduleReminders";
			this.panelScheduleReminders.Size = new System.Drawing.Size(264, 24);
			this.panelScheduleReminders.TabIndex = 2;
			// 
			// labelAt
			// 
			this.labelAt.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelAt.Location = new System.Drawing.Point(128, 4);
			this.labelAt.Name = "labelAt";
			this.labelAt.Size = new System.Drawing.Size(24, 16);
			this.labelAt.TabIndex = 4;
			this.labelAt.Text = "at";
			// 
			// comboBoxScheduleReminders
			// 
			this.comboBoxScheduleReminders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxScheduleReminders.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxScheduleReminders.Location = new System.Drawing.Point(0, 0);
			this.comboBoxScheduleReminders.Name = "comboBoxScheduleReminders";
			this.comboBoxScheduleReminders.Size = new System.Drawing.Size(120, 21);
			this.comboBoxScheduleReminders.TabIndex = 1;
			this.comboBoxScheduleReminders.SelectedIndexChanged += new System.EventHandler(this.comboBoxScheduleReminders_SelectedIndexChanged);
			// 
			// dateTimePickerStartTime
			// 
			this.dateTimePickerStartTime.Cursor = System.Windows.Forms.Cursors.Default;
			this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePickerStartTime.Location = new System.Drawing.Point(152, 0);
			this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
			this.dateTimePickerStartTime.ShowUpDown = true;
			this.dateTimePickerStartTime.Size = new System.Drawing.Size(104, 21);
			this.dateTimePickerStartTime.TabIndex = 3;
			// 
			// groupBoxDailySchedule
			// 
			this.groupBoxDailySchedule.Controls.Add(this.textBoxDays);
			this.groupBoxDailySchedule.Controls.Add(this.labelDays);
			this.groupBoxDailySchedule.Controls.Add(this.labelEveryDays);
			this.groupBoxDailySchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxDailySchedule.Location = new System.Drawing.Point(8, 136);
			this.groupBoxDailySchedule.Name = "groupBoxDailySchedule";
			this.groupBoxDailySchedule.Size = new System.Drawing.Size(304, 152);
			this.groupBoxDailySchedule.TabIndex = 2;
			this.groupBoxDailySchedule.TabStop = false;
			this.groupBoxDailySchedule.Text = "Schedule Reminders Daily:";
			// 
			// textBoxDays
			// 
			this.textBoxDays.Location = new System.Drawing.Point(56, 24);
			this.textBoxDays.Name = "textBoxDays";
			this.textBoxDays.Size = new System.Drawing.Size(48, 21);
			this.textBoxDays.TabIndex = 1;
			this.textBoxDays.Text = "";
			// 
			// labelDays
			// 
			this.labelDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDays.Location = new System.Drawing.Point(112, 28);
			this.labelDays.Name = "labelDays";
			this.labelDays.Size = new System.Drawing.Size(48, 16);
			this.labelDays.TabIndex = 2;
			this.labelDays.Text = "day(s)";
			// 
			// labelEveryDays
			// 
			this.labelEveryDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelEveryDays.Location = new System.Drawing.Point(16, 28);
			this.labelEveryDays.Name = "labelEveryDays";
			this.labelEveryDays.Size = new System.Drawing.Size(40, 16);
			this.labelEveryDays.TabIndex = 0;
			this.labelEveryDays.Text = "Every";
			// 
			// groupBoxWeeklySchedule
			// 
			this.groupBoxWeeklySchedule.Controls.Add(this.textBoxWeeks);
			this.groupBoxWeeklySchedule.Controls.Add(this.checkBoxSunday);
			this.groupBoxWeeklySchedule.Controls.Add(this.checkBoxSaturday);
			this.groupBoxWeeklySchedule.Controls.Add(this.checkBoxFriday);
			this.groupBoxWeeklySchedule.Controls.Add(this.checkBoxThursday);
			this.groupBoxWeeklySchedule.Controls.Add(this.checkBoxWednesday);
			this.groupBoxWeeklySchedule.Controls.Add(this.checkBoxTuesday);
			this.groupBoxWeeklySchedule.Controls.Add(this.checkBoxMonday);
			this.groupBoxWeeklySchedule.Controls.Add(this.labelWeeksOn);
			this.groupBoxWeeklySchedule.Controls.Add(this.labelEveryWeeks);
			this.groupBoxWeeklySchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxWeeklySchedule.Location = new System.Drawing.Point(320, 136);
			this.groupBoxWeeklySchedule.Name = "groupBoxWeeklySchedule";
			this.groupBoxWeeklySchedule.Size = new System.Drawing.Size(304, 152);
			this.groupBoxWeeklySchedule.TabIndex = 3;
			this.groupBoxWeeklySchedule.TabStop = false;
			this.groupBoxWeeklySchedule.Text = "Schedule Reminders Weekly:";
			// 
			// textBoxWeeks
			// 
			this.textBoxWeeks.Location = new System.Drawing.Point(56, 24);
			this.textBoxWeeks.Name = "textBoxWeeks";
			this.textBoxWeeks.Size = new System.Drawing.Size(48, 21);
			this.textBoxWeeks.TabIndex = 1;
			this.textBoxWeeks.Text = "";
			// 
			// checkBoxSunday
			// 
			this.checkBoxSunday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSunday.Location = new System.Drawing.Point(240, 48);
			this.checkBoxSunday.Name = "checkBoxSunday";
			this.checkBoxSunday.Size = new System.Drawing.Size(56, 16);
			this.checkBoxSunday.TabIndex = 9;
			this.checkBoxSunday.Text = "Su&n";
			// 
			// checkBoxSaturday
			// 
			this.checkBoxSaturday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSaturday.Location = new System.Drawing.Point(240, 24);
			this.checkBoxSaturday.Name = "checkBoxSaturday";
			this.checkBoxSaturday.Size = new System.Drawing.Size(56, 16);
			this.checkBoxSaturday.TabIndex = 8;
			this.checkBoxSaturday.Text = "&Sat";
			// 
			// checkBoxFriday
			// 
			this.checkBoxFriday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxFriday.Location = new System.Drawing.Point(176, 120);
			this.checkBoxFriday.Name = "checkBoxFriday";
			this.checkBoxFriday.Size = new System.Drawing.Size(56, 16);
			this.checkBoxFriday.TabIndex = 7;
			this.checkBoxFriday.Text = "&Fri";
			// 
			// checkBoxThursday
			// 
			this.checkBoxThursday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxThursday.Location = new System.Drawing.Point(176, 96);
			this.checkBoxThursday.Name = "checkBoxThursday";
			this.checkBoxThursday.Size = new System.Drawing.Size(56, 16);
			this.checkBoxThursday.TabIndex = 6;
			this.checkBoxThursday.Text = "T&hu";
			// 
			// checkBoxWednesday
			// 
			this.checkBoxWednesday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxWednesday.Location = new System.Drawing.Point(176, 72);
			this.checkBoxWednesday.Name = "checkBoxWednesday";
			this.checkBoxWednesday.Size = new System.Drawing.Size(56, 16);
			this.checkBoxWednesday.TabIndex = 5;
			this.checkBoxWednesday.Text = "&Wed";
			// 
			// checkBoxTuesday
			// 
			this.checkBoxTuesday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxTuesday.Location = new System.Drawing.Point(176, 48);
			this.checkBoxTuesday.Name = "checkBoxTuesday";
			this.checkBoxTuesday.Size = new System.Drawing.Size(56, 16);
			this.checkBoxTuesday.TabIndex = 4;
			this.checkBoxTuesday.Text = "&Tue";
			// 
			// checkBoxMonday
			// 
			this.checkBoxMonday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxMonday.Location = new System.Drawing.Point(176, 24);
			this.checkBoxMonday.Name = "checkBoxMonday";
			this.checkBoxMonday.Size = new System.Drawing.Size(56, 16);
			this.checkBoxMonday.TabIndex = 3;
			this.checkBoxMonday.Text = "&Mon";
			// 
			// labelWeeksOn
			// 
			this.labelWeeksOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelWeeksOn.Location = new System.Drawing.Point(112, 24);
			this.labelWeeksOn.Name = "labelWeeksOn";
			this.labelWeeksOn.Size = new System.Drawing.Size(56, 16);
			this.labelWeeksOn.TabIndex = 2;
			this.labelWeeksOn.Text = "weeks on:";
			// 
			// labelEveryWeeks
			// 
			this.labelEveryWeeks.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelEveryWeeks.Location = new System.Drawing.Point(16, 24);
			this.labelEveryWeeks.Name = "labelEveryWeeks";
			this.labelEveryWeeks.Size = new System.Drawing.Size(40, 16);
			this.labelEveryWeeks.TabIndex = 0;
			this.labelEveryWeeks.Text = "Every";
			// 
			// tabPageNetwork
			// 
			this.tabPageNetwork.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tabPageNetwork.Controls.Add(this.groupBoxSynchronization);
			this.tabPageNetwork.Controls.Add(this.groupBoxNetworkLocations);
			this.tabPageNetwork.Location = new System.Drawing.Point(4, 22);
			this.tabPageNetwork.Name = "tabPageNetwork";
			this.tabPageNetwork.Size = new System.Drawing.Size(632, 310);
			this.tabPageNetwork.TabIndex = 5;
			this.tabPageNetwork.Text = "Network";
			// 
			// groupBoxSynchronization
			// 
			this.groupBoxSynchronization.Controls.Add(this.labelSynchronizeOffLineDeletesWarning);
			this.groupBoxSynchronization.Controls.Add(this.checkBoxSynchronizeOffLineDeletes);
			this.groupBoxSynchronization.Controls.Add(this.checkBoxWarnAboutNetworkProblems);
			this.groupBoxSynchronization.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSynchronization.Location = new System.Drawing.Point(320, 8);
			this.groupBoxSynchronization.Name = "groupBoxSynchronization";
			this.groupBoxSynchronization.Size = new System.Drawing.Size(304, 152);
			this.groupBoxSynchronization.TabIndex = 1;
			this.groupBoxSynchronization.TabStop = false;
			this.groupBoxSynchronization.Text = "Synchronization:";
			// 
			// labelSynchronizeOffLineDeletesWarning
			// 
			this.labelSynchronizeOffLineDeletesWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSynchronizeOffLineDeletesWarning.Location = new System.Drawing.Point(32, 40);
			this.labelSynchronizeOffLineDeletesWarning.Name = "labelSynchronizeOffLineDeletesWarning";
			this.labelSynchronizeOffLineDeletesWarning.Size = new System.Drawing.Size(264, 24);
			this.labelSynchronizeOffLineDeletesWarning.TabIndex = 1;
			this.labelSynchronizeOffLineDeletesWarning.Text = "(Not recommended. See help topic.)";
			// 
			// checkBoxSynchronizeOffLineDeletes
			// 
			this.checkBoxSynchronizeOffLineDeletes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSynchronizeOffLineDeletes.Location = new System.Drawing.Point(16, 24);
			this.checkBoxSynchronizeOffLineDeletes.Name = "checkBoxSynchronizeOffLineDeletes";
			this.checkBoxSynchronizeOffLineDeletes.Size = new System.Drawing.Size(280, 16);
			this.checkBoxSynchronizeOffLineDeletes.TabIndex = 0;
			this.checkBoxSynchronizeOffLineDeletes.Text = "&Delete events and tasks that I deleted whilst off-line";
			// 
			// checkBoxWarnAboutNetworkProblems
			// 
			this.checkBoxWarnAboutNetworkProblems.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxWarnAboutNetworkProblems.Location = new System.Drawing.Point(16, 72);
			this.checkBoxWarnAboutNetworkProblems.Name = "checkBoxWarnAboutNetworkProblems";
			this.checkBoxWarnAboutNetworkProblems.Size = new System.Drawing.Size(280, 16);
			this.checkBoxWarnAboutNetworkProblems.TabIndex = 2;
			this.checkBoxWarnAboutNetworkProblems.Text = "&Warn me about problems accessing network locations";
			// 
			// groupBoxNetworkLocations
			// 
			this.groupBoxNetworkLocations.Controls.Add(this.panelTasksNetworkLocation);
			this.groupBoxNetworkLocations.Controls.Add(this.checkBoxSynchronizeTasksToNetwork);
			this.groupBoxNetworkLocations.Controls.Add(this.panelEventsNetworkLocation);
			this.groupBoxNetworkLocations.Controls.Add(this.checkBoxSynchronizeEventsToNetwork);
			this.groupBoxNetworkLocations.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxNetworkLocations.Location = new System.Drawing.Point(8, 8);
			this.groupBoxNetworkLocations.Name = "groupBoxNetworkLocations";
			this.groupBoxNetworkLocations.Size = new System.Drawing.Size(304, 152);
			this.groupBoxNetworkLocations.TabIndex = 0;
			this.groupBoxNetworkLocations.TabStop = false;
			this.groupBoxNetworkLocations.Text = "Network Locations:";
			// 
			// panelTasksNetworkLocation
			// 
			this.panelTasksNetworkLocation.Controls.Add(this.textBoxTasksNetworkLocation);
			this.panelTasksNetworkLocation.Controls.Add(this.buttonBrowseForTasksNetworkLocation);
			this.panelTasksNetworkLocation.Enabled = false;
			this.panelTasksNetworkLocation.Location = new System.Drawing.Point(24, 112);
			this.panelTasksNetworkLocation.Name = "panelTasksNetworkLocation";
			this.panelTasksNetworkLocation.Size = new System.Drawing.Size(272, 24);
			this.panelTasksNetworkLocation.TabIndex = 3;
			// 
			// textBoxTasksNetworkLocation
			// 
			this.textBoxTasksNetworkLocation.Location = new System.Drawing.Point(8, 0);
			this.textBoxTasksNetworkLocation.Name = "textBoxTasksNetworkLocation";
			this.textBoxTasksNetworkLocation.Size = new System.Drawing.Size(168, 21);
			this.textBoxTasksNetworkLocation.TabIndex = 0;
			this.textBoxTasksNetworkLocation.Text = "";
			// 
			// buttonBrowseForTasksNetworkLocation
			// 
			this.buttonBrowseForTasksNetworkLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBrowseForTasksNetworkLocation.Location = new System.Drawing.Point(184, 0);
			this.buttonBrowseForTasksNetworkLocation.Name = "buttonBrowseForTasksNetworkLocation";
			this.buttonBrowseForTasksNetworkLocation.Size = new System.Drawing.Size(80, 24);
			this.buttonBrowseForTasksNetworkLocation.TabIndex = 1;
			this.buttonBrowseForTasksNetworkLocation.Text = "B&rowse...";
			this.buttonBrowseForTasksNetworkLocation.Click += new System.EventHandler(this.buttonBrowseForTaskNetworkLocation_Click);
			// 
			// checkBoxSynchronizeTasksToNetwork
			// 
			this.checkBoxSynchronizeTasksToNetwork.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSynchronizeTasksToNetwork.Location = new System.Drawing.Point(16, 88);
			this.checkBoxSynchronizeTasksToNetwork.Name = "checkBoxSynchronizeTasksToNetwork";
			this.checkBoxSynchronizeTasksToNetwork.Size = new System.Drawing.Size(272, 16);
			this.checkBoxSynchronizeTasksToNetwork.TabIndex = 2;
			this.checkBoxSynchronizeTasksToNetwork.Text = "Synchronize my &tasks with a network location";
			this.checkBoxSynchronizeTasksToNetwork.CheckedChanged += new System.EventHandler(this.checkBoxSynchronizeTasksToNetwork_CheckedChanged);
			// 
			// panelEventsNetworkLocation
			// 
			this.panelEventsNetworkLocation.Controls.Add(this.textBoxEventsNetworkLocation);
			this.panelEventsNetworkLocation.Controls.Add(this.buttonBrowseForEventsNetworkLocation);
			this.panelEventsNetworkLocation.Enabled = false;
			this.panelEventsNetworkLocation.Location = new System.Drawing.Point(24, 48);
			this.panelEventsNetworkLocation.Name = "panelEventsNetworkLocation";
			this.panelEventsNetworkLocation.Size = new System.Drawing.Size(272, 24);
			this.panelEventsNetworkLocation.TabIndex = 1;
			// 
			// textBoxEventsNetworkLocation
			// 
			this.textBoxEventsNetworkLocation.Location = new System.Drawing.Point(8, 0);
			this.textBoxEventsNetworkLocation.Name = "textBoxEventsNetworkLocation";
			this.textBoxEventsNetworkLocation.Size = new System.Drawing.Size(168, 21);
			this.textBoxEventsNetworkLocation.TabIndex = 0;
			this.textBoxEventsNetworkLocation.Text = "";
			// 
			// buttonBrowseForEventsNetworkLocation
			// 
			this.buttonBrowseForEventsNetworkLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBrowseForEventsNetworkLocation.Location = new System.Drawing.Point(184, 0);
			this.buttonBrowseForEventsNetworkLocation.Name = "buttonBrowseForEventsNetworkLocation";
			this.buttonBrowseForEventsNetworkLocation.Size = new System.Drawing.Size(80, 24);
			this.buttonBrowseForEventsNetworkLocation.TabIndex = 1;
			this.buttonBrowseForEventsNetworkLocation.Text = "&Browse...";
			this.buttonBrowseForEventsNetworkLocation.Click += new System.EventHandler(this.buttonBrowseForEventNetworkLocation_Click);
			// 
			// checkBoxSynchronizeEventsToNetwork
			// 
			this.checkBoxSynchronizeEventsToNetwork.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSynchronizeEventsToNetwork.Location = new System.Drawing.Point(16, 24);
			this.checkBoxSynchronizeEventsToNetwork.Name = "checkBoxSynchronizeEventsToNetwork";
			this.checkBoxSynchronizeEventsToNetwork.Size = new System.Drawing.Size(272, 16);
			this.checkBoxSynchronizeEventsToNetwork.TabIndex = 0;
			this.checkBoxSynchronizeEventsToNetwork.Text = "Synchronize my &events with a network location";
			this.checkBoxSynchronizeEventsToNetwork.CheckedChanged += new System.EventHandler(this.checkBoxSynchronizeEventsToNetwork_CheckedChanged);
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			this.colorDialog.FullOpen = true;
			this.colorDialog.SolidColorOnly = true;
			// 
			// UserOptionsControl
			// 
			this.Controls.Add(this.tabControlOptions);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "UserOptionsControl";
			this.Size = new System.Drawing.Size(656, 352);
			this.groupBoxSound.ResumeLayout(false);
			this.panelSoundControls.ResumeLayout(false);
			this.panelSystemSoundControls.ResumeLayout(false);
			this.panelSoundFileControls.ResumeLayout(false);
			this.groupBoxGeneralOptions.ResumeLayout(false);
			this.tabControlOptions.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.groupBoxAppearance.ResumeLayout(false);
			this.panelApplicationTheme.ResumeLayout(false);
			this.panelColorScheme.ResumeLayout(false);
			this.groupBoxSystemDate.ResumeLayout(false);
			this.groupBoxGridRowColors.ResumeLayout(false);
			this.panelRowBackgroundColor.ResumeLayout(false);
			this.tabPageEvents.ResumeLayout(false);
			this.groupBoxEventOptions.ResumeLayout(false);
			this.groupBoxEventColors.ResumeLayout(false);
			this.tabPageTasks.ResumeLayout(false);
			this.groupBoxTaskColors.ResumeLayout(false);
			this.groupBoxTaskOptions.ResumeLayout(false);
			this.panelBoldTaskPriority.ResumeLayout(false);
			this.tabPageSounds.ResumeLayout(false);
			this.groupBoxVolume.ResumeLayout(false);
			this.tabPageStartup.ResumeLayout(false);
			this.groupBoxApplication.ResumeLayout(false);
			this.groupBoxTaskList.ResumeLayout(false);
			this.tabPageReminders.ResumeLayout(false);
			this.groupBoxReminderOptions.ResumeLayout(false);
			this.groupBoxReminderSchedule.ResumeLayout(false);
			this.panelScheduleReminders.ResumeLayout(false);
			this.groupBoxDailySchedule.ResumeLayout(false);
			this.groupBoxWeeklySchedule.ResumeLayout(false);
			this.tabPageNetwork.ResumeLayout(false);
			this.groupBoxSynchronization.ResumeLayout(false);
			this.groupBoxNetworkLocations.ResumeLayout(false);
			this.panelTasksNetworkLocation.ResumeLayout(false);
			this.panelEventsNetworkLocation.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		//////////////////////////////////////////////////////////////////////////////////
		
		// event handlers

		private void tabControlOptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The start-time picker is bound while the Reminders tab is shown, and its binding is
			// removed when another tab is selected. The tab is recognised by its caption text, so
			// renaming that tab changes this behaviour. The binding reads ReminderScheduleOptions,
			// which is set in BindTo.
			if (tabControlOptions.SelectedTab.Text == "Reminders")
				dateTimePickerStartTime.DataBindings.Add(new Binding("Value", ReminderScheduleOptions, "StartTime"));
			else
				dateTimePickerStartTime.DataBindings.Clear();
		}

		private void buttonSystemDate_Click(object sender, System.EventArgs e)
		{
			// Opens the Windows Date and Time control panel applet in a separate process through
			// rundll32. Nothing is read back, so the options are unaffected.
			Process.Start("rundll32.exe", "shell32.dll,Control_RunDLL timedate.cpl");
		}
		
		private void buttonTestSystemSound_Click(object sender, System.EventArgs e)
		{
			// SelectedValue is the sound's key string taken from SystemSoundsList. It is null if
			// nothing is selected, in which case no sound is played.
			if (comboBoxSystemSounds.SelectedValue != null)
				MultimediaLibrary.PlaySystemSound(comboBoxSystemSounds.SelectedValue.ToString());
		}

		private void buttonBrowseForSoundFile_Click(object sender, System.EventArgs e)
		{
			// The dialog starts in the I386 folder on the system drive. The result of
			// GetSystemDrive is joined to the folder name with no separator added.
			openFileDialog.InitialDirectory = FileLibrary.GetSystemDrive() + "I386";
			// Only wav files are offered, which matches PlayWavSound used by the test button.
			openFileDialog.Filter = "wav files (*.wav)|*.wav";
			openFileDialog.Title = "Select Sound File";
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				string filePath = openFileDialog.FileName;
				// The chosen path is written straight to the options object rather than to the
				// text box. The ResumeBinding call on the binding manager for UserOptions is then
				// used to push the new value back into the bound text box. On Cancel nothing
				// changes.
				this.UserOptions.SoundFile = filePath;
				textBoxSoundFileText.BindingContext[this.UserOptions].ResumeBinding();
			}
		}

		private void buttonBrowseForEventNetworkLocation_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog.Description = "Browse for the location where you want to synchronize your public network events.";
			// SelectedPath is preset only when the stored path is an existing directory. This
			// dialog is shared with the tasks browse button, so with an empty or unreachable path
			// it may still show the folder last picked there.
			if (Directory.Exists(UserOptions.NetworkPublicEventPath))
			{
				folderBrowserDialog.SelectedPath = UserOptions.NetworkPublicEventPath;
			}
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				string folderPath = folderBrowserDialog.SelectedPath;
				// As with the sound file, the property is set first and the binding is resumed so
				// the text box shows the new folder.
				this.UserOptions.NetworkPublicEventPath = folderPath;
				textBoxEventsNetworkLocation.BindingContext[this.UserOptions].ResumeBinding();
			}
		}

		private void buttonBrowseForTaskNetworkLocation_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog.Description = "Browse for the location where you want to synchronize your tasks.";
			// Same pattern as the events location, but it reads and writes NetworkTaskPath and
			// refreshes the tasks text box.
			if (Directory.Exists(UserOptions.NetworkTaskPath))
			{
				folderBrowserDialog.SelectedPath = UserOptions.NetworkTaskPath;
			}
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				string folderPath = folderBrowserDialog.SelectedPath;
				this.UserOptions.NetworkTaskPath = folderPath;
				textBoxTasksNetworkLocation.BindingContext[this.UserOptions].ResumeBinding();
			}
		}

		private void buttonTestSound_Click(object sender, System.EventArgs e)
		{
			// Plays the path held in UserOptions.SoundFile, not the text box contents. Text typed
			// into the box reaches that property through its binding, which commits when the box
			// is validated, as happens when focus moves to this button.
			MultimediaLibrary.PlayWavSound(UserOptions.SoundFile);
		}

		private void buttonVolume_Click(object sender, System.EventArgs e)
		{
			// Opens the Windows Sounds and Audio control panel applet through rundll32. Volume is
			// not stored in these options.
			Process.Start("rundll32.exe", "shell32.dll,Control_RunDLL mmsys.cpl");
		}

		private void buttonPickPublicEventColor_Click(object sender, System.EventArgs e)
		{
			// The dialog opens on the stored colour. For example, pure red is stored as -65536
			// (0xFFFF0000), and FromArgb turns that back into alpha 255, red 255, green 0, blue 0.
			colorDialog.Color = Color.FromArgb(UserInterfaceOptions.PublicEventForeColor);
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				// On OK the swatch label and the stored ARGB value are updated together. On Cancel
				// neither changes, so the swatch always matches what is stored.
				labelPublicEventColorColor.BackColor = colorDialog.Color;
				UserInterfaceOptions.PublicEventForeColor = colorDialog.Color.ToArgb();
			}
		}

		private void buttonPickPrivateEventColor_Click(object sender, System.EventArgs e)
		{
			// Same pick-then-store pattern as the public colour, applied to the private event
			// colour and its swatch.
			colorDialog.Color = Color.FromArgb(UserInterfaceOptions.PrivateEventForeColor);
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				labelPrivateEventColorColor.BackColor = colorDialog.Color;
				UserInterfaceOptions.PrivateEventForeColor = colorDialog.Color.ToArgb();
			}
		}

		private void buttonDueTodayEventColor_Click(object sender, System.EventArgs e)
		{
			// Same pattern for events due today, one of the special-state colours that the
			// description label says override the base colours.
			colorDialog.Color = Color.FromArgb(UserInterfaceOptions.DueTodayEventForeColor);
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				labelDueTodayEventColorColor.BackColor = colorDialog.Color;
				UserInterfaceOptions.DueTodayEventForeColor = colorDialog.Color.ToArgb();
			}
		}

		private void buttonPickExpiredEventColor_Click(object sender, System.EventArgs e)
		{
			// Same pattern for expired events.
			colorDialog.Color = Color.FromArgb(UserInterfaceOptions.ExpiredEventForeColor);
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				labelExpiredEventColorColor.BackColor = colorDialog.Color;
				UserInterfaceOptions.ExpiredEventForeColor = colorDialog.Color.ToArgb();
			}
		}

		private void buttonPickOverdueEventColor_Click(object sender, System.EventArgs e)
		{
			// Same pattern for overdue events.
			colorDialog.Color = Color.FromArgb(UserInterfaceOptions.OverdueEventForeColor);
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				labelOverdueEventColorColor.BackColor = colorDialog.Color;
				UserInterfaceOptions.OverdueEventForeColor = colorDialog.Color.ToArgb();
			}
		}

		private void buttonPickRowBackgroundColor_Click(object sender, System.EventArgs e)
		{
			// Same pattern for the alternating row colour. Its button sits in a panel that is
			// enabled only while alternating rows are switched on.
			colorDialog.Color = Color.FromArgb(UserInterfaceOptions.AlternatingRowBackColor);
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				labelRowBackgroundColorColor.BackColor = colorDialog.Color;
				UserInterfaceOptions.AlternatingRowBackColor = colorDialog.Color.ToArgb();
			}
		}

		private void buttonPickUberAllesColor_Click(object sender, System.EventArgs e)
		{
			// Same pattern for the four task priority colours, starting with the highest priority.
			colorDialog.Color = Color.FromArgb(UserInterfaceOptions.UberAllesPriorityTaskColor);
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				labelUberAllesColorColor.BackColor = colorDialog.Color;
				UserInterfaceOptions.UberAllesPriorityTaskColor = colorDialog.Color.ToArgb();
			}
		}

		private void buttonPickHighColor_Click(object sender, System.EventArgs e)
		{
			// Same pattern for high priority tasks.
			colorDialog.Color = Color.FromArgb(UserInterfaceOptions.HighPriorityTaskColor);
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				labelHighColorColor.BackColor = colorDialog.Color;
				UserInterfaceOptions.HighPriorityTaskColor = colorDialog.Color.ToArgb();
			}
		}

		private void buttonPickNormalColor_Click(object sender, System.EventArgs e)
		{
			// Same pattern for normal priority tasks.
			colorDialog.Color = Color.FromArgb(UserInterfaceOptions.NormalPriorityTaskColor);
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				labelNormalColorColor.BackColor = colorDialog.Color;
				UserInterfaceOptions.NormalPriorityTaskColor = colorDialog.Color.ToArgb();
			}
		}

		private void buttonPickLowColor_Click(object sender, System.EventArgs e)
		{
			// Same pattern for low priority tasks.
			colorDialog.Color = Color.FromArgb(UserInterfaceOptions.LowPriorityTaskColor);
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				labelLowColorColor.BackColor = colorDialog.Color;
				UserInterfaceOptions.LowPriorityTaskColor = colorDialog.Color.ToArgb();
			}
		}

		private void checkBoxAudibleReminders_CheckedChanged(object sender, System.EventArgs e)
		{
			// The sound choice panel follows the audible reminders checkbox. Setting Checked
			// through the binding raises this event too, so the panel matches the stored value
			// once BindTo has run.
			if (checkBoxAudibleReminders.Checked)
			{
				panelSoundControls.Enabled = true;
			}
			else
			{
				panelSoundControls.Enabled = false;
			}
		}

		private void checkBoxSynchronizeEventsToNetwork_CheckedChanged(object sender, System.EventArgs e)
		{
			// The events folder box and browse button are usable only while event synchronization
			// is on.
			if (checkBoxSynchronizeEventsToNetwork.Checked)
			{
				panelEventsNetworkLocation.Enabled = true;
			}
			else
			{
				panelEventsNetworkLocation.Enabled = false;
			}
		}

		private void checkBoxSynchronizeTasksToNetwork_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same rule for the tasks folder panel and the task synchronization checkbox.
			if (checkBoxSynchronizeTasksToNetwork.Checked)
			{
				panelTasksNetworkLocation.Enabled = true;
			}
			else
			{
				panelTasksNetworkLocation.Enabled = false;
			}
		}

		private void checkBoxUseAlternatingRowBackcolor_CheckedChanged(object sender, System.EventArgs e)
		{
			// The row colour picker is usable only while alternating row colouring is on.
			if (checkBoxUseAlternatingRowBackcolor.Checked)
			{
				panelRowBackgroundColor.Enabled = true;
			}
			else
			{
				panelRowBackgroundColor.Enabled = false;
			}
		}

		private void checkBoxDisplayBoldTasks_CheckedChanged(object sender, System.EventArgs e)
		{
			// The bold priority selector is usable only while bold task display is on.
			if (checkBoxDisplayBoldTasks.Checked)
			{
				panelBoldTaskPriority.Enabled = true;
			}
			else
			{
				panelBoldTaskPriority.Enabled = false;
			}
		}

		private void checkBoxAllowTasksToRunIndependently_CheckedChanged(object sender, System.EventArgs e)
		{
			// Starting the task list at start up can only be chosen while the task list is allowed
			// to run independently. Unchecking leaves its bound value as it was and only disables
			// the box.
			if (checkBoxAllowTasksToRunIndependently.Checked)
			{
				checkBoxStartTaskManager.Enabled = true;
			}
			else
			{
				checkBoxStartTaskManager.Enabled = false;
			}
		}

		private void checkBoxScheduleReminders_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxScheduleReminders.Checked)
			{
				panelScheduleReminders.Enabled = true;
			}
			else
			{
				panelScheduleReminders.Enabled = false;
			}

			// Re-runs the schedule-type logic so the daily and weekly groups follow this checkbox.
			// Turning it off disables both groups, and turning it on enables the one that matches
			// the current trigger.
			comboBoxScheduleReminders_SelectedIndexChanged(this, new System.EventArgs());
		}

		private void comboBoxApplicationTheme_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Compares the displayed theme text with the Office 2003 name from EnumerationText, so
			// the colour-scheme panel is enabled only for that theme. The display strings in the
			// choice list must match what ApplicationAppearanceToString returns.
			if (comboBoxApplicationTheme.Text != EnumerationText.ApplicationAppearanceToString(ApplicationAppearance.Office2003))
			{
				panelColorScheme.Enabled = false;
			}
			else
			{
				panelColorScheme.Enabled = true;
			}
		}

		private void comboBoxScheduleReminders_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (checkBoxScheduleReminders.Checked)
			{
				// The Daily text enables only the daily group. Any other trigger text, including
				// an empty one before the list is bound, enables only the weekly group. For
				// example, checked with Weekly leaves just the weekly group on, and unchecked
				// turns both off.
				if (comboBoxScheduleReminders.Text == EnumerationText.TaskTimeTriggerToString(TaskTimeTrigger.Daily))
				{
					groupBoxDailySchedule.Enabled = true;
					groupBoxWeeklySchedule.Enabled = false;
				}
				else
				{
					groupBoxDailySchedule.Enabled = false;
					groupBoxWeeklySchedule.Enabled = true;
				}
			}
			else
			{
				groupBoxDailySchedule.Enabled = false;
				groupBoxWeeklySchedule.Enabled = false;
			}
		}

		private void radioButtonPlaySoundFile_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio buttons sit in the same panel, so checking one clears the other and both
			// handlers run. Exactly one of the two sub-panels ends up enabled.
			if (radioButtonPlaySoundFile.Checked)
			{
				panelSoundFileControls.Enabled = true;
			}
			else
			{
				panelSoundFileControls.Enabled = false;
			}
		}

		private void radioButtonPlaySystemNotification_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mirror of the sound-file handler: the system sound combo and its test button follow
			// this radio button.
			if (radioButtonPlaySystemNotification.Checked)
			{
				panelSystemSoundControls.Enabled = true;
			}
			else
			{
				panelSystemSoundControls.Enabled = false;
			}
		}

		//////////////////////////////////////////////////////////////////////////////////
		
		// public methods

		/// <summary>
		/// Binds the control to the supplied user options.
		/// </summary>
		public void BindTo(IUserOptions userOptions, IUserInterfaceOptions userInterfaceOptions, IReminderScheduleOptions reminderScheduleOptions)
		{
			// The three objects are stored first because the handlers, colour pickers and the
			// start-time binding read them through these properties.
			UserOptions = userOptions;
			UserInterfaceOptions = userInterfaceOptions;
			ReminderScheduleOptions = reminderScheduleOptions;
			// The snapshot is taken from UserOptions only, before any control is bound, so
			// RestoreOriginalState rolls back the general options but not the interface or
			// schedule options. The cast throws InvalidCastException if the object does not
			// implement IMementoable.
			OriginalState = ((IMementoable) UserOptions).CreateMemento();

			// Each Binding ties a control property to a named property of the options object. The
			// names are looked up at run time, so a misspelled name fails only when BindTo runs.
			checkBoxUsePublicEvents.DataBindings.Add(new Binding("Checked", userOptions, "UsePublicEvents"));
			checkBoxCreateBackup.DataBindings.Add(new Binding("Checked", userOptions, "CreateBackup"));
			checkBoxAutoPurgeExpiredOnSave.DataBindings.Add(new Binding("Checked", userOptions, "AutoPurgeExpiredOnSave"));
			checkBoxDisplayOverdueReminders.DataBindings.Add(new Binding("Checked", userOptions, "DisplayRemindersForOverdueEvents"));
			checkBoxPerformEventCheckAtLogin.DataBindings.Add(new Binding("Checked", userOptions, "PerformEventCheckAtLogin"));
			checkBoxStartApplicationAtLogin.DataBindings.Add(new Binding("Checked", userOptions, "StartApplicationAtLogin"));
			checkBoxToolBarClicks.DataBindings.Add(new Binding("Checked", userOptions, "ToolBarClicks"));
			checkBoxAudibleReminders.DataBindings.Add(new Binding("Checked", userOptions, "AudibleReminders"));
			checkBoxSynchronizeEventsToNetwork.DataBindings.Add(new Binding("Checked", userOptions, "SynchronizePublicEvents" ));
			checkBoxSynchronizeTasksToNetwork.DataBindings.Add(new Binding("Checked", userOptions, "SynchronizeTasks"));
			checkBoxSynchronizeOffLineDeletes.DataBindings.Add(new Binding("Checked", userOptions, "SynchronizeOffLineDeletes"));
			checkBoxAutomaticallyCheckForUpdates.DataBindings.Add(new Binding("Checked", userOptions, "AutomaticallyCheckForUpdates"));
			radioButtonPlaySystemNotification.DataBindings.Add(new Binding("Checked", userOptions, "UseSystemSound"));
			// This binding alone goes through the concrete HomeAssistantLibrary.UserOptions class.
			// Any other IUserOptions implementation makes the cast throw, so BindTo needs that
			// class or a subclass.
			radioButtonPlaySoundFile.DataBindings.Add(new Binding("Checked", (HomeAssistantLibrary.UserOptions) userOptions, "UseSoundFile"));
			textBoxSoundFileText.DataBindings.Add(new Binding("Text", userOptions, "SoundFile"));
			textBoxEventsNetworkLocation.DataBindings.Add(new Binding("Text", userOptions, "NetworkPublicEventPath"));
			textBoxTasksNetworkLocation.DataBindings.Add(new Binding("Text", userOptions, "NetworkTaskPath"));

			// DisplayMember and ValueMember are set before the list arrives. The DataSource
			// binding to this control's SystemSoundsList property is added before the
			// SelectedValue binding, because a selected value can only be matched against a list
			// that already exists.
			comboBoxSystemSounds.DisplayMember = "Value";
			comboBoxSystemSounds.ValueMember = "Key";
			comboBoxSystemSounds.DataBindings.Add(new Binding("DataSource", this, "SystemSoundsList"));
			// The stored SystemSound key selects the matching entry. Because each entry's key and
			// value are the same name, the text shown is the stored key itself.
			comboBoxSystemSounds.DataBindings.Add(new Binding("SelectedValue", userOptions, "SystemSound"));

			checkBoxDisplayToolTips.DataBindings.Add(new Binding("Checked", userInterfaceOptions, "DisplayToolTips"));
			checkBoxSupressLoadAndSaveMessages.DataBindings.Add(new Binding("Checked", userInterfaceOptions, "SupressLoadAndSaveMessages"));
			checkBoxSupressPrivateEventMessages.DataBindings.Add(new Binding("Checked", userInterfaceOptions, "SupressPrivateEventMessages"));
			checkBoxUseAlternatingRowBackcolor.DataBindings.Add(new Binding("Checked", userInterfaceOptions, "UseAlternatingRowBackcolor"));
			checkBoxDisplayBoldEvents.DataBindings.Add(new Binding("Checked", userInterfaceOptions, "DisplayBoldEvents"));
			checkBoxDisplayBoldTasks.DataBindings.Add(new Binding("Checked", userInterfaceOptions, "DisplayBoldTasks"));
			checkBoxAllowTasksToRunIndependently.DataBindings.Add(new Binding("Checked", userInterfaceOptions, "RunTaskManagerIndependently"));
			checkBoxStartTaskManager.DataBindings.Add(new Binding("Checked", userInterfaceOptions, "StartTaskManager"));
			checkBoxWarnAboutNetworkProblems.DataBindings.Add(new Binding("Checked", userInterfaceOptions, "WarnAboutNetworkProblems"));

			// Color.FromArgb accepts any integer, so an exception here can only come from reading
			// the interface options. It is swallowed, and any swatch not yet set keeps the
			// designer's red.
			try 
			{
				labelPublicEventColorColor.BackColor = Color.FromArgb(UserInterfaceOptions.PublicEventForeColor);
				labelPrivateEventColorColor.BackColor = Color.FromArgb(UserInterfaceOptions.PrivateEventForeColor);
				labelDueTodayEventColorColor.BackColor = Color.FromArgb(UserInterfaceOptions.DueTodayEventForeColor);
				labelExpiredEventColorColor.BackColor = Color.FromArgb(UserInterfaceOptions.ExpiredEventForeColor);
				labelOverdueEventColorColor.BackColor = Color.FromArgb(UserInterfaceOptions.OverdueEventForeColor);
				labelRowBackgroundColorColor.BackColor = Color.FromArgb(UserInterfaceOptions.AlternatingRowBackColor);
				labelUberAllesColorColor.BackColor = Color.FromArgb(UserInterfaceOptions.UberAllesPriorityTaskColor);
				labelHighColorColor.BackColor = Color.FromArgb(UserInterfaceOptions.HighPriorityTaskColor);
				labelNormalColorColor.BackColor = Color.FromArgb(UserInterfaceOptions.NormalPriorityTaskColor);
				labelLowColorColor.BackColor = Color.FromArgb(UserInterfaceOptions.LowPriorityTaskColor);
			} 
			catch {}

			// Same list-then-value order as the system sounds combo. The bound priority is the
			// starting point for bold task display, as the neighbouring "or higher" label says.
			comboBoxTaskPriority.DisplayMember = "Value";
			comboBoxTaskPriority.ValueMember = "Key";
			comboBoxTaskPriority.DataBindings.Add(new Binding("DataSource", this, "TaskPriorityChoiceList"));
			comboBoxTaskPriority.DataBindings.Add(new Binding("SelectedValue", userInterfaceOptions, "StartingPriorityForBold"));

			comboBoxApplicationTheme.DisplayMember = "Value";
			comboBoxApplicationTheme.ValueMember = "Key";
			// Once the binding selects the stored theme, the SelectedIndexChanged handler enables
			// or disables the colour-scheme panel to match.
			comboBoxApplicationTheme.DataBindings.Add(new Binding("DataSource", this, "ApplicationAppearanceChoiceList"));
			comboBoxApplicationTheme.DataBindings.Add(new Binding("SelectedValue", userInterfaceOptions, "ApplicationAppearance"));

			comboBoxColorScheme.DisplayMember = "Value";
			comboBoxColorScheme.ValueMember = "Key";
			comboBoxColorScheme.DataBindings.Add(new Binding("DataSource", this, "ColorSchemeChoiceList"));
			comboBoxColorScheme.DataBindings.Add(new Binding("SelectedValue", userInterfaceOptions, "ColorScheme"));

			// The weekday boxes and both interval text boxes edit the schedule options directly.
			// The interval values are edited as text and converted by the binding.
			checkBoxScheduleReminders.DataBindings.Add(new Binding("Checked", reminderScheduleOptions, "UseReminderSchedule"));
			checkBoxMonday.DataBindings.Add(new Binding("Checked", reminderScheduleOptions, "Monday"));
			checkBoxTuesday.DataBindings.Add(new Binding("Checked", reminderScheduleOptions, "Tuesday"));
			checkBoxWednesday.DataBindings.Add(new Binding("Checked", reminderScheduleOptions, "Wednesday"));
			checkBoxThursday.DataBindings.Add(new Binding("Checked", reminderScheduleOptions, "Thursday"));
			checkBoxFriday.DataBindings.Add(new Binding("Checked", reminderScheduleOptions, "Friday"));
			checkBoxSaturday.DataBindings.Add(new Binding("Checked", reminderScheduleOptions, "Saturday"));
			checkBoxSunday.DataBindings.Add(new Binding("Checked", reminderScheduleOptions, "Sunday"));
			textBoxDays.DataBindings.Add(new Binding("Text", reminderScheduleOptions, "DailyInterval"));
			textBoxWeeks.DataBindings.Add(new Binding("Text", reminderScheduleOptions, "WeeklyInterval"));

			comboBoxScheduleReminders.DisplayMember = "Value";
			comboBoxScheduleReminders.ValueMember = "Key";
			// The trigger entry's displayed text is what
			// comboBoxScheduleReminders_SelectedIndexChanged compares with the Daily name to
			// choose between the two schedule groups.
			comboBoxScheduleReminders.DataBindings.Add(new Binding("DataSource", this, "TaskTimeTriggerChoiceList"));
			comboBoxScheduleReminders.DataBindings.Add(new Binding("SelectedValue", reminderScheduleOptions, "TaskTrigger"));
		}

		/// <summary>
		/// Restores memento.
		/// </summary>
		public void RestoreOriginalState()
		{
			((IMementoable) UserOptions).SetMemento(OriginalState);
		}
		
		//////////////////////////////////////////////////////////////////////////////////
		
		// private methods

		/// <summary>
		/// Initializes control status.
		/// </summary>
		private void InitializeControlStatus()
		{
			// Repeats the designer's disabled state for these dependent controls. The
			// CheckedChanged handlers enable them once bound values are applied.
			panelSoundControls.Enabled = false;
			panelEventsNetworkLocation.Enabled = false;
			panelRowBackgroundColor.Enabled = false;
			panelBoldTaskPriority.Enabled = false;
			checkBoxStartTaskManager.Enabled = false;
		}

		/// <summary>
		/// Initializes tabs for Xp nd 2000/9x/ME styling.
		/// </summary>
		private void InitializeTabColor()
		{
			// On Windows XP-family systems the designer's ControlLightLight page colour is kept.
			// On any other system all seven tab pages switch to the standard Control colour.
			if (!EnvironmentLibrary.GetIsWindowsXPOrSibling())
			{
				tabPageGeneral.BackColor = SystemColors.Control;
				tabPageStartup.BackColor = SystemColors.Control;
				tabPageEvents.BackColor = SystemColors.Control;
				tabPageTasks.BackColor = SystemColors.Control;
				tabPageSounds.BackColor = SystemColors.Control;
				tabPageReminders.BackColor = SystemColors.Control;
				tabPageNetwork.BackColor = SystemColors.Control;
			}
		}

		/// <summary>
		/// Called by user control in order to dispose bindings to controls.
		/// </summary>
		private void DisposeBindings()
		{
			// Clears each bound control's binding collection so the controls let go of the options
			// objects. The start-time picker is included even though it is bound only while the
			// Reminders tab is shown.
			checkBoxUsePublicEvents.DataBindings.Clear();
			checkBoxCreateBackup.DataBindings.Clear();
			checkBoxAutoPurgeExpiredOnSave.DataBindings.Clear();
			checkBoxDisplayOverdueReminders.DataBindings.Clear();
			checkBoxPerformEventCheckAtLogin.DataBindings.Clear();
			checkBoxStartApplicationAtLogin.DataBindings.Clear();
			checkBoxToolBarClicks.DataBindings.Clear();
			checkBoxAudibleReminders.DataBindings.Clear();
			checkBoxSynchronizeEventsToNetwork.DataBindings.Clear();
			checkBoxSynchronizeTasksToNetwork.DataBindings.Clear();
			checkBoxSynchronizeOffLineDeletes.DataBindings.Clear();
			checkBoxAutomaticallyCheckForUpdates.DataBindings.Clear();
			radioButtonPlaySystemNotification.DataBindings.Clear();
			radioButtonPlaySoundFile.DataBindings.Clear();
			textBoxSoundFileText.DataBindings.Clear();
			textBoxEventsNetworkLocation.DataBindings.Clear();
			textBoxTasksNetworkLocation.DataBindings.Clear();
			comboBoxSystemSounds.DataBindings.Clear();
			checkBoxDisplayToolTips.DataBindings.Clear();
			checkBoxSupressLoadAndSaveMessages.DataBindings.Clear();
			checkBoxSupressPrivateEventMessages.DataBindings.Clear();
			checkBoxUseAlternatingRowBackcolor.DataBindings.Clear();
			checkBoxDisplayBoldEvents.DataBindings.Clear();
			checkBoxDisplayBoldTasks.DataBindings.Clear();
			checkBoxAllowTasksToRunIndependently.DataBindings.Clear();
			checkBoxStartTaskManager.DataBindings.Clear();
			checkBoxWarnAboutNetworkProblems.DataBindings.Clear();
			comboBoxApplicationTheme.DataBindings.Clear();
			comboBoxColorScheme.DataBindings.Clear();
			comboBoxTaskPriority.DataBindings.Clear();
			checkBoxScheduleReminders.DataBindings.Clear();
			checkBoxMonday.DataBindings.Clear();
			checkBoxTuesday.DataBindings.Clear();
			checkBoxWednesday.DataBindings.Clear();
			checkBoxThursday.DataBindings.Clear();
			checkBoxFriday.DataBindings.Clear();
			checkBoxSaturday.DataBindings.Clear();
			checkBoxSunday.DataBindings.Clear();
			dateTimePickerStartTime.DataBindings.Clear();
			textBoxDays.DataBindings.Clear();
			textBoxWeeks.DataBindings.Clear();
			comboBoxScheduleReminders.DataBindings.Clear();
		}

		/// <summary>
		/// A helper method that creates a DictionaryEntry object using the parameter as both key and value.
		/// </summary>
		private System.Collections.DictionaryEntry NewDictionaryEntry(string keyValuePair)
		{
			// Key and value are the same string, so a combo with ValueMember Key and DisplayMember
			// Value shows exactly what it stores. For example, SystemHand is both displayed and
			// saved as SystemHand.
			return new DictionaryEntry(keyValuePair, keyValuePair);
		}

		//////////////////////////////////////////////////////////////////////////////////
		
		// public properties
		
		public IList TaskPriorityChoiceList
		{
			get
			{
				// Built once on first read and reused after that, so each read returns the same
				// list instance the priority combo is bound to.
				if (m_taskPriorityList == null)
				{
					m_taskPriorityList = FormLibrary.GetTaskPriorityChoiceList();
				}
				return m_taskPriorityList;
			}
		}
		
		public IList TaskTimeTriggerChoiceList
		{
			get
			{
				// Trigger choices are cached the same way. The Daily entry's display text drives
				// the schedule-group switching.
				if (m_taskTimeTriggerList == null)
				{
					m_taskTimeTriggerList = FormLibrary.GetTaskTimeTriggerChoiceList();
				}
				return m_taskTimeTriggerList;
			}
		}
		
		public IList ApplicationAppearanceChoiceList
		{
			get
			{
				// Theme choices are cached the same way. Their display text is compared with the
				// Office 2003 name to gate the colour-scheme panel.
				if (m_applicationAppearanceList == null)
				{
					m_applicationAppearanceList = FormLibrary.GetApplicationAppearanceChoiceList();
				}
				return m_applicationAppearanceList;
			}
		}

		public IList ColorSchemeChoiceList
		{
			get
			{
				// Colour scheme choices are cached the same way for the Office 2003 scheme combo.
				if (m_colorSchemeList == null)
				{
					m_colorSchemeList = FormLibrary.GetColorSchemeChoiceList();
				}
				return m_colorSchemeList;
			}
		}
		
		public IList SystemSoundsList
		{
			get
			{
				if (m_systemSoundsList == null)
				{
					// Five Windows system sound names, each wrapped by NewDictionaryEntry. The key
					// that the test button passes to PlaySystemSound is this same name.
					m_systemSoundsList = new ArrayList();
					m_systemSoundsList.Add(NewDictionaryEntry("SystemAsterisk"));
					m_systemSoundsList.Add(NewDictionaryEntry("SystemExclamation"));
					m_systemSoundsList.Add(NewDictionaryEntry("SystemHand"));
					m_systemSoundsList.Add(NewDictionaryEntry("SystemNotification"));
					m_systemSoundsList.Add(NewDictionaryEntry("SystemQuestion"));
				}
				return m_systemSoundsList;
			}
		}

		//////////////////////////////////////////////////////////////////////////////////
		
		// private properties
		
		private IUserOptions UserOptions
		{
			// Plain private accessors over the fields. The handlers go through these, and all
			// three return null until BindTo has run.
			get { return m_userOptions; }
			set { m_userOptions = value; }
		}
		
		private IUserInterfaceOptions UserInterfaceOptions
		{
			get { return m_userInterfaceOptions; }
			set { m_userInterfaceOptions = value; }
		}

		private IReminderScheduleOptions ReminderScheduleOptions
		{
			get { return m_reminderScheduleOptions; }
			set { m_reminderScheduleOptions = value; }
		}
		
		private IMemento OriginalState
		{
			// Set once in BindTo and read only by RestoreOriginalState, so restoring before BindTo
			// would pass null to SetMemento.
			get { return m_originalState; }
			set { m_originalState = value; }
		}
	}
}
