using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Collections;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Icons;
using WELBELIX.MenuFacade;
using HomeAssistantLibrary;
using ApplicationAppearance = WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance;

namespace HomeAssistantControls
{
	/// <summary>
	/// Summary description for EventManagerControl.
	/// </summary>
	public class EventManagerControl : System.Windows.Forms.UserControl
	{
		#region Constructors

		/// <summary>
		/// Order matters here. InitializeEvents hooks listViewEvents, which InitializeComponent
		/// creates. LoadImages fills imageListIcons, whose positions 0 to 4 are the image indexes
		/// that CreateToolBarButtons later passes.
		/// </summary>
		public EventManagerControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Initialize the events
			InitializeEvents();

			// Load the application resources
			LoadImages();
		}

		#endregion

		#region Instance Variables

		// Containers
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.Panel panelEvents;
		private HomeAssistantControls.EventManagerListView listViewEvents;
		private IToolBar toolBarActions;
		private IContextMenu contextMenu;
		private System.Windows.Forms.Panel panelControlArea;
		/// <summary>
		/// These fields stay null until BindTo.
		/// </summary>
		private IEventManager m_eventManager = null;
		private IUserOptions m_userOptions = null;
		private IUserInterfaceOptions m_userInterfaceOptions = null;

		/// <summary>
		/// This flag keeps the toolbar and menu from being rebuilt on repeat BindTo calls.
		/// </summary>
		private bool m_isInitialized = false;

		#endregion

		#region Events

		public event EventHandler SortChanged;

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Handlers are detached only on an explicit Dispose, not when called from a finalizer.
			if(disposing)
			{
				// Dispose all events
				DisposeEvents();

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Designer Generated Code (i.e. All Code In The Region Tag)
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.panelControlArea = new System.Windows.Forms.Panel();
			this.panelEvents = new System.Windows.Forms.Panel();
			this.listViewEvents = new HomeAssistantControls.EventManagerListView();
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
			this.panelEvents.Controls.Add(this.listViewEvents);
			this.panelEvents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEvents.Location = new System.Drawing.Point(0, 42);
			this.panelEvents.Name = "panelEvents";
			this.panelEvents.Size = new System.Drawing.Size(440, 270);
			this.panelEvents.TabIndex = 4;
			// 
			// listViewEvents
			// 
			this.listViewEvents.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewEvents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewEvents.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listViewEvents.FullRowSelect = true;
			this.listViewEvents.Location = new System.Drawing.Point(0, 0);
			this.listViewEvents.Name = "listViewEvents";
			this.listViewEvents.SelectedEvent = null;
			this.listViewEvents.SelectedIndex = -1;
			this.listViewEvents.SelectedObject = null;
			this.listViewEvents.Size = new System.Drawing.Size(440, 270);
			this.listViewEvents.TabIndex = 0;
			this.listViewEvents.View = System.Windows.Forms.View.Details;
			this.listViewEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewEvents_MouseDown);
			this.listViewEvents.DoubleClick += new System.EventHandler(this.listViewEvents_DoubleClick);
			// 
			// EventManagerControl
			// 
			this.Controls.Add(this.panelControlArea);
			this.Name = "EventManagerControl";
			this.Size = new System.Drawing.Size(440, 312);
			this.panelButtons.ResumeLayout(false);
			this.panelControlArea.ResumeLayout(false);
			this.panelEvents.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Event handler for the toolbar's buttons.
		/// </summary>
		private void toolBarActions_ButtonClick(object sender, EventArgs e)
		{
			// Only the tags listed below do anything. Any other tag is ignored.
			switch(((IToolBarItem)sender).Tag.ToString())
			{
				case "add":
					ExecuteAddCommand();
					break;

				case "edit":
					ExecuteEditCommand(false);
					break;

				case "delete":
					ExecuteDeleteCommand(false);
					break;

				case "purge":
					ExecutePurgeCommand();
					break;

				case "autosize":
					ExecuteAutoSizeColumnsCommand();
					break;
			}
		}

		/// <summary>
		/// Event handler for when an item in the Events ListView is double clicked
		/// </summary>
		private void listViewEvents_DoubleClick(object sender, EventArgs e)
		{
			if (((HomeAssistantLibrary.UserOptions)UserOptions).ReadOnlyMode == true)
			{
				return;
			}
			ExecuteEditCommand(false);
		}

		/// <summary>
		/// Event handler for when the Events ListView new shortcut is pressed
		/// </summary>
		private void listViewEvents_NewShortCutPressed(object sender, EventArgs e)
		{
			if (((HomeAssistantLibrary.UserOptions)UserOptions).ReadOnlyMode == true)
			{
				return;
			}
			ExecuteAddCommand();
		}

		/// <summary>
		/// Event handler for when the Events ListView edit shortcut is pressed
		/// </summary>
		private void listViewEvents_EditShortCutPressed(object sender, EventArgs e)
		{
			if (((HomeAssistantLibrary.UserOptions)UserOptions).ReadOnlyMode == true)
			{
				return;
			}
			ExecuteEditCommand(false);
		}

		/// <summary>
		/// Event handler for when the Events ListView delete shortcut is pressed
		/// </summary>
		private void listViewEvents_DeleteShortCutPressed(object sender, EventArgs e)
		{
			if (((HomeAssistantLibrary.UserOptions)UserOptions).ReadOnlyMode == true)
			{
				return;
			}
			ExecuteDeleteCommand(false);
		}

		/// <summary>
		/// Event handler for when the Events ListView select all shortcut is pressed
		/// </summary>
		private void listViewEvents_SelectAllShortCutPressed(object sender, EventArgs e)
		{
			ExecuteSelectAllCommand();
		}

		/// <summary>
		/// Event handler for when the Events ListView sort state changes
		/// </summary>
		private void listViewEvents_SortChanged(object sender, EventArgs e)
		{
			OnSortChanged();
		}

		/// <summary>
		/// Event handler for when the Events ListView gets a right-click
		/// </summary>
		private void listViewEvents_MouseDown(object sender, MouseEventArgs e)
		{
			// A right-click on a row first makes that row the only selection, so the context menu
			// that follows acts on the row under the pointer. A right-click on empty space keeps
			// the existing selection.
			if(e.Button == MouseButtons.Right)			
			{
				ListViewItem ListItem = listViewEvents.GetItemAt(e.X, e.Y);
				if(ListItem != null)
				{
					// This clears first so a previous multi-selection does not carry into Edit or
					// Delete from the menu.
					listViewEvents.SelectedItems.Clear();
					ListItem.Selected = true;
				}
			}
		}

		/// <summary>
		/// Event handler for when the context menu is opened.
		/// </summary>
		private void contextMenu_Popup(object sender, EventArgs e)
		{
			// (Re)build the context menu
			BuildContextMenu();
		}

		/// <summary>
		/// Event handler for when the menuItemAdd is clicked in the context menu.
		/// </summary>
		private void menuItemAdd_Click(object sender, EventArgs e)
		{
			ExecuteAddCommand();
		}

		/// <summary>
		/// Event handler for when the menuItemEdit is clicked in the context menu.
		/// </summary>
		private void menuItemEdit_Click(object sender, EventArgs e)
		{
			ExecuteEditCommand(false);
		}

		/// <summary>
		/// Event handler for when the menuItemDelete is clicked in the context menu.
		/// </summary>
		private void menuItemDelete_Click(object sender, EventArgs e)
		{
			ExecuteDeleteCommand(false);
		}

		/// <summary>
		/// Event handler for when the menuItemCreateDuplicateIn is clicked in the context menu.
		/// </summary>
		private void menuItemCreateDuplicateIn_Click(object sender, EventArgs e)
		{
			// The sender is the tagged item built in BuildContextMenu, and its Tag is the target
			// manager.
			ExecuteDuplicateEventInCommand((IEventManager)((ITaggedMenuItem)sender).Tag);
		}

		/// <summary>
		/// Event handler for when the menuItemMoveToManager is clicked in the context menu.
		/// </summary>
		private void menuItemMoveToManager_Click(object sender, EventArgs e)
		{
			ExecuteMoveEventToCommand((IEventManager)((ITaggedMenuItem)sender).Tag);
		}

		/// <summary>
		/// Event handler for when the menuItemUndismiss is clicked in the context menu.
		/// </summary>
		private void menuItemUndismiss_Click(object sender, EventArgs e)
		{
			ExecuteUndismissCommand();
		}

		/// <summary>
		/// Event handler for when the menuItemDismiss is clicked in the context menu.
		/// </summary>
		private void menuItemDismiss_Click(object sender, EventArgs e)
		{
			// Passing true makes a non-recurring event prompt for deletion instead of dismissal.
			ExecuteDismissCommand(true);
		}

		/// <summary>
		/// Event handler for when the menuItemTogglePublic is clicked in the context menu.
		/// </summary>
		private void menuItemTogglePublic_Click(object sender, EventArgs e)
		{
			ExecuteToggleIsPublicCommand();
		}

		/// <summary>
		/// Event handler for when the menuItemAutoSizeColumns is clicked in the context menu.
		/// </summary>
		private void menuItemAutoSizeColumns_Click(object sender, EventArgs e)
		{
			ExecuteAutoSizeColumnsCommand();
		}

		#endregion

		#region Methods and Functions

		/// <summary>
		/// Ensures that the selected index is visible if possible
		/// </summary>
		public void EnsureSelectedIndexIsVisible()
		{
			// SelectedIndex is -1 when nothing is selected, so this does nothing in that case.
			if (listViewEvents.SelectedIndex >= 0)
			{
				listViewEvents.EnsureVisible(listViewEvents.SelectedIndex);
			}
		}

		/// <summary>
		/// This returns the column widths as the list view reports them, typically for saving.
		/// InitializeColumnWidths takes the same format back.
		/// </summary>
		public ArrayList GetActualColumnWidths()
		{
			return listViewEvents.GetActualColumnWidths();
		}

		public void InitializeColumnWidths(ArrayList columnWidths)
		{
			listViewEvents.SetInitialColumnWidths(columnWidths);
		}

		/// <summary>
		/// Call this before any command runs, because every command reads EventManager and its
		/// Owner, and both stay null until this is called. The toolbar and context menu are built
		/// only on the first call. Later calls swap the bound manager and options but keep the
		/// toolbar and menu styled by the first UserInterfaceOptions.
		/// </summary>
		public void BindTo(IEventManager eventManager, IUserOptions userOptions, IUserInterfaceOptions userInterfaceOptions)
		{
			m_eventManager = eventManager;
			m_userOptions = userOptions;
			m_userInterfaceOptions = userInterfaceOptions;
			// The fields are assigned before the toolbar is built because InitializeToolbar and
			// InitializeContextMenu read UserInterfaceOptions and UserOptions through the
			// properties.
			listViewEvents.BindTo(eventManager, userOptions, userInterfaceOptions, true);
		
			// Initialize the toolbar
			if (IsInitialized == false)
			{
				// Initialize the toolbar and context menu
				InitializeToolbar();
				// The menu is not filled here. It is attached to listViewEvents and rebuilt on
				// each popup by BuildContextMenu.
				InitializeContextMenu();

				// Flag as initialized
				IsInitialized = true;
			}
		}

		/// <summary>
		/// Refreshes the event list.
		/// </summary>
		public void RefreshControl()
		{
			listViewEvents.RefreshControl();
		}

		/// <summary>
		/// Initializes the toolbar.
		/// </summary>
		private void InitializeToolbar()
		{
			// Initialize the toolbar
			if (UserInterfaceOptions.ApplicationAppearance == ApplicationAppearance.Standard)
			{
				toolBarActions = new WindowsFormsToolBar();
			}
			else if (UserInterfaceOptions.ApplicationAppearance == ApplicationAppearance.Office2002)
			{
				toolBarActions = new SandBarToolBar();
				toolBarActions.SetCustomProperties(UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme);
			}
			else if (UserInterfaceOptions.ApplicationAppearance == ApplicationAppearance.Office2003)
			{
				toolBarActions = new SandBarToolBar();
				toolBarActions.SetCustomProperties(UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme);
			}

			// Every ApplicationAppearance value needs a branch above, since toolBarActions is used
			// here without a check. The 32x32 button size matches the imageListIcons ImageSize.
			toolBarActions.InitializeToolBar(panelButtons, imageListIcons, new Point(0, 0), new Size(640, 44), new Size(32, 32));
			// The read-only block below looks buttons up by tag, so the buttons must be created
			// first.
			CreateToolBarButtons();

			// This cast requires the bound IUserOptions to be the concrete
			// HomeAssistantLibrary.UserOptions. Any other implementation throws
			// InvalidCastException.
			if (((HomeAssistantLibrary.UserOptions)UserOptions).ReadOnlyMode == true)
			{
				// These tags must match the ones given in CreateToolBarButtons. Autosize stays
				// enabled in read-only mode because it does not change events.
				toolBarActions.GetToolBarItem("add").Enabled = false;
				toolBarActions.GetToolBarItem("delete").Enabled = false;
				toolBarActions.GetToolBarItem("edit").Enabled = false;
				toolBarActions.GetToolBarItem("purge").Enabled = false;
			}
		}

		/// <summary>
		/// Creates the buttons for the toolbar.
		/// </summary>
		private void CreateToolBarButtons()
		{
			// One handler serves every button and dispatches on the tag string. The tags here and
			// the cases in toolBarActions_ButtonClick must stay in step.
			EventHandler Handler = new System.EventHandler(toolBarActions_ButtonClick);
			// The first argument is an index into imageListIcons, so 0 to 4 rely on the order in
			// LoadImages: New, Edit, Delete, Refresh for purge, Forward for autosize.
			toolBarActions.AddNewToolBarItem(0, "Add a new event (CTRL+N)", "add", Handler);
			toolBarActions.AddNewToolBarItem(1, "Edit an existing event (CTRL+E)", "edit", Handler);
			toolBarActions.AddNewToolBarItem(2, "Delete an existing event (CTRL+D)", "delete", Handler);
			toolBarActions.AddNewToolBarItem(3, "Purge (delete) all expired events", "purge", Handler);
			toolBarActions.AddToolBarSeperator();
			// The separator takes no image, so autosize still uses image 4 even though it is the
			// sixth toolbar entry.
			toolBarActions.AddNewToolBarItem(4, "Auto size the event columns", "autosize", Handler);
		}

		/// <summary>
		/// Initializes the control events.
		/// </summary>
		private void InitializeEvents()
		{
			listViewEvents.NewShortCutPressed += new System.EventHandler(listViewEvents_NewShortCutPressed);
			listViewEvents.EditShortCutPressed += new System.EventHandler(listViewEvents_EditShortCutPressed);
			listViewEvents.DeleteShortCutPressed += new System.EventHandler(listViewEvents_DeleteShortCutPressed);
			listViewEvents.SelectAllShortCutPressed += new System.EventHandler(listViewEvents_SelectAllShortCutPressed);
			listViewEvents.SortChanged += new EventHandler(listViewEvents_SortChanged);

		}

		/// <summary>
		/// Disposes the control events.
		/// </summary>
		private void DisposeEvents()
		{
			// Removing with a new delegate works because delegates compare equal when they share
			// the same target and method.
			listViewEvents.NewShortCutPressed -= new System.EventHandler(listViewEvents_NewShortCutPressed);
			listViewEvents.EditShortCutPressed -= new System.EventHandler(listViewEvents_EditShortCutPressed);
			listViewEvents.DeleteShortCutPressed -= new System.EventHandler(listViewEvents_DeleteShortCutPressed);
			listViewEvents.SelectAllShortCutPressed -= new System.EventHandler(listViewEvents_SelectAllShortCutPressed);
			listViewEvents.SortChanged -= new EventHandler(listViewEvents_SortChanged);
		}

		/// <summary>
		/// Loads the icons to use.
		/// </summary>
		private void LoadImages()
		{
			// Load the icons
			imageListIcons.ColorDepth = ColorDepth.Depth32Bit;
			imageListIcons.ImageSize = new Size(32, 32);

			// Windows 2000 and XP icons
			if (EnvironmentLibrary.GetIsWindowsXPOrSibling() == true)
			{
				// Both branches must add the same five icons in the same order, because the
				// toolbar refers to them only by position.
				imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(IconFactory.Instance.NewIcon.Handle));
				imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(IconFactory.Instance.EditIcon.Handle));
				imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(IconFactory.Instance.DeleteIcon.Handle));
				imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(IconFactory.Instance.RefreshIcon.Handle));
				imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(IconFactory.Instance.ForwardIcon.Handle));
			}

			// Vista/WS2008 32/64 icons
			else
			{
				imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(IconFactory.Instance.NewIcon_256.Handle));
				imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(IconFactory.Instance.EditIcon_256.Handle));
				imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(IconFactory.Instance.DeleteIcon_256.Handle));
				imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(IconFactory.Instance.RefreshIcon_256.Handle));
				imageListIcons.Images.Add(System.Drawing.Icon.FromHandle(IconFactory.Instance.ForwardIcon_256.Handle));
			}
		}

		/// <summary>
		/// Raises the SortChanged event
		/// </summary>
		private void OnSortChanged()
		{
			// The null check covers the case where no listener is subscribed.
			if (SortChanged != null)
			{
				SortChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Plays the click sound
		/// </summary>
		public void PlayClickSound()
		{
			// This requires BindTo to have been called, because EventManager and its Owner are
			// read here.
			if (EventManager.Owner.UserOptions.ToolBarClicks == true) 
			{
				// Play the click sound
				MultimediaLibrary.PlayClickSound();
			}
		}

		#region Context Menu Methods

		/// <summary>
		/// Initializes the context menu
		/// </summary>
		private void InitializeContextMenu()
		{
			// Initialize the context menu
			if (UserInterfaceOptions.ApplicationAppearance == ApplicationAppearance.Standard)
			{
				contextMenu = new WindowsFormsContextMenu();
			}
			else if (UserInterfaceOptions.ApplicationAppearance == ApplicationAppearance.Office2002)
			{
				contextMenu = new SandBarContextMenu();
				contextMenu.SetCustomProperties(UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme);
			}
			else if (UserInterfaceOptions.ApplicationAppearance == ApplicationAppearance.Office2003)
			{
				contextMenu = new SandBarContextMenu();
				contextMenu.SetCustomProperties(UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme);
				// This assumes element 0 of the custom properties is a Color. Any other type
				// throws InvalidCastException. The control background is set to match the menu
				// shadow only for this appearance.
				Color BackColorShadow = (Color)((object[])contextMenu.GetCustomProperties())[0];
				this.BackColor = BackColorShadow;
			}

			// contextMenu_Popup rebuilds the items each time the menu opens, so the entries
			// reflect the selection and read-only mode at that moment.
			contextMenu.InitializeContextMenu(listViewEvents, new EventHandler(contextMenu_Popup));
		}

		/// <summary>
		/// Builds the context menu.
		/// </summary>
		private void BuildContextMenu()
		{
			// Add the menu items
			contextMenu.Clear();

			// Add is hidden in read-only mode, matching the disabled toolbar button.
			if (((HomeAssistantLibrary.UserOptions)UserOptions).ReadOnlyMode == false)
			{
				contextMenu.AddNewMenuItem("Add New...", new EventHandler(menuItemAdd_Click), FormLibrary.GetNewIcon_16());
			}

			// Delete and edit are only available if one or more events are selected
			if (listViewEvents.SelectedItems.Count > 0 && ((HomeAssistantLibrary.UserOptions)UserOptions).ReadOnlyMode == false)
			{
				// Edit
				contextMenu.AddNewMenuItem("Edit...", new EventHandler(menuItemEdit_Click), FormLibrary.GetEditIcon_16());

				// Delete
				contextMenu.AddNewMenuItem("Delete", new EventHandler(menuItemDelete_Click), FormLibrary.GetDeleteIcon_16());
			
				// Add a separator
				contextMenu.AddMenuSeperator();

				// New/Duplicate will contain a sub menu with all the event managers in it

				// Add the parent item, provide the user menu here option, and add the event handler,
				// plus pass the tag of 'this' event manager
				IMenuItem DuplicateParentMenuItem = contextMenu.AddNewMenuItem("Duplicate");
				// The tag carries the destination manager. menuItemCreateDuplicateIn_Click casts
				// it back to IEventManager, so the tag must always be an IEventManager. Here the
				// tag is this control's own manager, which makes a copy in place.
				contextMenu.AddNewTaggedMenuItem(DuplicateParentMenuItem, "Here (in " + EventManager.Label + ")", new EventHandler(menuItemCreateDuplicateIn_Click), EventManager);

				// Build the list of manager create dup/move event menu choices
				// - except if this is a task event manager
				if ((EventManager is TaskEventManager) == false)
				{
					// Add a seperator (index 1)
					contextMenu.AddMenuSeperator(DuplicateParentMenuItem);

					// Create the menu items now
					CreateDuplicateOrMoveSubmenu(DuplicateParentMenuItem, new EventHandler(menuItemCreateDuplicateIn_Click), " in ");
					
					// Add a seperator after the duplicate selections
					contextMenu.AddMenuSeperator();

					// Add the parent item and call the method to add the sub menu choices
					IMenuItem MoveParentMenuItem = contextMenu.AddNewMenuItem("Move");
					// Move and the other Duplicate targets are offered only when the bound manager
					// is not a TaskEventManager. In the submenu, yearly managers list only other
					// yearly managers, non-yearly ones list only non-yearly ones, and the current
					// manager is always left out. Unsynchronized managers are excluded as targets
					// only in the non-yearly case.
					CreateDuplicateOrMoveSubmenu(MoveParentMenuItem, new EventHandler(menuItemMoveToManager_Click), " to ");
				}

				// Get the selected event
				IEvent SelectedEvent = listViewEvents.SelectedEvent;
				// Dismiss and privacy entries act on SelectedEvent alone, even when several rows
				// are selected.
				if (SelectedEvent != null)
				{
					// Add a seperator
					contextMenu.AddMenuSeperator();

					// Dismiss
					if (SelectedEvent.IsDismissed == true)
					{
						// The label follows the current IsDismissed state, and the click performs
						// the opposite action.
						contextMenu.AddNewMenuItem("Undismiss", new EventHandler(menuItemUndismiss_Click));
					}
					else
					{
						contextMenu.AddNewMenuItem("Dismiss", new EventHandler(menuItemDismiss_Click));
					}

					// Toggle IsPublic
					if (SelectedEvent.IsPublic == true)
					{
						contextMenu.AddNewMenuItem("Make private", new EventHandler(menuItemTogglePublic_Click));
					}
					else
					{
						contextMenu.AddNewMenuItem("Make public", new EventHandler(menuItemTogglePublic_Click));
					}
				}
			}

			// This separator divides the editing entries from Auto Size Columns. In read-only mode
			// Auto Size Columns is the only entry, so no separator is needed.
			if (((HomeAssistantLibrary.UserOptions)UserOptions).ReadOnlyMode == false)
			{
				contextMenu.AddMenuSeperator();
			}

			// Auto Size Columns
			contextMenu.AddNewMenuItem("Auto Size Columns", new EventHandler(menuItemAutoSizeColumns_Click), FormLibrary.GetForwardIcon_16());
		}

		/// <summary>
		/// Loads the the event manager types into the menu item.
		/// </summary>
		/// <param name="parentMenuItem">The parent menu item</param>
		/// <param name="clickEventHandler">The event to execute when an item is selected</param>
		/// <param name="menuPrefix">The prefix for the text</param>
		private void CreateDuplicateOrMoveSubmenu(IMenuItem parentMenuItem, EventHandler clickEventHandler, string menuPrefix)
		{
			// Get the supported manager types and loop through them
			EventManagerType[] SupportedTypes = EventManager.Owner.SupportedEventManagerTypes;
			
			// If we aren't a yearly event manager, we can skip yearly event managers
			if ((EventManager is IYearlyEventManager) == false)
			{
				// Create a menu item for each event manager type
				for(int Counter = 0; Counter <= SupportedTypes.GetUpperBound(0); Counter++)
				{
					// Get the event manager
					IEventManager TestEventManager = EventManager.Owner.GetManager(SupportedTypes[Counter]);

					// Don't add a yearly event manager
					if ((TestEventManager is IYearlyEventManager) == false)
					{
						// Make sure we don't duplicate the current event manager
						if (EventManager.EventManagerType != TestEventManager.EventManagerType)
						{
							// Unsynchronized event managers cannot be moved to (can only be deleted)
							if (TestEventManager.EventManagerType != EventManagerType.Unsynchronized)
							{
								// Add the menu item
								contextMenu.AddNewTaggedMenuItem(parentMenuItem, menuPrefix + TestEventManager.Label, clickEventHandler, TestEventManager);
							}
						}
					}
				}
			}
			else
			{
				// We are a yearly event manager, so only add other yearly event managers
				if (EventManager is IYearlyEventManager == true)
				{
					// Create a menu item for each event manager type
					for(int Counter = 0; Counter <= SupportedTypes.GetUpperBound(0); Counter++)
					{
						// Get the event manager
						IEventManager TestEventManager = EventManager.Owner.GetManager(SupportedTypes[Counter]);

						// Make sure we only duplicate yearly event managers
						if (TestEventManager is IYearlyEventManager == true)
						{
							// Make sure we don't duplicate the current event manager
							if (EventManager.EventManagerType != TestEventManager.EventManagerType)
							{
								// Add the menu item
								contextMenu.AddNewTaggedMenuItem(parentMenuItem, menuPrefix + TestEventManager.Label, clickEventHandler, TestEventManager);
							}
						}
					}
				}
			}
		}		

		#endregion

		#region Command Methods

		/// <summary>
		/// Purges all expired events
		/// </summary>
		private void ExecutePurgeCommand()
		{
			// Play the click sound
			PlayClickSound();

			// Prompt the user to determine if they really want to do this
			DialogResult Result = MessageBox.Show("Are you sure you wish to purge all expired events?",
				"Purge Events", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

			// Determine the user response and see if they want to cancel the deletion of overdue events
			if (Result == DialogResult.No)
			{
				// Cancel the operation
				return;
			}	
	
			// Purge the events
			if (EventManager.PurgeExpired() > 0)
			{
				// Notify listeners that the events have changed
				EventManager.Owner.NotifyEventsChanged(EventManager.EventManagerType);
			}
		}

		/// <summary>
		/// Create a new event and open the event editor form.
		/// </summary>
		private void ExecuteAddCommand()
		{
			// Play the click sound
			PlayClickSound();

			// Add the new event
			listViewEvents.AddAndSelectEvent(EventManager.AddNew());

			// Open the event editor
			ExecuteEditCommand(true);
		}

		/// <summary>
		/// Opens the event editor form.
		/// </summary>
		/// <param name="justAdded">True if the event is being added, false otherwise.</param>
		private void ExecuteEditCommand(bool justAdded)
		{
			// Play the click sound
			if (justAdded == false)
			{
				// When called from ExecuteAddCommand the sound was already played there, so it is
				// not repeated.
				PlayClickSound();
			}
			
			// Create and open the form
			IEvent SelectedEvent = listViewEvents.SelectedEvent;
			// When justAdded is true there is no prompt, since AddAndSelectEvent has just selected
			// the new event. A Cancel in the editor then deletes that event silently, so an
			// abandoned add leaves nothing behind.
			if (SelectedEvent == null && justAdded == false)
			{
				// Error
				string DisplayMessage = "Please select an event to edit.";
				MessageBox.Show(DisplayMessage, "Edit Event", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

				// Normal event editor form
				EventEditorForm Form = new EventEditorForm(SelectedEvent, UserInterfaceOptions.SupressPrivateEventMessages,
					EventManager.Owner.ApplicationName, EventManager.Owner.HelpFileName, "EventEditorForm.html");
		
				// Show the edit form
				DialogResult Result = Form.ShowDialog (this);

				// Determine what to do when the editor results come back
				if (justAdded == true && Result == DialogResult.Cancel)
				{
					// Delete the event that was just added
					ExecuteDeleteCommand(true);
				}
				else
				{
					// Refresh the control
					listViewEvents.RefreshControl();
				}

			// Focus the list
			listViewEvents.Focus();
		}

		/// <summary>
		/// Deletes the currently selected event.
		/// </summary>
		/// <param name="silent">True, to silence the confirmation messages, false otherwise</param>
		private void ExecuteDeleteCommand(bool silent)
		{
			// Play the click sound
			if (silent == false)
			{
				PlayClickSound();
			}
		
			// Get the events selected
			EventCollection SelectedEvents = listViewEvents.SelectedEvents;
			// The index is captured before removal, because the rows shift once the events are
			// removed.
			int SelectedIndex = listViewEvents.SelectedIndex;

			// Silent calls skip both the empty check and the confirmations. With nothing selected
			// the loop below removes nothing, but listeners are still notified.
			if (silent == false)
			{
				// Make sure we have something selected
				if (SelectedEvents.Count == 0)
				{
					// This path is reached only when silent is false.
					string DisplayMessage = "Please select an event to delete.";
					MessageBox.Show(DisplayMessage, "Delete Event", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// Done
					return;
				}
				else if (SelectedEvents.Count == 1)
				{
					// Extra confirmation if the recurring remains, and the event is a recurring event
					if (listViewEvents.SelectedEvent.IsRecurring == true && listViewEvents.SelectedEvent.IsExpired == false)
					{
						// Confirm
						DialogResult Result = MessageBox.Show("Event \"" +
							listViewEvents.SelectedEvent.Label + "\" is a recurring event." +
							Environment.NewLine +
							Environment.NewLine +
							"Are you sure you want to delete it?",
							"Delete Recurring Event", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

						// Determine the user response and see if they want to cancel the deletion of overdue events
						if (Result == DialogResult.No)
						{
							// Done
							return;
						}
					}
					else
					{
						// Confirm
						DialogResult Result = MessageBox.Show("Are you sure you wish to delete event \"" + listViewEvents.SelectedEvent.Label + "\" ?",
							"Delete Event", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

						// Determine the user response and see if they want to cancel the deletion of overdue events
						if (Result == DialogResult.No)
						{
							// Focus the list
							listViewEvents.Focus();

							// Done
							return;
						}
					}
				}
				else
				{
					// Confirm
					DialogResult Result = MessageBox.Show("Are you sure you wish to delete all selected events?",
						"Delete Events", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

					// Determine the user response and see if they want to cancel the deletion of overdue events
					if (Result == DialogResult.No)
					{
						// Focus the list
						listViewEvents.Focus();

						// Done
						return;
					}
				}
			}

			// Delete the selected items
			foreach(IEvent CurrentEvent in SelectedEvents)
			{
				// This removes every selected event, not only SelectedEvent. It iterates the
				// collection captured above rather than the live list.
				EventManager.Remove(CurrentEvent);
			}

			// Notify listeners that the events have changed
			EventManager.Owner.NotifyEventsChanged(EventManager.EventManagerType);

			// Reposition the listed focus point
			if (SelectedIndex == 0 && listViewEvents.Items.Count > 0)
			{
				// Select the first row
				listViewEvents.SelectedIndex = 0;
			}
			else if (SelectedIndex > 0 && listViewEvents.Items.Count >= SelectedIndex)
			{
				// Select the previous row
				SelectedIndex--;

				// This selects the row above the removed one. For example, deleting row 3 with 5
				// rows left selects row 2. The Items.Count >= SelectedIndex check keeps the new
				// index in range, because after the decrement it is at most Count - 1.
				listViewEvents.SelectedIndex = SelectedIndex;
			}

			// Focus the list
			listViewEvents.Focus();
		}

		/// <summary>
		/// Select all rows in the ListView.
		/// </summary>
		private void ExecuteSelectAllCommand()
		{	
			// Select all items in the ListView
			listViewEvents.BeginUpdate();
			// BeginUpdate and EndUpdate wrap the loop so the list repaints once instead of once
			// per row.
			foreach(ListViewItem ListItem in listViewEvents.Items)
			{
				ListItem.Selected = true;
			}
			listViewEvents.EndUpdate();
		}

		/// <summary>
		/// Auto Sizes the ListView columns.
		/// </summary>
		private void ExecuteAutoSizeColumnsCommand()
		{
			// Play the click sound
			PlayClickSound() ;

			listViewEvents.AutoSizeColumns();
		}

		/// <summary>
		/// Undismisses the currently selected event.
		/// </summary>
		private void ExecuteUndismissCommand()
		{
			// Play the click sound
			PlayClickSound();
			
			// Get the event (if one is selected)
			IEvent SelectedEvent = listViewEvents.SelectedEvent;
			// The menu entry exists only when an event is selected, so this guards calls from
			// elsewhere.
			if (SelectedEvent == null)
			{
				return;
			}

			// Undismiss the event
			SelectedEvent.IsDismissed = false;

			// Notify listeners that the events have changed
			EventManager.Owner.NotifyEventsChanged(EventManager.EventManagerType);
		}

		/// <summary>
		/// Dismisses the currently selected event.
		/// </summary>
		private void ExecuteDismissCommand(bool isRecurringCheck)
		{
			// Play the click sound
			PlayClickSound();

			// Get the event (if one is selected)
			IEvent SelectedEvent = listViewEvents.SelectedEvent;
			if (SelectedEvent == null)
			{
				return;
			}

			// If the event is not recurring, confirm if they want to 
			// remove it instead, unless the passed property disables it
			if (SelectedEvent.IsRecurring == false && isRecurringCheck == true)
			{
				// The default button is No, so pressing Enter dismisses the event rather than
				// deleting it. No makes a nested call with the check off, and that call performs
				// the dismiss and the notify.
				DialogResult Result = MessageBox.Show("Event \"" + SelectedEvent.Label + "\" is a non-recurring event." +
					Environment.NewLine +
					Environment.NewLine +
					"Dismissing a non-recurring event will simply disable the one time reminder; do you want to delete it instead?",
					"Dismiss Non-Recurring Event", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

				// Determine what to do
				if (Result == DialogResult.Yes)
				{
					// Delete the event (silently)
					ExecuteDeleteCommand(true);
					// The silent delete has already notified listeners, so this returns to avoid a
					// second notification.
					return;
				}
				else
				{
					// Dismiss the event (Note passed flag of false this time so we don't do a
					// "are you sure you want to delete" comparison over and over)
					ExecuteDismissCommand(false);
				}
			}
			else if (SelectedEvent.IsOverdue  == true && SelectedEvent.IsRecurring == true)
			{
				// Just re-enable the event (implicitly disables dismiss)
				SelectedEvent.IsDismissed = false;
			}
			else
			{			
				// Dismiss the event
				SelectedEvent.IsDismissed = true;
			}

			// Notify listeners that the events have changed
			EventManager.Owner.NotifyEventsChanged(EventManager.EventManagerType);
		}

		/// <summary>
		/// Toggles the public (visible) status of the currently selected event.
		/// </summary>
		private void ExecuteToggleIsPublicCommand()
		{
			// Play the click sound
			PlayClickSound();
			
			// Get the event (if one is selected)
			IEvent SelectedEvent = listViewEvents.SelectedEvent;
			// This guard exists for the same reason as in ExecuteUndismissCommand.
			if (SelectedEvent == null)
			{
				return;
			}

			// Toggle the status
			if (SelectedEvent.IsPublic == true)
			{
				// If we always show private messages OR they don't have supresed messages on
				if (UserInterfaceOptions.SupressPrivateEventMessages == false)
				{
					// Show a confirmation message
					string DisplayMessage = "Making the event private will prevent all other users (network\n" +
						"and other users of this computer) from viewing the event." +
						"\n\n" + "Do you wish to continue?";
					// The prompt appears only when going from public to private with messages not
					// suppressed. The default is No. Going from private to public never asks.
					DialogResult Result = MessageBox.Show(DisplayMessage, "Make Event Private",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

					// Determine the user response
					if (Result == DialogResult.No)
					{
						// Done
						return;
					}
				}
			}
	
			// Make it the opposite
			SelectedEvent.IsPublic = !SelectedEvent.IsPublic;

			// Notify listeners that the events have changed
			EventManager.Owner.NotifyEventsChanged(EventManager.EventManagerType);
		}

		/// <summary>
		/// Creates a duplicate event in the specified event manager.
		/// </summary>
		/// <param name="destinationEventManager">An EventManager object to duplicate the event into.</param>
		private void ExecuteDuplicateEventInCommand(IEventManager destinationEventManager)
		{
			// Play the click sound
			PlayClickSound();
			
			// The check runs because Duplicate can be reached from the menu, where only
			// SelectedItems.Count was tested.
			IEvent SelectedEvent = listViewEvents.SelectedEvent;
			if (SelectedEvent == null)
			{
				// This warning is shown only if nothing is selected when the command runs.
				string DisplayMessage = "Please select an event to duplicate.";
				MessageBox.Show(DisplayMessage, "Duplicate Event", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				// Done
				return;
			}
			
			// Prompt the user
			DialogResult Result = MessageBox.Show("Are you sure you wish to duplicate event \"" + listViewEvents.SelectedEvent.Label + "\" in " +
				destinationEventManager.Label + "?",
				"Duplicate Event", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

			// Determine the user response and see if they want to cancel the duplication
			if (Result == DialogResult.No)
			{
				// Focus the list
				listViewEvents.Focus();

				// Done
				return;
			}

			// Add the event duplicate
			destinationEventManager.AddFromTemplate(SelectedEvent);

			// Notify listeners
			EventManager.Owner.NotifyEventsChanged(destinationEventManager.EventManagerType);
		}

		/// <summary>
		/// Moves an event to the specified event manager.
		/// </summary>
		/// <param name="destinationEventManager">An EventManager object to move the event to.</param>
		private void ExecuteMoveEventToCommand(IEventManager destinationEventManager)
		{
			// Play the click sound
			PlayClickSound();
			
			// Only SelectedEvent is moved, even if several rows are selected.
			IEvent SelectedEvent = listViewEvents.SelectedEvent;
			if (SelectedEvent == null)
			{
				string DisplayMessage = "Please select an event to move.";
				MessageBox.Show(DisplayMessage, "Move Event", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				// Done
				return;
			}

			// Get the selected index
			int SelectedIndex = listViewEvents.SelectedIndex;

			// Prompt the user
			DialogResult Result = MessageBox.Show("Are you sure you wish to move event \"" + listViewEvents.SelectedEvent.Label + "\" to " +
				destinationEventManager.Label + "?",
				"Move Event", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

			// Determine the user response and see if they want to cancel the move
			if (Result == DialogResult.No)
			{
				// Focus the list
				listViewEvents.Focus();

				// Done
				return;
			}

			// Remove from current manager
			EventManager.Remove(SelectedEvent);

			// Add the duplicate onto the end of the destination event manager
			destinationEventManager.AddFromTemplate(SelectedEvent);

			// Notify listeners that the events have changed
			EventManager.Owner.NotifyEventsChanged(EventManager.EventManagerType);

			// Reposition the listed focus point
			if (SelectedIndex == 0 && listViewEvents.Items.Count > 0)
			{
				// Select the first row
				listViewEvents.SelectedIndex = 0;
			}
			else if (SelectedIndex > 0 && listViewEvents.Items.Count >= SelectedIndex)
			{
				// Select the previous row
				SelectedIndex--;

				// This repositions the selection with the same rule as after a delete. Only the
				// source manager is notified, not the destination.
				listViewEvents.SelectedIndex = SelectedIndex;
			}

			// Focus the list
			listViewEvents.Focus();
		}

		#endregion
		
		#endregion

		#region Properties

		/// <summary>
		/// Gets the event manager being managed by this control
		/// </summary>
		public IEventManager EventManager
		{
			get
			{
				return m_eventManager;
			}
		}

		/// <summary>
		/// Gets the current sort column
		/// </summary>
		public string CurrentSortColumnHeader
		{
			get
			{
				return listViewEvents.CurrentSortColumnHeader;
			}
		}

		/// <summary>
		/// Gets the current sort order
		/// </summary>
		public HomeAssistantLibrary.SortOrder CurrentSortOrder
		{
			get
			{
				return listViewEvents.CurrentSortOrder;
			}
		}

		private IUserOptions UserOptions
		{
			get
			{
				return m_userOptions;
			}
		}

		private IUserInterfaceOptions UserInterfaceOptions
		{
			get
			{
				return m_userInterfaceOptions;
			}
		}

		/// <summary>
		/// Only BindTo sets this, and it only ever becomes true.
		/// </summary>
		private bool IsInitialized
		{
			get
			{
				return m_isInitialized;
			}
			set
			{
				m_isInitialized = value;
			}
		}

		#endregion
	}
}
