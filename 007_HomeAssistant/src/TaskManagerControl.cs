/*
 * A Windows Forms user control that shows tasks in a list view, with a toolbar above it and a
 * right-click menu. Toolbar clicks, menu clicks and the list's own shortcut events are all sent to
 * private Execute*Command methods. Those methods act on the list's selected tasks through the
 * bound task manager and its Owner, then call NotifyTasksChanged and/or NotifyEventsChanged so
 * that views refresh. The active simple filter, the filter category and the composite filter
 * settings are kept in fields, pushed into the list view, and stored under the current user's
 * registry key. BindTo must run before any command is used, because it supplies the task manager
 * and options; its first call also builds the toolbar and context menu for the chosen appearance.
 */
using System;

using HomeAssistantLibrary;
using HomeAssistantControls;
using WELBELIX.MenuFacade;
using ApplicationAppearance = WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance;

namespace HomeAssistant
{
    /// <summary>
    /// Displays and manages tasks.
    /// </summary>
    public class TaskManagerControl : System.Windows.Forms.UserControl
    {
        #region Private Attributes

        /// <summary>
        /// List view holding the tasks. Its current selection (SelectedTask, SelectedTasks,
        /// SelectedIndex) is the input to almost every command below.
        /// </summary>
        private TaskManagerListView listViewTasks = null;

        /// <summary>
        /// Designer container that owns imageListIcons. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.ImageList imageListIcons;
        private System.Windows.Forms.Panel panelEvents;
        /// <summary>
        /// Created in InitializeContextMenu on the first BindTo call and null before then. It is
        /// cleared and refilled on every popup by BuildContextMenu.
        /// </summary>
        private WELBELIX.MenuFacade.IContextMenu contextMenu;
        private System.Windows.Forms.Panel panelControlArea;
        /// <summary>
        /// Created in InitializeToolBar on the first BindTo call. Its buttons are looked up later
        /// by the tag strings given in CreateToolBarButtons.
        /// </summary>
        private WELBELIX.MenuFacade.IToolBar toolBarActions;

        /// <summary>
        /// Hosting form. It is used to refresh the status bar after a sort, to show the event
        /// manager, and to decide whether the save and show-event-manager buttons exist.
        /// </summary>
        private TaskManagerForm m_taskManagerForm = null;

        /// <summary>
        /// Task manager and both option objects stay null until BindTo stores them. Command
        /// methods, PlayClickSound and BuildContextMenu read them without checks, so BindTo must
        /// come first.
        /// </summary>
        private ITaskManager m_taskManager = null;
        private IUserOptions m_userOptions = null;
        private IUserInterfaceOptions m_userInterfaceOptions = null;

        /// <summary>
        /// Current simple filter kind. Composite means the composite settings govern the list and
        /// None means no filter. It is restored from the registry in BindTo and written back by
        /// SaveSimpleFilter.
        /// </summary>
        private TaskFilter m_activeFilter = TaskFilter.None;
        /// <summary>
        /// Category name for the Category filter. It only takes effect while ActiveFilter is
        /// Category, but other filter commands leave it unchanged.
        /// </summary>
        private string m_filterCategory = String.Empty;

        /// <summary>
        /// Backing field for the lazily created TaskCompositeFilterSettings property. Read it
        /// through that property so it is never null.
        /// </summary>
        TaskCompositeFilterSettings m_taskCompositeFilterSettings = null;

        /// <summary>
        /// Set after the first BindTo so that later BindTo calls rebind data without creating a
        /// second toolbar or context menu.
        /// </summary>
        private bool m_isInitialized = false;

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Order matters: InitializeComponent creates listViewTasks and imageListIcons before
        /// InitializeEvents subscribes to the list and LoadImages fills the image list. The toolbar
        /// and menu are not built here because their concrete types depend on appearance options
        /// that only arrive in BindTo.
        /// </summary>
        public TaskManagerControl()
        {
            InitializeComponent();
            InitializeEvents();
            LoadImages();
        }
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed cleanup runs only when disposing is true. The list's shortcut handlers are
            // detached first, then the designer container, which owns the image list, is disposed.
            if (disposing)
            {
                DisposeEvents();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Layout: panelControlArea fills the control, panelButtons is docked at the top (42 pixels
        /// high) and later receives the toolbar, and panelEvents fills the rest with the list view.
        /// Only MouseDown and DoubleClick are wired here; the list's custom shortcut events are
        /// wired in InitializeEvents.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.panelControlArea = new System.Windows.Forms.Panel();
            this.panelEvents = new System.Windows.Forms.Panel();
            this.listViewTasks = new HomeAssistantControls.TaskManagerListView();
            this.panelButtons.SuspendLayout();
            this.panelControlArea.SuspendLayout();
            this.panelEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(440, 42);
            this.panelButtons.TabIndex = 2;
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelControlArea
            // 
            this.panelControlArea.Controls.Add(this.panelEvents);
            this.panelControlArea.Controls.Add(this.panelButtons);
            this.panelControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlArea.Location = new System.Drawing.Point(0, 0);
            this.panelControlArea.Name = "panelControlArea";
            this.panelControlArea.Size = new System.Drawing.Size(440, 312);
            this.panelControlArea.TabIndex = 4;
            // 
            // panelEvents
            // 
            this.panelEvents.Controls.Add(this.listViewTasks);
            this.panelEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEvents.Location = new System.Drawing.Point(0, 42);
            this.panelEvents.Name = "panelEvents";
            this.panelEvents.Size = new System.Drawing.Size(440, 270);
            this.panelEvents.TabIndex = 4;
            // 
            // listViewTasks
            // 
            this.listViewTasks.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTasks.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewTasks.FullRowSelect = true;
            this.listViewTasks.Location = new System.Drawing.Point(0, 0);
            this.listViewTasks.Name = "listViewTasks";
            this.listViewTasks.SelectedIndex = -1;
            this.listViewTasks.SelectedObject = null;
            this.listViewTasks.SelectedTask = null;
            this.listViewTasks.Size = new System.Drawing.Size(440, 270);
            this.listViewTasks.TabIndex = 0;
            this.listViewTasks.View = System.Windows.Forms.View.Details;
            this.listViewTasks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewTasks_MouseDown);
            this.listViewTasks.DoubleClick += new System.EventHandler(this.listViewTasks_DoubleClick);
            // 
            // TaskManagerControl
            // 
            this.Controls.Add(this.panelControlArea);
            this.Name = "TaskManagerControl";
            this.Size = new System.Drawing.Size(440, 312);
            this.panelButtons.ResumeLayout(false);
            this.panelControlArea.ResumeLayout(false);
            this.panelEvents.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Control Event Handlers

        /// <summary>
        /// Modifiers is compared for equality with Control, so only a plain Ctrl chord matches;
        /// Ctrl+Shift+S, for example, does nothing. Ctrl+S saves and Ctrl+M marks every selected
        /// task 100% complete.
        /// </summary>
        private void toolBarActions_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Modifiers == System.Windows.Forms.Keys.Control)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.S)
                {
                    ExecuteSaveCommand();
                }
                if (e.KeyCode == System.Windows.Forms.Keys.M)
                {
                    ExecuteSetPercentCompleteCommand(100);
                }
            }
        }

        /// <summary>
        /// Dispatches on the Tag string each toolbar item was created with in CreateToolBarButtons,
        /// so the cases here must match those tags exactly. A tag with no case falls through and
        /// does nothing.
        /// </summary>
        private void toolBarActions_ButtonClick(object sender, System.EventArgs e)
        {
            switch (((IToolBarItem)sender).Tag.ToString())
            {
                case "save":
                    ExecuteSaveCommand();
                    break;

                case "add":
                    ExecuteAddCommand();
                    break;

                case "edit":
                    // Passing false marks a user-initiated edit: it plays the click sound and
                    // warns when nothing is selected.
                    ExecuteEditCommand(false);
                    break;

                case "delete":
                    // Passing false marks a user-initiated delete, which asks for confirmation
                    // before removing anything.
                    ExecuteDeleteCommand(false);
                    break;

                case "markcomplete":
                    ExecuteSetPercentCompleteCommand(100);
                    break;

                case "showeventmanager":
                    ExecuteShowEventManagerCommand();
                    break;

                case "autosize":
                    ExecuteAutoSizeColumnsCommand();
                    break;

                case "close":
                    ExecuteCloseCommand();
                    break;
            }
        }

        /// <summary>
        /// Opens the editor for the selected task unless read-only mode is on. The cast to the
        /// concrete UserOptions class throws InvalidCastException if the bound options are some
        /// other IUserOptions implementation.
        /// </summary>
        private void listViewTasks_DoubleClick(object sender, System.EventArgs e)
        {
            if (!((HomeAssistantLibrary.UserOptions)this.UserOptions).ReadOnlyMode)
                ExecuteEditCommand(false);
        }

        /// <summary>
        /// The save shortcut is not gated on read-only mode, unlike the add, edit and delete
        /// shortcuts below.
        /// </summary>
        private void listViewTasks_SaveShortCutPressed(object sender, System.EventArgs e)
	    {
            ExecuteSaveCommand();
	    }

	    /// <summary>
	    /// The new-task shortcut does nothing in read-only mode.
	    /// </summary>
	    private void listViewTasks_NewShortCutPressed(object sender, System.EventArgs e)
	    {
            if (!((HomeAssistantLibrary.UserOptions)this.UserOptions).ReadOnlyMode)
                ExecuteAddCommand();
	    }

	    /// <summary>
	    /// The edit shortcut does nothing in read-only mode.
	    /// </summary>
	    private void listViewTasks_EditShortCutPressed(object sender, System.EventArgs e)
	    {
            if (!((HomeAssistantLibrary.UserOptions)this.UserOptions).ReadOnlyMode)
                ExecuteEditCommand(false);
	    }

	    /// <summary>
	    /// The delete shortcut does nothing in read-only mode.
	    /// </summary>
	    private void listViewTasks_DeleteShortCutPressed(object sender, System.EventArgs e)
	    {
            if (!((HomeAssistantLibrary.UserOptions)this.UserOptions).ReadOnlyMode)
                ExecuteDeleteCommand(false);
	    }

        /// <summary>
        /// Selects every row in the list.
        /// </summary>
        private void listViewTasks_SelectAllShortCutPressed(object sender, System.EventArgs e)
        {
            ExecuteSelectAllCommand();
        }

        /// <summary>
        /// Lets the hosting form refresh its status bar after the list's sort changes;
        /// TaskManagerForm must already be set by BindTo.
        /// </summary>
        private void listViewTasks_SortChanged(object sender, System.EventArgs e)
        {
            TaskManagerForm.RefreshStatusBar();
        }

        /// <summary>
        /// The filter shortcut opens the composite filter dialog rather than a simple filter.
        /// </summary>
        private void listViewTasks_FilterShortCutPressed(object sender, System.EventArgs e)
	    {
            ExecuteCompositeFilterCommand();
	    }

	    /// <summary>
	    /// The reset shortcut clears any filter back to None.
	    /// </summary>
	    private void listViewTasks_ResetShortCutPressed(object sender, System.EventArgs e)
	    {
            ExecuteFilterByNoneCommand();
	    }

	    private void listViewTasks_MarkCompleteShortCutPressed(object sender, System.EventArgs e)
	    {
            ExecuteSetPercentCompleteCommand(100);
	    }

        /// <summary>
        /// On a right-click over a row, clears the selection and selects only that row, so the menu
        /// built in contextMenu_Popup reflects the clicked task. A right-click on empty space keeps
        /// the existing selection.
        /// </summary>
        private void listViewTasks_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                System.Windows.Forms.ListViewItem item = listViewTasks.GetItemAt(e.X, e.Y);

                // This will force selection of an item before the context menu pops up.
                if (item != null)
                {
                    listViewTasks.SelectedItems.Clear();
                    item.Selected = true;
                }
            }
        }

        #endregion

        #region Context Menu Event Handlers

        /// <summary>
        /// The menu is rebuilt on every popup, so its items, enabled states and check marks always
        /// follow the current selection and filter.
        /// </summary>
        private void contextMenu_Popup(object sender, System.EventArgs e)
        {
            BuildContextMenu();
        }

        private void menuItemAdd_Click(object sender, System.EventArgs e)
        {
            ExecuteAddCommand();
        }

        private void menuItemEdit_Click(object sender, System.EventArgs e)
        {
            ExecuteEditCommand(false);
        }

        private void menuItemDelete_Click(object sender, System.EventArgs e)
        {
            ExecuteDeleteCommand(false);
        }

        private void menuItemDuplicate_Click(object sender, System.EventArgs e)
        {
            ExecuteDuplicateCommand();
        }

        private void menuItemCreateReminder_Click(object sender, System.EventArgs e)
        {
            ExecuteCreateReminderCommand();
        }

        private void menuItemEditReminder_Click(object sender, System.EventArgs e)
        {
            ExecuteEditReminderCommand();
        }

        private void menuItemDeleteReminder_Click(object sender, System.EventArgs e)
        {
            ExecuteDeleteReminderCommand();
        }

        private void menuItemAutoSizeColumns_Click(object sender, System.EventArgs e)
        {
            ExecuteAutoSizeColumnsCommand();
        }

        private void menuItemResetFilter_Click(object sender, System.EventArgs e)
        {
            ExecuteFilterByNoneCommand();
        }

        private void menuItemFilterOnCompletedTasks_Click(object sender, System.EventArgs e)
        {
            ExecuteFilterByCompletedTasksCommand();
        }

        private void menuItemFilterOnIncompleteTasks_Click(object sender, System.EventArgs e)
        {
            ExecuteFilterByIncompleteTasksCommand();
        }

        /// <summary>
        /// Uses the clicked item's Text as the category to filter on, so the menu text must equal
        /// the category key added in BuildContextMenu.
        /// </summary>
        private void menuItemFilterCategory_Click(object sender, System.EventArgs e)
        {
            ExecuteFilterByFilterCategoryCommand(((IMenuItem)sender).Text);
        }

        /// <summary>
        /// RemoveQuotes strips quote characters from the item text before the text is applied as
        /// the selected task's category.
        /// </summary>
        private void menuItemSetFilterCategoryTo_Click(object sender, System.EventArgs e)
        {
            ExecuteSetCategoryCommand(WELBELIX.CommonLibrary.StringLibrary.RemoveQuotes(((IMenuItem)sender).Text));
        }

        private void menuItemFilterOnUberAllesPriority_Click(object sender, System.EventArgs e)
        {
            ExecuteFilterByUberAllesPriorityTasksCommand();
        }

        private void menuItemFilterOnHighPriority_Click(object sender, System.EventArgs e)
        {
            ExecuteFilterByHighPriorityTasksCommand();
        }

        private void menuItemFilterOnNormalPriority_Click(object sender, System.EventArgs e)
        {
            ExecuteFilterByNormalPriorityTasksCommand();
        }

        private void menuItemFilterOnLowPriority_Click(object sender, System.EventArgs e)
        {
            ExecuteFilterByLowPriorityTasksCommand();
        }

        private void menuItemCompositeFilter_Click(object sender, System.EventArgs e)
        {
            ExecuteCompositeFilterCommand();
        }

        /// <summary>
        /// The five percent items map to the fixed values 0, 25, 50, 75 and 100 offered in the %
        /// Complete submenu.
        /// </summary>
        private void menuItemSetCompleteTo0_Click(object sender, System.EventArgs e)
        {
            ExecuteSetPercentCompleteCommand(0);
        }

        private void menuItemSetCompleteTo25_Click(object sender, System.EventArgs e)
        {
            ExecuteSetPercentCompleteCommand(25);
        }

        private void menuItemSetCompleteTo50_Click(object sender, System.EventArgs e)
        {
            ExecuteSetPercentCompleteCommand(50);
        }

        private void menuItemSetCompleteTo75_Click(object sender, System.EventArgs e)
        {
            ExecuteSetPercentCompleteCommand(75);
        }

        private void menuItemSetCompleteTo100_Click(object sender, System.EventArgs e)
        {
            ExecuteSetPercentCompleteCommand(100);
        }

        /// <summary>
        /// The four priority items each apply one TaskPriority value to the selected task.
        /// </summary>
        private void menuItemSetPriorityToUberAlles_Click(object sender, System.EventArgs e)
        {
            ExecuteSetTaskPriority(TaskPriority.UberAlles);
        }

        private void menuItemSetPriorityToHigh_Click(object sender, System.EventArgs e)
        {
            ExecuteSetTaskPriority(TaskPriority.High);
        }

        private void menuItemSetPriorityToNormal_Click(object sender, System.EventArgs e)
        {
            ExecuteSetTaskPriority(TaskPriority.Normal);
        }

        private void menuItemSetPriorityToLow_Click(object sender, System.EventArgs e)
        {
            ExecuteSetTaskPriority(TaskPriority.Low);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, so scrolling only happens when a row is
        /// selected.
        /// </summary>
        public void EnsureSelectedIndexIsVisible()
        {
            if (listViewTasks.SelectedIndex >= 0)
            {
                listViewTasks.EnsureVisible(listViewTasks.SelectedIndex);
            }
        }

        /// <summary>
        /// Pass-through that lets the hosting form read the list's current column widths without
        /// direct access to the list.
        /// </summary>
        public System.Collections.ArrayList GetActualColumnWidths()
        {
            return listViewTasks.GetActualColumnWidths();
        }

        /// <summary>
        /// Pass-through that applies a stored list of widths to the list's columns.
        /// </summary>
        public void InitializeColumnWidths(System.Collections.ArrayList columnWidths)
        {
            listViewTasks.SetInitialColumnWidths(columnWidths);
        }

        /// <summary>
        /// Binding steps in order: store references, read the saved filters, push them into the
        /// list, then bind the list. The list's first fill therefore already uses the restored
        /// filter. The toolbar and menu are built only on the first call.
        /// </summary>
        public void BindTo(
            TaskManagerForm taskManagerForm,
            ITaskManager taskManager,
            IUserOptions userOptions,
            IUserInterfaceOptions userInterfaceOptions,
            string applicationName)
        {
            m_taskManagerForm = taskManagerForm;

            m_taskManager = taskManager;
            m_userOptions = userOptions;
            m_userInterfaceOptions = userInterfaceOptions;

            // Both loaders need TaskManager.Owner to find RegistrySettingsLocation, so
            // m_taskManager must be assigned before these calls.
            LoadSimpleFilter();
            LoadCompositeFilter();

            // The filters are set before listViewTasks.BindTo so that binding does not first show
            // an unfiltered list.
            listViewTasks.SetActiveFilter(this.ActiveFilter, this.FilterCategory);
            listViewTasks.SetCompositeFilterProperties(TaskCompositeFilterSettings);

            listViewTasks.BindTo(TaskManager, userOptions, userInterfaceOptions, true);

            // Later calls skip this block, so appearance changes after the first bind do not
            // rebuild the toolbar or menu.
            if (!IsInitialized)
            {
                InitializeToolBar(applicationName);
                InitializeContextMenu();
                IsInitialized = true;
            }
        }

        public void RefreshControl()
        {
            this.listViewTasks.RefreshControl();
        }

        /// <summary>
        /// Chooses the menu implementation by appearance. Only Standard, Office2002 and Office2003
        /// are handled, and contextMenu must be assigned by one of them before the
        /// InitializeContextMenu call at the end.
        /// </summary>
        public void InitializeContextMenu()
        {
            switch (UserInterfaceOptions.ApplicationAppearance)
            {
                case ApplicationAppearance.Standard:
                    this.contextMenu = new WindowsFormsContextMenu();
                    break;

                case ApplicationAppearance.Office2002:
                    this.contextMenu = new SandBarContextMenu();
                    this.contextMenu.SetCustomProperties(UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme);
                    break;

                case ApplicationAppearance.Office2003:
                    this.contextMenu = new SandBarContextMenu();
                    this.contextMenu.SetCustomProperties(UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme);
                    // GetCustomProperties returns an object array whose first element is cast to a
                    // Color and painted onto the parent form. Parent must be a Form, or the cast
                    // throws.
                    System.Drawing.Color backColor = (System.Drawing.Color)((object[])this.contextMenu.GetCustomProperties())[0];
                    ((System.Windows.Forms.Form)this.Parent).BackColor = backColor;
                    break;
            }
            // Attaches the menu to the list and registers contextMenu_Popup, which rebuilds the
            // items each time the menu opens.
            this.contextMenu.InitializeContextMenu(this.listViewTasks, new System.EventHandler(contextMenu_Popup));
        }

        /// <summary>
        /// Initializes the toolbar. This is separate from InitializeComponent() because we can't instantiate
        /// the specific implementation of IToolBar needed until we actually know which application appearance
        /// we want to use - we typically won't know this until after the form has been instantiated.
        /// </summary>
        public void InitializeToolBar(string applicationName)
        {
            // The same appearance switch as InitializeContextMenu. For Office2003 the toolbar's
            // first custom property also sets the parent form's back colour.
            switch (UserInterfaceOptions.ApplicationAppearance)
            {
                case ApplicationAppearance.Standard:
                    this.toolBarActions = new WindowsFormsToolBar();
                    break;

                case ApplicationAppearance.Office2002:
                    this.toolBarActions = new SandBarToolBar();
                    this.toolBarActions.SetCustomProperties(UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme);
                    break;

                case ApplicationAppearance.Office2003:
                    this.toolBarActions = new SandBarToolBar();
                    this.toolBarActions.SetCustomProperties(UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme);
                    System.Drawing.Color backColor = (System.Drawing.Color)((object[])this.toolBarActions.GetCustomProperties())[0];
                    ((System.Windows.Forms.Form)this.Parent).BackColor = backColor;
                    break;
            }

            // Places the toolbar in panelButtons at its top-left corner, 640 by 44 pixels, drawing
            // 32 by 32 images from imageListIcons.
            this.toolBarActions.InitializeToolBar(this.panelButtons, this.imageListIcons, new System.Drawing.Point(0, 0), new System.Drawing.Size(640, 44), new System.Drawing.Size(32, 32));
            // Buttons can only be added after the toolbar exists and has its image list.
            CreateToolBarButtons(applicationName);

            // In read-only mode the add, delete, edit, save and mark-complete buttons are disabled
            // by tag, leaving show, autosize and close usable.
            if (((HomeAssistantLibrary.UserOptions)UserOptions).ReadOnlyMode)
            {
                this.toolBarActions.GetToolBarItem("add").Enabled = false;
                this.toolBarActions.GetToolBarItem("delete").Enabled = false;
                this.toolBarActions.GetToolBarItem("edit").Enabled = false;
                this.toolBarActions.GetToolBarItem("save").Enabled = false;
                this.toolBarActions.GetToolBarItem("markcomplete").Enabled = false;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The first argument of each AddNewToolBarItem is an index into imageListIcons, in the
        /// order LoadImages adds them: 0 save, 1 new, 2 edit, 3 delete, 4 check, 5 reminders, 6
        /// forward, 7 close. The third argument is the tag that toolBarActions_ButtonClick
        /// dispatches on.
        /// </summary>
        private void CreateToolBarButtons(string applicationName)
        {
            System.EventHandler eventHandler = new System.EventHandler(this.toolBarActions_ButtonClick);

            // The save button and its separator are only added when the hosting form reports that
            // the task manager was started on its own.
            if (this.TaskManagerForm.TaskManagerWasStartedIndependently)
            {
                this.toolBarActions.AddNewToolBarItem(0, "Save your tasks (CTRL+S)", "save", eventHandler);
                this.toolBarActions.AddToolBarSeperator();
            }

            this.toolBarActions.AddNewToolBarItem(1, "Add a new task (CTRL+N)", "add", eventHandler);
            this.toolBarActions.AddNewToolBarItem(2, "Edit an existing task (CTRL+E)", "edit", eventHandler);
            this.toolBarActions.AddNewToolBarItem(3, "Delete an existing task (CTRL+D)", "delete", eventHandler);
            this.toolBarActions.AddToolBarSeperator();

            this.toolBarActions.AddNewToolBarItem(4, "Mark a task as completed", "markcomplete", eventHandler);
            this.toolBarActions.AddToolBarSeperator();

            // The button that shows the main application window is likewise only added when the
            // task manager was started on its own. The application name is used in its tooltip.
            if (this.TaskManagerForm.TaskManagerWasStartedIndependently)
            {
                this.toolBarActions.AddNewToolBarItem(5, "Show " + applicationName, "showeventmanager", eventHandler);
                this.toolBarActions.AddToolBarSeperator();
            }

            this.toolBarActions.AddNewToolBarItem(6, "Auto size the task columns", "autosize", eventHandler);
            this.toolBarActions.AddToolBarSeperator();
            // Close is always the last button.
            this.toolBarActions.AddNewToolBarItem(7, "Close the task list (ALT+F4)", "close", eventHandler);
        }

        /// <summary>
        /// Fills imageListIcons in a fixed order that the image indexes in CreateToolBarButtons
        /// depend on. Adding, removing or reordering an image shifts every later button's icon.
        /// </summary>
        private void LoadImages()
        {
            // Repeats the designer's 32-bit depth and 32 by 32 size before images are added.
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(32, 32);

            // On the platform this check detects, the plain icons are used; otherwise the _256
            // variants are used. The reminders icon is the same in both branches.
            if (WELBELIX.CommonLibrary.EnvironmentLibrary.GetIsWindowsXPOrSibling())
            {
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.SaveIcon.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.NewIcon.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.EditIcon.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.DeleteIcon.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.CheckIcon.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.WinRemindersIcon.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.ForwardIcon.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.CloseIcon.Handle));
            }
            else
            {
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.SaveIcon_256.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.NewIcon_256.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.EditIcon_256.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.DeleteIcon_256.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.CheckIcon_256.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.WinRemindersIcon.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.ForwardIcon_256.Handle));
                imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(WELBELIX.CommonLibrary.Icons.IconFactory.Instance.CloseIcon_256.Handle));
            }
        }

        /// <summary>
        /// Initialize events this user control receives from the container that instantiated it.
        /// </summary>
        private void InitializeEvents()
        {
            listViewTasks.SaveShortCutPressed += new System.EventHandler(this.listViewTasks_SaveShortCutPressed);
		    listViewTasks.NewShortCutPressed += new System.EventHandler(this.listViewTasks_NewShortCutPressed);
		    listViewTasks.EditShortCutPressed += new System.EventHandler(this.listViewTasks_EditShortCutPressed);
		    listViewTasks.DeleteShortCutPressed += new System.EventHandler(this.listViewTasks_DeleteShortCutPressed);
		    listViewTasks.SelectAllShortCutPressed += new System.EventHandler(this.listViewTasks_SelectAllShortCutPressed);
		    listViewTasks.SortChanged += new EventHandler(this.listViewTasks_SortChanged);

            this.listViewTasks.FilterShortCutPressed += new System.EventHandler(this.listViewTasks_FilterShortCutPressed);
            this.listViewTasks.ResetShortCutPressed += new System.EventHandler(this.listViewTasks_ResetShortCutPressed);
            this.listViewTasks.MarkCompleteShortCutPressed += new System.EventHandler(this.listViewTasks_MarkCompleteShortCutPressed);
        }

        /// <summary>
        /// Removes the handlers that InitializeEvents added. Unsubscribing with a new delegate
        /// works because delegates compare equal when their target and method match.
        /// </summary>
        private void DisposeEvents()
        {
            listViewTasks.SaveShortCutPressed -= new System.EventHandler(this.listViewTasks_SaveShortCutPressed);
            listViewTasks.NewShortCutPressed -= new System.EventHandler(this.listViewTasks_NewShortCutPressed);
            listViewTasks.EditShortCutPressed -= new System.EventHandler(this.listViewTasks_EditShortCutPressed);
            listViewTasks.DeleteShortCutPressed -= new System.EventHandler(this.listViewTasks_DeleteShortCutPressed);
            listViewTasks.SelectAllShortCutPressed -= new System.EventHandler(this.listViewTasks_SelectAllShortCutPressed);
            listViewTasks.SortChanged -= new System.EventHandler(this.listViewTasks_SortChanged);
            this.listViewTasks.ResetShortCutPressed -= new System.EventHandler(this.listViewTasks_ResetShortCutPressed);
            this.listViewTasks.MarkCompleteShortCutPressed -= new System.EventHandler(this.listViewTasks_MarkCompleteShortCutPressed);
        }

        /// <summary>
        /// Reads ToolBarClicks from the task manager Owner's options rather than the options passed
        /// to BindTo. It runs at the start of almost every command, so it also requires a bound
        /// task manager.
        /// </summary>
        private void PlayClickSound()
        {
            if (TaskManager.Owner.UserOptions.ToolBarClicks)
            {
                WELBELIX.CommonLibrary.MultimediaLibrary.PlayClickSound();
            }
        }

        /// <summary>
        /// Rebuilds the whole menu. Editing items appear only when rows are selected and read-only
        /// mode is off. The Filter submenu and Auto Size Columns always appear, and check marks
        /// show the selected task's values and the active filter.
        /// </summary>
        private void BuildContextMenu()
        {
            IMenuItem menuItem = null;
            IMenuItem menuItemSub = null;
            
            contextMenu.Clear();

            // The same category keys fill both Set > Category and Filter > Category. Their order
            // is whatever the collection returned by GetCategories yields.
            System.Collections.ICollection categories = this.TaskManager.GetCategories().Keys;

            if (!((HomeAssistantLibrary.UserOptions)this.UserOptions).ReadOnlyMode)
            {
                // Add New appears whenever read-only mode is off, even with no selection.
                contextMenu.AddNewMenuItem("Add New...", new System.EventHandler(this.menuItemAdd_Click), FormLibrary.GetNewIcon_16() );
            }

            if (this.listViewTasks.SelectedItems.Count > 0 && !((HomeAssistantLibrary.UserOptions)this.UserOptions).ReadOnlyMode)
            {
                contextMenu.AddNewMenuItem("Edit...", new System.EventHandler(this.menuItemEdit_Click), FormLibrary.GetEditIcon_16() );
                contextMenu.AddNewMenuItem("Delete...", new System.EventHandler(this.menuItemDelete_Click), FormLibrary.GetDeleteIcon_16() );
                contextMenu.AddNewMenuItem("Duplicate...", new System.EventHandler(this.menuItemDuplicate_Click) );
                contextMenu.AddMenuSeperator();
                // Offers Edit and Delete Reminder when the selected task already has a reminder,
                // otherwise Create Reminder. The reminder commands below rely on this so they only
                // run in the matching state.
                if (this.listViewTasks.SelectedTask.HasReminder)
                {
                    contextMenu.AddNewMenuItem("Edit Reminder...", new System.EventHandler(this.menuItemEditReminder_Click) );
                    contextMenu.AddNewMenuItem("Delete Reminder", new System.EventHandler(this.menuItemDeleteReminder_Click) );
                }
                else
                {
                    contextMenu.AddNewMenuItem("Create Reminder...", new System.EventHandler(this.menuItemCreateReminder_Click) );
                }
                contextMenu.AddMenuSeperator();
                /// Set...
                menuItem = contextMenu.AddNewMenuItem("Set");
                    /// Category
                    menuItemSub = contextMenu.AddNewMenuItem(menuItem, "Category");
                        // The current category is ticked by exact, case-sensitive string equality
                        // with each key.
                        string category = this.listViewTasks.SelectedTask.Category;
                        foreach (string categoryName in categories)
                        {
                            contextMenu.AddNewMenuItem(
                                menuItemSub,
                                categoryName,
                                new System.EventHandler(this.menuItemSetFilterCategoryTo_Click),
                                categoryName == category);
                        }
                        contextMenu.AddMenuSeperator(menuItem);
                    /// Priority
                    menuItemSub = contextMenu.AddNewMenuItem(menuItem, "Priority");
                        {
                            // Ticks whichever of the four priorities equals the selected task's
                            // priority.
                            TaskPriority priority = this.listViewTasks.SelectedTask.Priority;
                            contextMenu.AddNewMenuItem(
                                menuItemSub,
                                EnumerationText.TaskPriorityToString(TaskPriority.UberAlles),
                                new System.EventHandler(this.menuItemSetPriorityToUberAlles_Click),
                                priority == TaskPriority.UberAlles);
                            contextMenu.AddNewMenuItem(
                                menuItemSub,
                                EnumerationText.TaskPriorityToString(TaskPriority.High),
                                new System.EventHandler(this.menuItemSetPriorityToHigh_Click),
                                priority == TaskPriority.High);
                            contextMenu.AddNewMenuItem(
                                menuItemSub,
                                EnumerationText.TaskPriorityToString(TaskPriority.Normal),
                                new System.EventHandler(this.menuItemSetPriorityToNormal_Click),
                                priority == TaskPriority.Normal);
                            contextMenu.AddNewMenuItem(
                                menuItemSub,
                                EnumerationText.TaskPriorityToString(TaskPriority.Low),
                                new System.EventHandler(this.menuItemSetPriorityToLow_Click),
                                priority == TaskPriority.Low);
                            contextMenu.AddMenuSeperator(menuItem);
                        /// Percent Complete
                        menuItemSub = contextMenu.AddNewMenuItem(menuItem, "% Complete");
                            {
                                // Only the exact values 0, 25, 50, 75 and 100 are ticked. A task
                                // at 60%, for example, shows no tick in this submenu.
                                int percentComplete = this.listViewTasks.SelectedTask.PercentComplete;
                                contextMenu.AddNewMenuItem(menuItemSub, "100%", new System.EventHandler(this.menuItemSetCompleteTo100_Click), percentComplete == 100);
                                contextMenu.AddNewMenuItem(menuItemSub, "75%",  new System.EventHandler(this.menuItemSetCompleteTo75_Click), percentComplete == 75);
                                contextMenu.AddNewMenuItem(menuItemSub, "50%",  new System.EventHandler(this.menuItemSetCompleteTo50_Click), percentComplete == 50);
                                contextMenu.AddNewMenuItem(menuItemSub, "25%",  new System.EventHandler(this.menuItemSetCompleteTo25_Click), percentComplete == 25);
                                contextMenu.AddNewMenuItem(menuItemSub, "0%",   new System.EventHandler(this.menuItemSetCompleteTo0_Click), percentComplete == 0);
                            }
                        }
            }
            // This separator divides the editing items from the Filter submenu; in read-only mode
            // there are no editing items, so none is added.
            if (!((HomeAssistantLibrary.UserOptions)this.UserOptions).ReadOnlyMode)
            {
                contextMenu.AddMenuSeperator();
            }
            /// Filter
            menuItem = contextMenu.AddNewMenuItem("Filter");
                // Quick Filter is ticked for any simple filter, meaning anything other than None
                // or Composite. A null handler makes it a parent item only.
                menuItemSub = contextMenu.AddNewMenuItem(menuItem, "Quick Filter", null, ActiveFilter != HomeAssistantLibrary.TaskFilter.Composite && ActiveFilter != HomeAssistantLibrary.TaskFilter.None);
                    /// Category
                    IMenuItem menuItemSubSub = contextMenu.AddNewMenuItem(menuItemSub, "Category", null, ActiveFilter == HomeAssistantLibrary.TaskFilter.Category);
                        foreach (string categoryName in categories)
                        {
                            contextMenu.AddNewMenuItem(
                                menuItemSubSub,
                                categoryName,
                                new System.EventHandler(this.menuItemFilterCategory_Click),
                                categoryName == FilterCategory && ActiveFilter == HomeAssistantLibrary.TaskFilter.Category);
                        }
                        contextMenu.AddMenuSeperator(menuItemSub);
                    /// Priority
                    menuItemSubSub = contextMenu.AddNewMenuItem(menuItemSub, "Priority", null,
                            ActiveFilter == HomeAssistantLibrary.TaskFilter.UberAlles ||
                            ActiveFilter == HomeAssistantLibrary.TaskFilter.High ||
                            ActiveFilter == HomeAssistantLibrary.TaskFilter.Normal ||
                            ActiveFilter == HomeAssistantLibrary.TaskFilter.Low);
                        contextMenu.AddNewMenuItem(
                            menuItemSubSub,
                            "Uber Alles",
                            new System.EventHandler(this.menuItemFilterOnUberAllesPriority_Click),
                            ActiveFilter == HomeAssistantLibrary.TaskFilter.UberAlles);
                        contextMenu.AddNewMenuItem(
                            menuItemSubSub,
                            "High",
                            new System.EventHandler(this.menuItemFilterOnHighPriority_Click),
                            ActiveFilter == HomeAssistantLibrary.TaskFilter.High);
                        contextMenu.AddNewMenuItem(
                            menuItemSubSub,
                            "Normal",
                            new System.EventHandler(this.menuItemFilterOnNormalPriority_Click),
                            ActiveFilter == HomeAssistantLibrary.TaskFilter.Normal);
                        contextMenu.AddNewMenuItem(
                            menuItemSubSub,
                            "Low",
                            new System.EventHandler(this.menuItemFilterOnLowPriority_Click),
                            ActiveFilter == HomeAssistantLibrary.TaskFilter.Low);
                        contextMenu.AddMenuSeperator(menuItemSub);
                    /// % Complete
                    menuItemSubSub = contextMenu.AddNewMenuItem(menuItemSub, "% Complete", null,
                        ActiveFilter == HomeAssistantLibrary.TaskFilter.CompletedTasks ||
                        ActiveFilter == HomeAssistantLibrary.TaskFilter.IncompleteTasks);
                        contextMenu.AddNewMenuItem(
                            menuItemSubSub,
                            "Completed Tasks",
                            new System.EventHandler(this.menuItemFilterOnCompletedTasks_Click),
                            ActiveFilter == HomeAssistantLibrary.TaskFilter.CompletedTasks);
                        contextMenu.AddNewMenuItem(
                            menuItemSubSub,
                            "Incomplete Tasks",
                            new System.EventHandler(this.menuItemFilterOnIncompleteTasks_Click),
                            ActiveFilter == HomeAssistantLibrary.TaskFilter.IncompleteTasks);
                menuItemSub = contextMenu.AddNewMenuItem(menuItem, "Composite Filter...", new System.EventHandler(this.menuItemCompositeFilter_Click), ActiveFilter == HomeAssistantLibrary.TaskFilter.Composite);
                contextMenu.AddMenuSeperator(menuItem);

                IMenuItem menuResetFilter = contextMenu.AddNewMenuItem(menuItem, "Reset", new System.EventHandler(this.menuItemResetFilter_Click));
                // Reset is disabled when no filter is active because there is nothing to clear.
                if (ActiveFilter == TaskFilter.None)
                {
                    menuResetFilter.Enabled = false;
                }

                contextMenu.AddMenuSeperator();
                contextMenu.AddNewMenuItem("Auto Size Columns", new System.EventHandler(this.menuItemAutoSizeColumns_Click), FormLibrary.GetForwardIcon_16() );
        }

        /// <summary>
        /// Saves only when the task manager reports unsaved changes. The result of Owner.SaveTasks
        /// is passed, together with the application name and the two message flags from the owner's
        /// options, to DisplaySaveMessage, which reports the outcome.
        /// </summary>
        private void ExecuteSaveCommand()
        {
            PlayClickSound();
            if (TaskManager.IsDirty)
            {
                FormLibrary.DisplaySaveMessage(
                    TaskManager.Owner.SaveTasks(),
                    TaskManager.Owner.ApplicationName,
                    ((IUserInterfaceOptions)TaskManager.Owner.UserOptions).SupressLoadAndSaveMessages,
                    ((IUserInterfaceOptions)TaskManager.Owner.UserOptions).WarnAboutNetworkProblems);
            }
        }

        /// <summary>
        /// AddNew creates the task and AddAndSelectTask makes it the selection. Editing with
        /// justAdded true then lets a cancelled editor remove the new task again.
        /// </summary>
        private void ExecuteAddCommand()
        {
            PlayClickSound();
            listViewTasks.AddAndSelectTask(TaskManager.AddNew());
            ExecuteEditCommand(true);
        }

        /// <summary>
        /// When justAdded is true, the click sound (already played by Add) and the empty-selection
        /// warning are skipped. A cancelled editor then deletes the new task, while any other
        /// result, including Cancel on an existing task, raises TasksChanged.
        /// </summary>
        private void ExecuteEditCommand(bool justAdded)
        {
            if (!justAdded)
            {
                PlayClickSound();
            }

            ITask task = listViewTasks.SelectedTask;
            if ((task == null) && (! justAdded))
            {
                System.Windows.Forms.MessageBox.Show(
                    "Please select a task to edit.",
                    "Edit Task",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // Display the task details editor.
            HomeAssistantControls.TaskEditorForm taskEditorForm = new HomeAssistantControls.TaskEditorForm(
                task,
                TaskManager.Owner.ApplicationName,
                TaskManager.Owner.HelpFileName,
                "TaskEditorForm.html");

            // Shown modally with this control as owner, so the code below runs only after the
            // editor closes.
            System.Windows.Forms.DialogResult result = taskEditorForm.ShowDialog(this);
            if (justAdded && result == System.Windows.Forms.DialogResult.Cancel)
            {
                // Deletes the just-added task, which AddAndSelectTask left selected, without
                // confirmation prompts.
                ExecuteDeleteCommand(true);
            }
            else
            {
                TaskManager.Owner.NotifyTasksChanged();
            }
            listViewTasks.Focus();
        }

        /// <summary>
        /// Removes the selected tasks. It asks for confirmation (single or multiple wording) unless
        /// justAdded, and asks per task whether to remove a bound reminder. The tasks and the
        /// selected index are captured first because removal and the notifications change the list.
        /// </summary>
        private void ExecuteDeleteCommand(bool justAdded)
        {
            if (!justAdded)
            {
                PlayClickSound();
            }

            TaskCollection tasks = listViewTasks.SelectedTasks;
            int selectedIndexBeforeDelete = listViewTasks.SelectedIndex;

            if (!justAdded)
            {
                if (tasks.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(
                        "Please select a task to delete.",
                        "Delete Task",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                else if (tasks.Count == 1)
                {
                    if (System.Windows.Forms.MessageBox.Show(
                        "Are you sure you wish to delete task \"" + listViewTasks.SelectedTask.Label + "\" ?",
                        "Delete Task",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
                    {
                        listViewTasks.Focus();
                        return;
                    }
                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show(
                        "Are you sure you wish to delete all selected tasks?",
                        "Delete Tasks",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
                    {
                        listViewTasks.Focus();
                        return;
                    }
                }
            }

            // Each task is removed whatever the reminder answer is. A "No" keeps the reminder in
            // the Tasks event manager while its task goes away.
            foreach(ITask task in tasks)
            {
                IEvent eventItem = task.TaskEvent;

                if (eventItem != null)
                {
                    if (System.Windows.Forms.MessageBox.Show(
                        "Delete the reminder for " + task.Label + "?",
                        "Delete Tasks",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Remove the bound reminder for this task.
                        TaskManager.Owner.GetManager(EventManagerType.Tasks).Remove(eventItem);
                    }
                }
                // Remove this task.
                TaskManager.Remove(task);
            }

            // If any reminders were deleted, then refresh events in the main Events form.
            TaskManager.Owner.NotifyEventsChanged(EventManagerType.Tasks);

            // Update the list of tasks, in case Event Manager Control only responds to TasksChanged
            // and not EventsChanged (when reminders for tasks are also removed).
            TaskManager.Owner.NotifyTasksChanged();

            // If the first task was deleted, try to set the selected index to the first task.
            if (selectedIndexBeforeDelete == 0 && listViewTasks.Items.Count > 0)
            {
                listViewTasks.SelectedIndex = 0;
            }
            // If some other task was deleted, try to set the selected index to one before the
            // original index, in case the task before the deleted one still exists.
            if (selectedIndexBeforeDelete > 0 && listViewTasks.Items.Count >= selectedIndexBeforeDelete)
            {
                // Selects the row above the deleted one. For example, deleting index 3 with 5 rows
                // left selects index 2, while with only 2 rows left (2 >= 3 is false) nothing is
                // selected here.
                listViewTasks.SelectedIndex = --selectedIndexBeforeDelete;
            }
            listViewTasks.Focus();
        }

        /// <summary>
        /// Copies the selected task through AddFromTemplate after a Yes/No confirmation, then
        /// raises TasksChanged. It returns early with a warning when nothing is selected.
        /// </summary>
        private void ExecuteDuplicateCommand()
        {
            PlayClickSound();

            ITask taskSelected = listViewTasks.SelectedTask;

            if (taskSelected == null)
            {
                System.Windows.Forms.MessageBox.Show(
                    "Please select a task to copy.",
                    "Duplicate Task",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                return;
            }

            if (System.Windows.Forms.MessageBox.Show(
                "Are you sure you wish to duplicate task \"" + listViewTasks.SelectedTask.Label + "\" ?",
                "Duplicate Task",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question,
                System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
            {
                listViewTasks.Focus();
                return;
            }

            // AddFromTemplate is given the selected task as the template for the new one.
            TaskManager.AddFromTemplate(taskSelected);
            TaskManager.Owner.NotifyTasksChanged();
        }

        /// <summary>
        /// Refuses tasks at exactly 100% complete. Otherwise it builds a TaskEvent tied to the
        /// task's Guid, with the task's label and the default public setting, and adds it to the
        /// Tasks event manager unless the editor is cancelled.
        /// </summary>
        private void ExecuteCreateReminderCommand()
        {
            PlayClickSound();

            // This relies on the menu offering Create Reminder only while a task is selected;
            // SelectedTask is dereferenced directly.
            ITask task = listViewTasks.SelectedTask;
            if (task.PercentComplete == 100)
            {
                System.Windows.Forms.MessageBox.Show(
                    "Cannot add a reminder for a task that is completed.",
                    "Create Reminder",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            IEventManager eventManager = TaskManager.Owner.GetManager(EventManagerType.Tasks);
            TaskEvent eventTemp = new TaskEvent(eventManager, task.Guid);
            IEvent eventItem = eventTemp;

            {
                eventItem.Label = task.Label;
                eventItem.IsPublic = UserOptions.UsePublicEvents;
                // Display the event editor.
                HomeAssistantControls.EventEditorForm eventEditorForm = new HomeAssistantControls.EventEditorForm(
                    eventItem,
                    UserInterfaceOptions.SupressPrivateEventMessages,
                    TaskManager.Owner.ApplicationName,
                    TaskManager.Owner.HelpFileName,
                    "EventEditorForm.html");
                
                System.Windows.Forms.DialogResult result = eventEditorForm.ShowDialog(this);
                if (result != System.Windows.Forms.DialogResult.Cancel)
                {
                    // Only a result other than Cancel adds the event, so closing the dialog
                    // discards the new reminder.
                    eventManager.Add(eventItem);
                }
            }

            // Both notifications are sent even when the dialog was cancelled.
            TaskManager.Owner.NotifyTasksChanged();
            TaskManager.Owner.NotifyEventsChanged(EventManagerType.Tasks);
            listViewTasks.Focus();
        }

        /// <summary>
        /// Opens the editor on the task's existing TaskEvent. The dialog result is ignored and both
        /// change notifications are always sent. The menu only offers this when the task has a
        /// reminder.
        /// </summary>
        private void ExecuteEditReminderCommand()
        {
            PlayClickSound();

            ITask task = listViewTasks.SelectedTask;
            IEvent eventItem = task.TaskEvent;
            IEventManager eventManager = TaskManager.Owner.GetManager(EventManagerType.Tasks);

            // Display the event editor.
            HomeAssistantControls.EventEditorForm eventEditorForm = new HomeAssistantControls.EventEditorForm(
                eventItem,
                UserInterfaceOptions.SupressPrivateEventMessages,
                TaskManager.Owner.ApplicationName,
                TaskManager.Owner.HelpFileName,
                "EventEditorForm.html");
                
            eventEditorForm.ShowDialog(this);

            TaskManager.Owner.NotifyTasksChanged();
            TaskManager.Owner.NotifyEventsChanged(EventManagerType.Tasks);
            listViewTasks.Focus();
        }

        /// <summary>
        /// Removes the selected task's reminder from the Tasks event manager after confirmation.
        /// Notifications are sent only when the answer is Yes.
        /// </summary>
        private void ExecuteDeleteReminderCommand()
        {
            PlayClickSound();

            ITask task = listViewTasks.SelectedTask;
            IEvent eventItem = task.TaskEvent;

            if (System.Windows.Forms.MessageBox.Show(
                "Delete the reminder for " + task.Label + "?",
                "Delete Task Reminder",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question,
                System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
            {
                TaskManager.Owner.GetManager(EventManagerType.Tasks).Remove(eventItem);
                TaskManager.Owner.NotifyTasksChanged();
                TaskManager.Owner.NotifyEventsChanged(EventManagerType.Tasks);
            }
        }

	    /// <summary>
	    /// Resizes the list's columns to fit their content.
	    /// </summary>
	    private void ExecuteAutoSizeColumnsCommand()
	    {
            PlayClickSound();
		    listViewTasks.AutoSizeColumns();
	    }

        /// <summary>
        /// Each simple filter command sets ActiveFilter and then calls ExecuteFilter.
        /// FilterCategory is left as it was unless the category command sets it.
        /// </summary>
        private void ExecuteFilterByNoneCommand()
        {
            this.ActiveFilter = HomeAssistantLibrary.TaskFilter.None;
            ExecuteFilter();
        }

        private void ExecuteFilterByCompletedTasksCommand()
        {
            this.ActiveFilter = HomeAssistantLibrary.TaskFilter.CompletedTasks;
            ExecuteFilter();
        }

        private void ExecuteFilterByIncompleteTasksCommand()
        {
            this.ActiveFilter = HomeAssistantLibrary.TaskFilter.IncompleteTasks;
            ExecuteFilter();
        }

        /// <summary>
        /// The category filter is the only simple filter that also records a category name.
        /// </summary>
        private void ExecuteFilterByFilterCategoryCommand(string filterCategory)
        {
            this.ActiveFilter = HomeAssistantLibrary.TaskFilter.Category;
            this.FilterCategory = filterCategory;
            ExecuteFilter();
        }

        private void ExecuteFilterByUberAllesPriorityTasksCommand()
        {
            this.ActiveFilter = HomeAssistantLibrary.TaskFilter.UberAlles;
            ExecuteFilter();
        }

        private void ExecuteFilterByHighPriorityTasksCommand()
        {
            this.ActiveFilter = HomeAssistantLibrary.TaskFilter.High;
            ExecuteFilter();
        }

        private void ExecuteFilterByNormalPriorityTasksCommand()
        {
            this.ActiveFilter = HomeAssistantLibrary.TaskFilter.Normal;
            ExecuteFilter();
        }

        private void ExecuteFilterByLowPriorityTasksCommand()
        {
            this.ActiveFilter = HomeAssistantLibrary.TaskFilter.Low;
            ExecuteFilter();
        }

        /// <summary>
        /// Opens the composite filter dialog on the lazily created settings object. On OK it
        /// switches to the Composite filter, pushes it into the list, refreshes, and saves both the
        /// simple and composite settings. On any other result ActiveFilter stays unchanged.
        /// </summary>
        private void ExecuteCompositeFilterCommand()
        {
            PlayClickSound();

            HomeAssistantControls.TaskCompositeFilterForm taskCompositeFilterForm = new HomeAssistantControls.TaskCompositeFilterForm(
                TaskCompositeFilterSettings,
                TaskManager,
                TaskManager.Owner.ApplicationName,
                TaskManager.Owner.HelpFileName,
                "CompositeFilterForm.html");
            
            System.Windows.Forms.DialogResult result = taskCompositeFilterForm.ShowDialog(this);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.ActiveFilter = HomeAssistantLibrary.TaskFilter.Composite;

                // Set the filter.
                listViewTasks.SetActiveFilter(this.ActiveFilter, this.FilterCategory);
                listViewTasks.SetCompositeFilterProperties(TaskCompositeFilterSettings);

                // Update the list of tasks.
                TaskManager.Owner.NotifyTasksChanged();  /// this refreshes the task list
                // Saving the simple filter persists Composite as the active kind, so the next
                // BindTo restores the composite filter.
                SaveSimpleFilter();
                SaveCompositeFilter();
            }
        }

        /// <summary>
        /// Parent must be a Form, or this cast throws InvalidCastException.
        /// </summary>
        private void ExecuteCloseCommand()
        {
            ((System.Windows.Forms.Form)this.Parent).Close();
        }

        /// <summary>
        /// Shared tail of the simple filter commands. It applies ActiveFilter and FilterCategory to
        /// the list, raises TasksChanged, and persists only the simple filter; the composite
        /// settings are neither touched nor saved.
        /// </summary>
        private void ExecuteFilter()
        {
            PlayClickSound();

            // Set the filter.
            listViewTasks.SetActiveFilter(this.ActiveFilter, this.FilterCategory);

            // Update the list of tasks.
            TaskManager.Owner.NotifyTasksChanged();  /// this refreshes the task list

            SaveSimpleFilter();
        }

        /// <summary>
        /// Changes only the list's SelectedTask, not every selected task. TasksChanged is raised
        /// even when nothing was selected.
        /// </summary>
        private void ExecuteSetCategoryCommand(string category)
        {
            PlayClickSound();

            if (listViewTasks.SelectedTask != null)
            {
                listViewTasks.SelectedTask.Category = category;
            }

            TaskManager.Owner.NotifyTasksChanged();
        }

        /// <summary>
        /// Applies one percentage to every selected task. At 100, each task with a reminder
        /// triggers a prompt to delete that reminder. The percentage is set whatever the answer,
        /// and events are notified before tasks.
        /// </summary>
        private void ExecuteSetPercentCompleteCommand(int percentComplete)
        {
            PlayClickSound();

            TaskCollection tasks = listViewTasks.SelectedTasks;
            int selectedIndex = listViewTasks.SelectedIndex;

            foreach(ITask task in tasks)
            {
                if (percentComplete == 100)
                {
                    IEvent eventItem = task.TaskEvent;

                    if (eventItem != null)
                    {
                        if (System.Windows.Forms.MessageBox.Show(
                            "Delete the reminder for " + task.Label + "?",
                            "Delete Tasks",
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Question,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Remove the bound reminder for this task.
                            TaskManager.Owner.GetManager(EventManagerType.Tasks).Remove(eventItem);
                        }
                    }
                }
                task.PercentComplete = percentComplete;
            }

            TaskManager.Owner.NotifyEventsChanged(EventManagerType.Tasks);
            TaskManager.Owner.NotifyTasksChanged();
        }

        /// <summary>
        /// Like the category command, this changes only the SelectedTask and always raises
        /// TasksChanged.
        /// </summary>
        private void ExecuteSetTaskPriority(TaskPriority taskPriority)
        {
            PlayClickSound();

            if (this.listViewTasks.SelectedTask != null)
            {
                this.listViewTasks.SelectedTask.Priority = taskPriority;
            }

            TaskManager.Owner.NotifyTasksChanged();
        }

        private void ExecuteSelectAllCommand()
        {
            PlayClickSound();

            // BeginUpdate and EndUpdate batch the per-item selection changes into a single
            // repaint.
            this.listViewTasks.BeginUpdate();
            foreach (System.Windows.Forms.ListViewItem item in this.listViewTasks.Items)
            {
                item.Selected = true;
            }
            this.listViewTasks.EndUpdate();
        }

        /// <summary>
        /// The hosting form carries out showing the main window.
        /// </summary>
        private void ExecuteShowEventManagerCommand()
        {
            this.TaskManagerForm.ExecuteShowEventManagerCommand();
        }

        /// <summary>
        /// Restores the simple filter from HKEY_CURRENT_USER under RegistrySettingsLocation. A
        /// missing ActiveTaskFilter gives None and a missing TaskFilterCategory gives an empty
        /// string.
        /// </summary>
        private void LoadSimpleFilter()
        {
            Object value = WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "ActiveTaskFilter");
            if (value == null)
            {
                ActiveFilter = HomeAssistantLibrary.TaskFilter.None;
            }
            else
            {
                // SaveSimpleFilter writes the filter as an int, and the boxed value is unboxed
                // straight to the TaskFilter enum here.
                ActiveFilter = (HomeAssistantLibrary.TaskFilter)value;
            }

            value = WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "TaskFilterCategory");

            if (value == null)
            {
                FilterCategory = String.Empty;
            }
            else
            {
                FilterCategory = (string)value;
            }
        }

        /// <summary>
        /// Reads the nine composite settings in a fixed order inside one try block. The first
        /// missing or mistyped value throws (for example null.ToString() on a missing flag), and
        /// the catch leaves that setting and all later ones at their current values.
        /// </summary>
        private void LoadCompositeFilter()
        {
            try
            {
                // The flags are read back through ToString and bool.Parse, so the stored text must
                // be "True" or "False", as written by SaveCompositeFilter.
                TaskCompositeFilterSettings.FilterOnCategory = bool.Parse(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    RegistrySettingsLocation,
                    "FilterOnCategory").ToString());

                TaskCompositeFilterSettings.FilterOnPriority = bool.Parse(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    RegistrySettingsLocation,
                    "FilterOnPriority").ToString());

                TaskCompositeFilterSettings.FilterOnPercentComplete = bool.Parse(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    RegistrySettingsLocation,
                    "FilterOnPercentComplete").ToString());

                // The operators and PriorityValue are unboxed directly to their enums, matching
                // the int values SaveCompositeFilter writes.
                TaskCompositeFilterSettings.CategoryOperator = ((HomeAssistantLibrary.FilterOperator)WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    RegistrySettingsLocation,
                    "CategoryOperator"));

                TaskCompositeFilterSettings.PriorityOperator = ((HomeAssistantLibrary.FilterOperator)WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    RegistrySettingsLocation,
                    "PriorityOperator"));

                TaskCompositeFilterSettings.PercentCompleteOperator = ((HomeAssistantLibrary.FilterOperator)WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    RegistrySettingsLocation,
                    "PercentCompleteOperator"));

                TaskCompositeFilterSettings.CategoryValue = ((string)WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    RegistrySettingsLocation,
                    "CategoryValue"));

                TaskCompositeFilterSettings.PriorityValue = ((HomeAssistantLibrary.TaskPriority)WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    RegistrySettingsLocation,
                    "PriorityValue"));

                // PercentCompleteValue is unboxed to int, so it must be stored as an integer
                // value.
                TaskCompositeFilterSettings.PercentCompleteValue = ((int)WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    RegistrySettingsLocation,
                    "PercentCompleteValue"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the filter kind as an int and the category string under the value names
        /// LoadSimpleFilter reads.
        /// </summary>
        private void SaveSimpleFilter()
        {
            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "ActiveTaskFilter",
                (int)ActiveFilter);

            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "TaskFilterCategory",
                FilterCategory);
        }

        /// <summary>
        /// Writes all nine composite settings under the same value names LoadCompositeFilter reads.
        /// Enums are stored as ints so that the loader's unbox casts succeed.
        /// </summary>
        private void SaveCompositeFilter()
        {
            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "FilterOnCategory",
                TaskCompositeFilterSettings.FilterOnCategory);

            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "FilterOnPriority",
                TaskCompositeFilterSettings.FilterOnPriority);

            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "FilterOnPercentComplete",
                TaskCompositeFilterSettings.FilterOnPercentComplete);

            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "CategoryOperator",
                (int)TaskCompositeFilterSettings.CategoryOperator);

            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "PriorityOperator",
                (int)TaskCompositeFilterSettings.PriorityOperator);

            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "PercentCompleteOperator",
                (int)TaskCompositeFilterSettings.PercentCompleteOperator);

            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "CategoryValue",
                TaskCompositeFilterSettings.CategoryValue);

            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "PriorityValue",
                (int)TaskCompositeFilterSettings.PriorityValue);

            WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
                Microsoft.Win32.Registry.CurrentUser,
                RegistrySettingsLocation,
                "PercentCompleteValue",
                TaskCompositeFilterSettings.PercentCompleteValue);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Null until BindTo runs; there is no setter.
        /// </summary>
        public HomeAssistantLibrary.ITaskManager TaskManager
        {
            get { return m_taskManager; }
        }

        /// <summary>
        /// Setting this only stores the value. It reaches the list only through ExecuteFilter or
        /// the composite command, which call SetActiveFilter.
        /// </summary>
        public HomeAssistantLibrary.TaskFilter ActiveFilter
        {
            get { return m_activeFilter; }
            set { m_activeFilter = value; }
        }

        public string FilterCategory
        {
            get { return m_filterCategory; }
            set { m_filterCategory = value; }
        }

        /// <summary>
        /// Builds readable text for the composite filter: the composite label followed by the
        /// enabled conditions in parentheses, joined by ", ". For example, with only priority and
        /// percent enabled: label + " (Priority &lt;op&gt; &lt;priority&gt;, Percent Complete
        /// &lt;op&gt; 50)". With no condition enabled it returns label + " (No Filter)".
        /// </summary>
        public string CompositeFilterDescription
        {
            get
            {
                string filterDescription = HomeAssistantControls.FormLibrary.TaskFilterToString(HomeAssistantLibrary.TaskFilter.Composite);

                if (TaskCompositeFilterSettings.FilterOnCategory ||
                    TaskCompositeFilterSettings.FilterOnPriority ||
                    TaskCompositeFilterSettings.FilterOnPercentComplete)
                {
                    filterDescription += " (";
                }
                else
                {
                    filterDescription += " (No Filter)";
                    return filterDescription;
                }

                if (TaskCompositeFilterSettings.FilterOnCategory)
                {
                    filterDescription += "Category " + HomeAssistantControls.FormLibrary.FilterOperatorToString(TaskCompositeFilterSettings.CategoryOperator) + " " + TaskCompositeFilterSettings.CategoryValue;
                    // A comma follows the category clause only if a later clause will be written.
                    if (TaskCompositeFilterSettings.FilterOnPriority ||
                        TaskCompositeFilterSettings.FilterOnPercentComplete)
                    {
                        filterDescription += ", ";
                    }
                }

                if (TaskCompositeFilterSettings.FilterOnPriority)
                {
                    filterDescription += "Priority " + HomeAssistantControls.FormLibrary.FilterOperatorToString(TaskCompositeFilterSettings.PriorityOperator) + " " + EnumerationText.TaskPriorityToString(TaskCompositeFilterSettings.PriorityValue);
                    if (TaskCompositeFilterSettings.FilterOnPercentComplete)
                    {
                        filterDescription += ", ";
                    }
                }

                if (TaskCompositeFilterSettings.FilterOnPercentComplete)
                {
                    filterDescription += "Percent Complete " + HomeAssistantControls.FormLibrary.FilterOperatorToString(TaskCompositeFilterSettings.PercentCompleteOperator) + " " + TaskCompositeFilterSettings.PercentCompleteValue.ToString();
                }

                // Closes the parenthesis opened above; the no-condition case has already returned.
                filterDescription += ")";

                return filterDescription;
            }
        }

        /// <summary>
        /// Number of rows currently held by the list view.
        /// </summary>
        public int VisibleItemsCount
        {
            get { return listViewTasks.Items.Count; }
        }

        /// <summary>
        /// Pass-through of the list's current sort column header.
        /// </summary>
        public string CurrentSortColumnHeader
        {
            get { return listViewTasks.CurrentSortColumnHeader; }
        }

        /// <summary>
        /// Pass-through of the list's current sort order.
        /// </summary>
        public SortOrder CurrentSortOrder
        {
            get { return listViewTasks.CurrentSortOrder; }
        }

        #endregion

        #region Private Properties

        private HomeAssistantLibrary.IUserOptions UserOptions
        {
            get { return m_userOptions; }
        }

        private HomeAssistantLibrary.IUserInterfaceOptions UserInterfaceOptions
        {
            get { return m_userInterfaceOptions; }
        }

        private TaskManagerForm TaskManagerForm
        {
            get { return m_taskManagerForm; }
        }

        /// <summary>
        /// Created on first access and kept for the control's lifetime, so the loader, the dialog,
        /// the list and the description all share one instance.
        /// </summary>
        private HomeAssistantLibrary.TaskCompositeFilterSettings TaskCompositeFilterSettings
        {
            get
            {
                if (m_taskCompositeFilterSettings == null)
                {
                    m_taskCompositeFilterSettings = new HomeAssistantLibrary.TaskCompositeFilterSettings();
                }
                return m_taskCompositeFilterSettings;
            }
        }

        /// <summary>
        /// Registry key path taken from the task manager Owner's options, cast to the concrete
        /// UserOptions class. It requires a bound task manager.
        /// </summary>
        private string RegistrySettingsLocation
        {
            get { return ((HomeAssistantLibrary.UserOptions)TaskManager.Owner.UserOptions).RegistrySettingsLocation; }
        }

        /// <summary>
        /// Becomes true after the first BindTo has built the toolbar and context menu.
        /// </summary>
        private bool IsInitialized
        {
            get { return m_isInitialized; }
            set { m_isInitialized = value; }
        }

        #endregion
    }
}
