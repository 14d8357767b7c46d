/*
 * Wraps an EventViewerListView in a user control. It re-raises the list's keyboard shortcuts,
 * double clicks, selection changes and context menu choices as its own events, and passes
 * selection and column width calls through to the list. BindTo passes the event collection and
 * options down to the list, and on the first call only builds a context menu whose kind depends on
 * the application appearance. The menu's items are rebuilt each time it pops up, from the current
 * selection, read-only mode and whether the list is in event viewer form. The list's handlers are
 * attached in the constructor and detached in Dispose.
 */
#region Imports

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WELBELIX.MenuFacade;
using HomeAssistantLibrary;
using ApplicationAppearance = WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance;

#endregion

namespace HomeAssistantControls
{
    public class EventViewerControl : UserControl
    {
        #region Class Members

        private Container components = null;
        /// <summary>
        /// Both options fields stay null until BindTo. The context menu code reads them, so BindTo
        /// has to run before the menu is built or shown.
        /// </summary>
        private IUserOptions m_userOptions = null;
        private IUserInterfaceOptions m_userInterfaceOptions = null;
        private EventViewerListView listViewEvents;
        private IContextMenu contextMenu;
        /// <summary>
        /// Set by the first BindTo so that later binds reuse the context menu already created.
        /// </summary>
        private bool m_isInitialized = false;

        #endregion

        #region Component Designer Generated Code

        /// <summary>
        /// InitializeComponent creates listViewEvents, and InitializeEvents then subscribes to it.
        /// Swapping the two calls would subscribe to a null field.
        /// </summary>
        public EventViewerControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Initialize Events...
            InitializeEvents();
        }

        #region EventHandlers

        #region EditShortCutPressed Event

        public event EventHandler EditShortCutPressed;

        #endregion

        #region DeleteShortCutPressed Event

        public event EventHandler DeleteShortCutPressed;

        #endregion

        #region SelectAllShortCutPressed Event

        public event EventHandler SelectAllShortCutPressed;

        #endregion

        #region EventDoubleClick Event

        public event EventHandler EventDoubleClick;

        #endregion

        #region ContextMenuDeleteClick Event

        public event EventHandler ContextMenuDeleteClick;

        #endregion

        #region ContextMenuEditClick Event

        public event EventHandler ContextMenuEditClick;

        #endregion

        #region ContextMenuDismissClick Event

        public event EventHandler ContextMenuDismissClick;

        #endregion

        #region ContextMenuUndismissClick Event

        public event EventHandler ContextMenuUndismissClick;

        #endregion

        #region ContextMenuDismissAllClick Event

        public event EventHandler ContextMenuDismissAllClick;

        #endregion

        #region ContextMenuAutoSizeColumnsClick Event

        public event EventHandler ContextMenuAutoSizeColumnsClick;

        #endregion

        #region SelectedEventsChanged Event

        public event EventHandler SelectedEventsChanged;

        #endregion

        #endregion

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The handlers are detached from the list before the designer components are disposed.
            if (disposing)
            {
                // Dispose Events...
                DisposeEvents();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            listViewEvents = new EventViewerListView();
            SuspendLayout();
            // 
            // listViewEvents
            // 
            listViewEvents.Dock = DockStyle.Fill;
            listViewEvents.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            listViewEvents.FullRowSelect = true;
            listViewEvents.IsEventViewerForm = true;
            listViewEvents.Location = new Point(0, 0);
            listViewEvents.Name = "listViewEvents";
            listViewEvents.SelectedEvent = null;
            listViewEvents.SelectedObject = null;
            listViewEvents.Size = new Size(280, 168);
            listViewEvents.TabIndex = 0;
            listViewEvents.View = View.Details;
            // 
            // EventViewerControl
            // 
            Controls.Add(listViewEvents);
            Name = "EventViewerControl";
            Size = new Size(280, 168);
            ResumeLayout(false);
        }

        #region listViewEvents Event Handlers

        private void listViewEvents_EditShortCutPressed(object sender, EventArgs e)
        {
            OnEditShortCutPressed();
        }

        private void listViewEvents_DeleteShortCutPressed(object sender, EventArgs e)
        {
            OnDeleteShortCutPressed();
        }

        private void listViewEvents_SelectAllShortCutPressed(object sender, EventArgs e)
        {
            OnSelectAllShortCutPressed();
        }

        /// <summary>
        /// Raises EventDoubleClick with a fresh EventArgs rather than forwarding the list's own
        /// arguments.
        /// </summary>
        private void ListViewEvents_DoubleClick(object sender, EventArgs e)
        {
            OnEventDoubleClick(new EventArgs());
        }

        /// <summary>
        /// A right click on an item makes it the only selection, so the context menu acts on the
        /// row under the pointer. A right click on empty space leaves the selection unchanged.
        /// </summary>
        private void listViewEvents_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = listViewEvents.GetItemAt(e.X, e.Y);

                if (item != null)
                {
                    listViewEvents.SelectedItems.Clear();
                    item.Selected = true;
                }
            }
        }

        private void listViewEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedEventsChanged(new EventArgs());
        }

        #endregion

        #region contextMenu Event Handlers

        /// <summary>
        /// The menu is rebuilt on every popup so its items reflect the selection and options at
        /// that moment.
        /// </summary>
        private void contextMenu_Popup(object sender, EventArgs e)
        {
            BuildContextMenu();
        }

        private void menuItemEdit_Click(object sender, EventArgs e)
        {
            OnContextMenuEditClick(new EventArgs());
        }

        private void menuItemDelete_Click(object sender, EventArgs e)
        {
            OnContextMenuDeleteClick(new EventArgs());
        }

        private void menuItemDismiss_Click(object sender, EventArgs e)
        {
            OnContextMenuDismissClick(new EventArgs());
        }

        private void menuItemUndismiss_Click(object sender, EventArgs e)
        {
            OnContextMenuUndismissClick(new EventArgs());
        }

        private void menuItemDismissAll_Click(object sender, EventArgs e)
        {
            OnContextMenuDismissAllClick(new EventArgs());
        }

        private void menuItemAutoSizeColumns_Click(object sender, EventArgs e)
        {
            OnContextMenuAutoSizeColumnsClick(new EventArgs());
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// The widths come from the inner list as an ArrayList, which suits passing back to
        /// InitializeColumnWidths later.
        /// </summary>
        public ArrayList GetActualColumnWidths()
        {
            return listViewEvents.GetActualColumnWidths();
        }

        public void InitializeColumnWidths(ArrayList columnWidths)
        {
            listViewEvents.SetInitialColumnWidths(columnWidths);
        }

        public void InitializeColumns()
        {
            listViewEvents.InitializeColumns();
        }

        /// <summary>
        /// The options are stored before InitializeContextMenu runs because that method reads
        /// UserInterfaceOptions. Only the first call creates the menu, so a later bind with a
        /// different appearance keeps the original menu.
        /// </summary>
        public void BindTo(IEventCollection eventCollection, IUserOptions userOptions,
            IUserInterfaceOptions userInterfaceOptions, bool isEventViewerForm)
        {
            m_userOptions = userOptions;
            m_userInterfaceOptions = userInterfaceOptions;

            listViewEvents.IsEventViewerForm = isEventViewerForm;

            listViewEvents.BindTo(eventCollection, userOptions, userInterfaceOptions, isEventViewerForm);

            if (!IsInitialized)
            {
                InitializeContextMenu();
                IsInitialized = true;
            }
        }

        public void RefreshControl()
        {
            listViewEvents.RefreshControl();
        }

        public void FocusControl()
        {
            listViewEvents.Focus();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate hold back repainting while every item is selected. Each
        /// selection can still raise SelectedIndexChanged, which this control forwards as
        /// SelectedEventsChanged.
        /// </summary>
        public void SelectAll()
        {
            listViewEvents.BeginUpdate();
            foreach (ListViewItem item in listViewEvents.Items)
            {
                item.Selected = true;
            }
            listViewEvents.EndUpdate();
        }

        public void AutoSizeColumns()
        {
            listViewEvents.AutoSizeColumns();
        }

        private void InitializeContextMenu()
        {
            // Standard appearance uses a plain Windows Forms menu. Both Office appearances use the
            // SandBar menu with the appearance and colour scheme as custom properties.
            switch (UserInterfaceOptions.ApplicationAppearance)
            {
                case ApplicationAppearance.Standard:
                    contextMenu = new WindowsFormsContextMenu();
                    break;
                case ApplicationAppearance.Office2002:
                    contextMenu = new SandBarContextMenu();
                    contextMenu.SetCustomProperties(UserInterfaceOptions.ApplicationAppearance,
                        UserInterfaceOptions.ColorScheme);
                    break;
                case ApplicationAppearance.Office2003:
                    contextMenu = new SandBarContextMenu();
                    contextMenu.SetCustomProperties(UserInterfaceOptions.ApplicationAppearance,
                        UserInterfaceOptions.ColorScheme);
                    // In the Office 2003 appearance, the first custom property is a Color, and the
                    // control's background takes it.
                    var color = (Color) ((object[]) contextMenu.GetCustomProperties())[0];
                    BackColor = color;
                    break;
            }

            // Attaches the menu to the list and registers contextMenu_Popup as the handler that
            // fills it.
            contextMenu.InitializeContextMenu(listViewEvents, contextMenu_Popup);
        }

        private void BuildContextMenu()
        {
            contextMenu.Clear();

            // UserOptions is cast to the concrete HomeAssistantLibrary.UserOptions to read
            // ReadOnlyMode. Any other IUserOptions implementation throws InvalidCastException
            // here.
            bool readOnlyMode = ((HomeAssistantLibrary.UserOptions) UserOptions).ReadOnlyMode;

            if (listViewEvents.SelectedItems.Count > 0 && !readOnlyMode)
            {
                contextMenu.AddNewMenuItem("Edit...", menuItemEdit_Click, FormLibrary.GetEditIcon_16());
                contextMenu.AddNewMenuItem("Delete", menuItemDelete_Click, FormLibrary.GetDeleteIcon_16());
            }

            // A separator is added only after earlier items, so the menu never starts with one.
            // For example, in read-only mode with a selection, both checks find an empty menu, and
            // only Auto Size Columns is shown.
            if (contextMenu.Count > 0)
            {
                contextMenu.AddMenuSeperator();
            }

            // Dismiss or Undismiss is chosen from SelectedEvent alone, even when several events
            // are selected. Undismiss is never offered in event viewer form.
            if (listViewEvents.SelectedEvents.Count > 0 && !readOnlyMode)
            {
                if (!((IEventStatus) listViewEvents.SelectedEvent).IsDismissed)
                {
                    contextMenu.AddNewMenuItem("Dismiss", menuItemDismiss_Click);
                }
                else if (!listViewEvents.IsEventViewerForm)
                {
                    contextMenu.AddNewMenuItem("Undismiss", menuItemUndismiss_Click);
                }
            }

            // Dismiss All appears only in event viewer form, with at least one item, when not
            // read-only.
            if (listViewEvents.Items.Count > 0 && listViewEvents.IsEventViewerForm && !readOnlyMode)
            {
                contextMenu.AddNewMenuItem("Dismiss All", menuItemDismissAll_Click);
            }

            if (contextMenu.Count > 0)
            {
                contextMenu.AddMenuSeperator();
            }

            // Auto Size Columns is always added, even in read-only mode or with an empty list.
            contextMenu.AddNewMenuItem("Auto Size Columns", menuItemAutoSizeColumns_Click, FormLibrary.GetForwardIcon_16());
        }

        #region EventHandler Methods

        /// <summary>
        /// Each raiser fires only when a handler is attached; the shortcut raisers create their own
        /// EventArgs.
        /// </summary>
        private void OnEditShortCutPressed()
        {
            if (EditShortCutPressed != null)
            {
                EditShortCutPressed(this, new EventArgs());
            }
        }

        private void OnDeleteShortCutPressed()
        {
            if (DeleteShortCutPressed != null)
            {
                DeleteShortCutPressed(this, new EventArgs());
            }
        }

        private void OnSelectAllShortCutPressed()
        {
            if (SelectAllShortCutPressed != null)
            {
                SelectAllShortCutPressed(this, new EventArgs());
            }
        }

        private void OnEventDoubleClick(EventArgs e)
        {
            if (EventDoubleClick != null)
            {
                EventDoubleClick(this, e);
            }
        }

        private void OnContextMenuDeleteClick(EventArgs e)
        {
            if (ContextMenuDeleteClick != null)
            {
                ContextMenuDeleteClick(this, e);
            }
        }

        private void OnContextMenuEditClick(EventArgs e)
        {
            if (ContextMenuEditClick != null)
            {
                ContextMenuEditClick(this, e);
            }
        }

        private void OnContextMenuDismissClick(EventArgs e)
        {
            if (ContextMenuDismissClick != null)
            {
                ContextMenuDismissClick(this, e);
            }
        }

        private void OnContextMenuUndismissClick(EventArgs e)
        {
            if (ContextMenuUndismissClick != null)
            {
                ContextMenuUndismissClick(this, e);
            }
        }

        private void OnContextMenuDismissAllClick(EventArgs e)
        {
            if (ContextMenuDismissAllClick != null)
            {
                ContextMenuDismissAllClick(this, e);
            }
        }

        private void OnContextMenuAutoSizeColumnsClick(EventArgs e)
        {
            if (ContextMenuAutoSizeColumnsClick != null)
            {
                ContextMenuAutoSizeColumnsClick(this, e);
            }
        }

        private void OnSelectedEventsChanged(EventArgs e)
        {
            if (SelectedEventsChanged != null)
            {
                SelectedEventsChanged(this, e);
            }
        }

        #endregion

        #region Initialize/Dispose Methods

        private void InitializeEvents()
        {
            listViewEvents.EditShortCutPressed += listViewEvents_EditShortCutPressed;
            listViewEvents.DeleteShortCutPressed += listViewEvents_DeleteShortCutPressed;
            listViewEvents.SelectAllShortCutPressed += listViewEvents_SelectAllShortCutPressed;
            listViewEvents.DoubleClick += ListViewEvents_DoubleClick;
            listViewEvents.MouseDown += listViewEvents_MouseDown;
            listViewEvents.SelectedIndexChanged += listViewEvents_SelectedIndexChanged;
        }

        private void DisposeEvents()
        {
            listViewEvents.EditShortCutPressed -= listViewEvents_EditShortCutPressed;
            listViewEvents.DeleteShortCutPressed -= listViewEvents_DeleteShortCutPressed;
            listViewEvents.SelectAllShortCutPressed -= listViewEvents_SelectAllShortCutPressed;
            listViewEvents.DoubleClick -= ListViewEvents_DoubleClick;
            listViewEvents.MouseDown -= listViewEvents_MouseDown;
            listViewEvents.SelectedIndexChanged -= listViewEvents_SelectedIndexChanged;
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// These properties read and write the inner list directly, so they always reflect its
        /// current selection.
        /// </summary>
        public IEvent SelectedEvent
        {
            get => listViewEvents.SelectedEvent;
            set => listViewEvents.SelectedEvent = value;
        }

        public EventCollection SelectedEvents => listViewEvents.SelectedEvents;

        public int SelectedIndex
        {
            get => listViewEvents.SelectedIndex;
            set => listViewEvents.SelectedIndex = value;
        }

        public int ItemCount => listViewEvents.Items.Count;

        /// <summary>
        /// Null until BindTo assigns it.
        /// </summary>
        private IUserOptions UserOptions => m_userOptions;

        private IUserInterfaceOptions UserInterfaceOptions => m_userInterfaceOptions;

        private bool IsInitialized
        {
            get => m_isInitialized;
            set => m_isInitialized = value;
        }

        #endregion
    }
}
