/*
 * Lists each supported event manager type as an item and tells listeners which manager the user
 * selected. BindTo must run first: it stores the application, fills one column with one item per
 * entry of SupportedEventManagerTypes, and selects the first item. Each selection raises
 * SelectedIndexChanged, then OnSelectedManagerChanged, which looks up the manager at the same
 * index and raises SelectedManagerChanged with the new and previous managers. The previous manager
 * is kept in a field between selections.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WELBELIX.CommonLibrary;
using HomeAssistantLibrary;
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantControls
{
    public class EventTypeTabControl : UserControl
    {
        #region EventHandlers

        #region SelectedManagerChanged Event

        /// <summary>
        /// Raised with ManagerChangedEventArgs carrying the new manager first and the old one
        /// second. With no listener attached, OnSelectedManagerChanged returns early and
        /// CurrentEventManager is not updated.
        /// </summary>
        public event SelectedManagerChangedHandler SelectedManagerChanged;

        #endregion

        #endregion

        private IContainer components;
        private ImageList imageListIcons;
        private ListView listViewEventTypes;

        private IHomeAssistantApplication m_homeAssistantApplication = null;
        /// <summary>
        /// Holds the manager last reported, so the next change can pass it as the old manager. It
        /// is null before the first change, so the first event's old manager is null.
        /// </summary>
        private IEventManager m_currentEventManager = null;

        public EventTypeTabControl()
        {
            InitializeComponent();
        }

        #region Component Designer Generated Code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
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
            var resources = new System.Resources.ResourceManager(typeof(EventTypeTabControl));
            listViewEventTypes = new ListView();
            imageListIcons = new ImageList(components);
            SuspendLayout();
            // 
            // listViewEventTypes
            // 
            listViewEventTypes.Dock = DockStyle.Fill;
            listViewEventTypes.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewEventTypes.HideSelection = false;
            listViewEventTypes.Location = new Point(0, 0);
            listViewEventTypes.MultiSelect = false;
            listViewEventTypes.Name = "listViewEventTypes";
            listViewEventTypes.Size = new Size(136, 304);
            listViewEventTypes.SmallImageList = imageListIcons;
            listViewEventTypes.TabIndex = 0;
            listViewEventTypes.View = View.List;
            listViewEventTypes.Click += new EventHandler(listViewEventTypes_Click);
            listViewEventTypes.SelectedIndexChanged += new EventHandler(listViewEventTypes_SelectedIndexChanged);
            // 
            // imageListIcons
            // 
            imageListIcons.ImageSize = new Size(16, 16);
            imageListIcons.ImageStream = (ImageListStreamer) resources.GetObject("imageListIcons.ImageStream");
            imageListIcons.TransparentColor = Color.Transparent;
            // 
            // EventTypeTabControl
            // 
            Controls.Add(listViewEventTypes);
            Name = "EventTypeTabControl";
            Size = new Size(136, 304);
            SizeChanged += new EventHandler(EventTypeTabControl_SizeChanged);
            ResumeLayout(false);
        }

        /// <summary>
        /// Stretches the single event type column to the control's width. The column exists only
        /// after BindTo, so resizes before that do nothing.
        /// </summary>
        private void EventTypeTabControl_SizeChanged(object sender, EventArgs e)
        {
            if (listViewEventTypes.Columns.Count == 1)
            {
                listViewEventTypes.Columns[0].Width = Width;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// SelectedIndexChanged also fires when the selection is cleared. The count check skips
        /// that case, so clearing and then selecting Items[0] in BindTo raises the manager change
        /// once.
        /// </summary>
        private void listViewEventTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewEventTypes.SelectedIndices.Count > 0)
            {
                OnSelectedManagerChanged();
            }
        }

        /// <summary>
        /// Reads UserOptions from the application stored by BindTo.
        /// </summary>
        private void listViewEventTypes_Click(object sender, EventArgs e)
        {
            if (HomeAssistantApplication.UserOptions.ToolBarClicks)
            {
                MultimediaLibrary.PlayClickSound();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears columns and items first, so calling it again rebuilds the list instead of
        /// appending. Items are added in SupportedEventManagerTypes order, which
        /// OnSelectedManagerChanged relies on to map a list index back to a manager type. Selecting
        /// Items[0] needs at least one supported type.
        /// </summary>
        public void BindTo(IHomeAssistantApplication homeAssistantApplication)
        {
            m_homeAssistantApplication = homeAssistantApplication;

            listViewEventTypes.Columns.Clear();
            listViewEventTypes.Items.Clear();

            // Set Columns
            listViewEventTypes.Columns.Add("Event Type", 120, HorizontalAlignment.Left);

            #region Load Supported Type ListView

            EventManagerType[] supportedEventManagerTypes = HomeAssistantApplication.SupportedEventManagerTypes;

            // GetUpperBound(0) is the last index, so the loop visits every entry.
            for (int i = 0; i <= supportedEventManagerTypes.GetUpperBound(0); i++)
            {
                IEventManager eventManager = HomeAssistantApplication.GetManager(supportedEventManagerTypes[i]);
                ILabeled labeled = eventManager;

                // The constructor sets image index 0, but the ImageIndex assignment below replaces
                // it, so each item shows image 1.
                var lvi = new ListViewItem(labeled.Label, 0);
                lvi.Tag = eventManager;
                lvi.ImageIndex = 1;

                listViewEventTypes.Items.Add(lvi);
            }

            #endregion

            // Start With The First Selected
            listViewEventTypes.SelectedItems.Clear();
            listViewEventTypes.Items[0].Selected = true;
        }

        #endregion

        #region EventHandler Methods

        private void OnSelectedManagerChanged()
        {
            if (SelectedManagerChanged != null)
            {
                EventManagerType[] supportedEventManagerTypes = HomeAssistantApplication.SupportedEventManagerTypes;
                IEventManager oldEventManager = CurrentEventManager;
                // Looks the manager up again by index rather than reading the item's Tag, so the
                // list order must mirror SupportedEventManagerTypes.
                CurrentEventManager = HomeAssistantApplication.GetManager(supportedEventManagerTypes[SelectedIndex]);
                SelectedManagerChanged(this, new ManagerChangedEventArgs(CurrentEventManager, oldEventManager));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the first selected index, or 0 when nothing is selected.
        /// </summary>
        private int SelectedIndex
        {
            get
            {
                if (listViewEventTypes.SelectedIndices.Count > 0)
                {
                    return listViewEventTypes.SelectedIndices[0];
                }
                else
                {
                    // Default
                    return 0;
                }
            }
        }

        private IHomeAssistantApplication HomeAssistantApplication => m_homeAssistantApplication;

        private IEventManager CurrentEventManager
        {
            get => m_currentEventManager;
            set => m_currentEventManager = value;
        }

        #endregion
    }
}
