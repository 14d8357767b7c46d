/*
 * Base ListView that shows the objects of a bound ICollectionBase as rows, with each row's Tag
 * holding its object so that selection maps back to data. BindTo stores the collection and option
 * objects, can rebuild the columns through the abstract AddListViewColumns and Sort, and then
 * RefreshListView rebuilds the rows and restores the selection by index. A column click sets the
 * sort column, calls Sort(true), rebuilds the rows and raises SortChanged. Key presses become the
 * ShortCutPressed events for the host to act on, except Ctrl+C, which copies the selected objects'
 * text to the clipboard. A one-second timer shows a tooltip listing headers and values once the
 * pointer rests on one row.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using WELBELIX.CommonLibrary;
using HomeAssistantLibrary;
using SortOrder = HomeAssistantLibrary.SortOrder;

namespace HomeAssistantControls
{
    /// <summary>
    /// Implements IContainer so that the Timer and ToolTip, which are built with this control as
    /// their container, register themselves in ComponentCollection.
    /// </summary>
    public abstract class CollectionListViewBase : System.Windows.Forms.ListView, IContainer, IDisposable
    {
        #region Fields
        /// <summary>
        /// Each event's handlers are kept in a private delegate field through explicit add/remove
        /// accessors; the matching On method raises it.
        /// </summary>
        private System.EventHandler m_saveShortCutPressed;
        private System.EventHandler m_newShortCutPressed;
        private System.EventHandler m_editShortCutPressed;
        private System.EventHandler m_deleteShortCutPressed;
        private System.EventHandler m_selectAllShortCutPressed;
        private System.EventHandler m_sortChanged;
        /// <summary>
        /// Row under the pointer when the tooltip timer was last started; the Tick handler compares
        /// the current row against it.
        /// </summary>
        private ListViewItem m_lastItemEntered = null;
        private Timer m_timer = null;
        /// <summary>
        /// Created on first use by the ComponentCollection property; it fills through
        /// IContainer.Add when the Timer or ToolTip is constructed.
        /// </summary>
        private IList m_componentCollection = null; //of System.ComponentModel.IComponent
        private ICollectionBase m_collectionBase = null;
        /// <summary>
        /// Header text mapped to column width, captured by RefreshColumnWidthsMap and read by
        /// GetColumnWidthProportion.
        /// </summary>
        private Hashtable m_columnWidthsMap = null;
        private ArrayList m_initialColumnWidths = null;

        private IUserOptions m_userOptions = null;
        private IUserInterfaceOptions m_userInterfaceOptions = null;
        /// <summary>
        /// Indexed by column position, so entry i is the last sort direction used for column i;
        /// filled by InitializeColumnSortOrders.
        /// </summary>
        private ArrayList m_columnSortOrders = null; //of SortOrder
        private int m_currentSortColumnIndex = 0;
        private ToolTip m_toolTip = null;

        /// <summary>
        /// Sum of all column widths in the last snapshot; it is the denominator of every width
        /// proportion.
        /// </summary>
        private int m_totalColumnsWidth = 0;
        #endregion

        #region Events
        public event System.EventHandler SaveShortCutPressed
        {
            add
            {
                m_saveShortCutPressed += value;
            }
            remove
            {
                m_saveShortCutPressed -= value;
            }
        }

        public event System.EventHandler NewShortCutPressed
        {
            add
            {
                m_newShortCutPressed += value;
            }
            remove
            {
                m_newShortCutPressed -= value;
            }
        }

        public event System.EventHandler EditShortCutPressed
        {
            add
            {
                m_editShortCutPressed += value;
            }
            remove
            {
                m_editShortCutPressed -= value;
            }
        }

        public event System.EventHandler DeleteShortCutPressed
        {
            add
            {
                m_deleteShortCutPressed += value;
            }
            remove
            {
                m_deleteShortCutPressed -= value;
            }
        }

        public event System.EventHandler SelectAllShortCutPressed
        {
            add
            {
                m_selectAllShortCutPressed += value;
            }
            remove
            {
                m_selectAllShortCutPressed -= value;
            }
        }

        public event System.EventHandler SortChanged
        {
            add
            {
                m_sortChanged += value;
            }
            remove
            {
                m_sortChanged -= value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Key, column-click and mouse handlers are attached here and detached again in Dispose
        /// through DisposeEvents.
        /// </summary>
        public CollectionListViewBase()
        {
            this.InitializeEvents();
            // HideSelection hides the highlight of selected rows while the control does not have
            // focus.
            this.HideSelection = true;
        }
        #endregion

        #region Public Properties
        public ComponentCollection Components
        {
            get
            {
                // Copies the list into an array so the caller gets a snapshot wrapped in a
                // read-only ComponentCollection, not the live list.
                IComponent[] array = new IComponent[this.ComponentCollection.Count];
                this.ComponentCollection.CopyTo(array, 0);
                return new ComponentCollection(array);
            }
        }
        #endregion

        #region Public Methods
        //use these methods to register standard events & components with the container
        public void Remove(IComponent component)
        {
            this.ComponentCollection.Remove(component);
        }

        /// <summary>
        /// The name argument is not stored; only the component is added to the list.
        /// </summary>
        public void Add(IComponent component, string name)
        {
            this.ComponentCollection.Add(component);
        }

        void IContainer.Add(IComponent component)
        {
            this.ComponentCollection.Add(component);
        }

        void IDisposable.Dispose()
        {
            //do nothing
        }
        #endregion

        #region Event Handlers
        #region Key Down
        /// <summary>
        /// Enter raises the same event as Ctrl+E, so either key asks the host to edit.
        /// </summary>
        private void CollectionListViewBase_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                this.OnEditShortCutPressed();
            }
        }
        #endregion
        #region Key Up
        private void CollectionListViewBase_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Modifiers must be exactly Control, so Ctrl+Shift+D and other combinations raise
            // nothing here.
            if (e.Modifiers == System.Windows.Forms.Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case System.Windows.Forms.Keys.D:
                        this.OnDeleteShortCutPressed();
                        break;
                    case System.Windows.Forms.Keys.N:
                        this.OnNewShortCutPressed();
                        break;
                    case System.Windows.Forms.Keys.E:
                        this.OnEditShortCutPressed();
                        break;
                    case System.Windows.Forms.Keys.A:
                        this.OnSelectAllShortCutPressed();
                        break;
                    case System.Windows.Forms.Keys.S:
                        this.OnSaveShortCutPressed();
                        break;
                    case System.Windows.Forms.Keys.C:
                        // Ctrl+C is handled inside the control instead of being raised as an
                        // event.
                        this.ExecuteCopySelectedRowsToClipboardCommand();
                        break;
                }
            }

            // Only an unmodified Delete key raises the delete event; Shift+Delete and similar are
            // ignored.
            if (e.Modifiers == System.Windows.Forms.Keys.None)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                {
                    this.OnDeleteShortCutPressed();
                }
            }
        }
        #endregion
        #region Sort
        /// <summary>
        /// Sound plays only if the user options ask for toolbar clicks, so UserOptions must be set
        /// through BindTo before any column click.
        /// </summary>
        protected void CollectionListViewBase_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (this.UserOptions.ToolBarClicks)
            {
                MultimediaLibrary.PlayClickSound();
            }

            this.CurrentSortColumnIndex = e.Column;

            // The rows are rebuilt from CollectionBase after Sort returns, so the order Sort
            // leaves in the collection is the order shown; SortChanged is raised last, once the
            // rows are in place.
            this.Sort(true);

            this.RefreshListView();

            this.OnSortChanged();
        }
        #endregion
        #region Mouse Move
        private void CollectionListViewBase_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // With tooltips switched off, each move clears any tooltip that is showing and forgets
            // the last row.
            if (this.UserInterfaceOptions.DisplayToolTips)
            {
                ListViewItem currentItemEntered = this.GetItemAt(e.X, e.Y);
                if (currentItemEntered != null)
                {
                    // Restarting the timer only when a different row is entered means moving
                    // within one row does not push the tooltip back; it appears one second after
                    // the row was entered.
                    if (currentItemEntered != this.LastItemEntered)
                    {
                        this.LastItemEntered = currentItemEntered;
                        this.Timer.Stop();
                        this.Timer.Start();
                    }
                }
                else
                {
                    //is that someone has moved the mouse outside the bounds 
                    //of an item so remove the previous tool tip
                    this.ToolTip.SetToolTip(this, string.Empty);
                    // Clearing LastItemEntered makes re-entering the same row count as a new entry
                    // and restart the timer.
                    this.LastItemEntered = null;
                }
            }
            else
            {
                this.ToolTip.SetToolTip(this, string.Empty);
                this.LastItemEntered = null;
            }
        }
        #endregion
        #region Timer
        /// <summary>
        /// Runs one second after the mouse enters a row; the timer is stopped first, so it fires
        /// once per entry unless restarted below.
        /// </summary>
        private void Timer_Tick(object sender, System.EventArgs e)
        {
            if (this.UserInterfaceOptions.DisplayToolTips)
            {
                this.Timer.Stop();

                // The tick can arrive after the control has been disposed; in that case nothing
                // touches the control.
                if (this.IsDisposed)
                {
                    //do nothing
                }
                else
                {
                    // The cursor is read again here because the pointer may have moved since the
                    // timer started.
                    Point pt = this.PointToClient(System.Windows.Forms.Cursor.Position);
                    ListViewItem currentItemEntered = this.GetItemAt(pt.X, pt.Y);

                    // Pointer still on the row that started the timer: the tooltip for that row is
                    // shown.
                    if (currentItemEntered == LastItemEntered &&
                        currentItemEntered != null)
                    {
                        this.SetToolTip(this.LastItemEntered);
                    }
                    else if (currentItemEntered != LastItemEntered && currentItemEntered != null)
                    {
                        // Pointer has moved onto another row with no MouseMove in between: that
                        // row is recorded and given a full second of its own.
                        this.LastItemEntered = currentItemEntered;
                        this.Timer.Start();
                    }
                    else if (currentItemEntered == null)
                    {
                        // Pointer is over no row: nothing is shown and tracking is reset.
                        this.Timer.Stop();
                        this.LastItemEntered = null;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Subclasses add their columns here; InitializeListView calls it after clearing columns
        /// and rows.
        /// </summary>
        protected abstract void AddListViewColumns();
        /// <summary>
        /// Called with true after a column click and with false from InitializeColumns and
        /// RefreshControl; GetCurrentSortOrder and GetNextSortOrder are there to read and flip the
        /// stored direction.
        /// </summary>
        protected abstract void Sort(bool nextSortOrder);
        /// <summary>
        /// Supplies the empty collection that SelectedObjects fills with the selected rows'
        /// objects.
        /// </summary>
        protected abstract ICollectionBase NewCollection();
        /// <summary>
        /// Column that InitializeColumnSortOrders makes current each time the columns are rebuilt.
        /// </summary>
        protected abstract int DefaultCurrentSortColumnIndex { get; }
        #endregion

        #region Virtual Methods
        /// <summary>
        /// The collection and both option objects are stored before any column or row work, because
        /// RefreshListView and the handlers read them through the properties.
        /// </summary>
        public virtual void BindTo(ICollectionBase collectionBase, IUserOptions userOptions, IUserInterfaceOptions userInterfaceOptions, bool initializeColumns)
        {
            this.m_collectionBase = collectionBase;
            this.m_userOptions = userOptions;
            this.m_userInterfaceOptions = userInterfaceOptions;

            if (initializeColumns)
            {
                this.InitializeColumns();
            }

            // Rows are rebuilt even when initializeColumns is false, so the existing columns are
            // reused for the new collection.
            this.RefreshListView();
        }

        /// <summary>
        /// Order matters: InitializeListView creates the columns and their sort-order entries, the
        /// width snapshot is taken from those new columns, and Sort(false) then runs with the sort
        /// state already in place.
        /// </summary>
        public void InitializeColumns()
        {
            this.InitializeListView();
            this.RefreshColumnWidthsMap();
            this.Sort(false);
        }

        /// <summary>
        /// The selected object is captured before sorting because rows may change position;
        /// RefreshListView first restores the old index, then SelectedObject reselects the same
        /// object wherever it now sits.
        /// </summary>
        public void RefreshControl()
        {
            IPersistableObject persistableObject = this.SelectedObject;
            this.Sort(false);
            this.RefreshListView();
            this.SelectedObject = persistableObject;
        }

        /// <summary>
        /// Appends a row to the list only; CollectionBase is not changed, and ShouldDisplay is not
        /// checked here as it is in RefreshListView.
        /// </summary>
        public void AddAndSelectObject(IPersistableObject persistableObject)
        {
            ListViewItem listViewItem = NewListViewItem(persistableObject);

            // The new row's index equals Items.Count before the add, so the colour follows the
            // same rule as in RefreshListView.
            if (UserInterfaceOptions.UseAlternatingRowBackcolor && MathLibrary.IsOdd(this.Items.Count))
            {
                listViewItem.BackColor = Color.FromArgb(UserInterfaceOptions.AlternatingRowBackColor);
            }
            
            this.Items.Add(listViewItem);
            this.SelectedObject = persistableObject;
        }

        /// <summary>
        /// Keeps the columns' current relative widths but stretches or shrinks them to fill the
        /// control: each width is its share of the old total times (Width - 20).
        /// </summary>
        public void AutoSizeColumns()
        {
            this.BeginUpdate();

            // With no columns there is nothing to size, and the snapshot total would be zero;
            // EndUpdate still runs so BeginUpdate stays paired.
            if (this.Columns.Count == 0)
            {
                this.EndUpdate();
                return;
            }

            this.RefreshColumnWidthsMap();

            foreach (ColumnHeader column in this.Columns)
            {
                column.Width = GetColumnWidth(column.Text);
            }

            this.EndUpdate();
        }

        /// <summary>
        /// Widths are returned in Columns index order, one int per column.
        /// </summary>
        public ArrayList GetActualColumnWidths()
        {
            ArrayList columnWidths = new ArrayList();
            foreach (ColumnHeader column in this.Columns)
            {
                columnWidths.Add(column.Width);
            }
            return columnWidths;
        }

        public void SetInitialColumnWidths(ArrayList columnWidths)
        {
            // The list is stored as given, not copied, so later changes by the caller show through
            // InitialColumnWidths.
            m_initialColumnWidths = columnWidths;
        }
        #endregion

        #region Public Properties
        public string CurrentSortColumnHeader
        {
            get
            {
                // Indexes Columns directly, so this throws when there are no columns or the index
                // is out of range.
                return this.Columns[this.CurrentSortColumnIndex].Text;
            }
        }

        public SortOrder CurrentSortOrder
        {
            get
            {
                return this.GetCurrentSortOrder();
            }
        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            // Clears the component list and detaches the timer and control handlers before the
            // base class disposes the window.
            this.ComponentCollection.Clear();
            this.Timer.Tick -= new EventHandler(Timer_Tick);
            this.DisposeEvents();
            base.Dispose(disposing);
        }
        /// <summary>
        /// The object goes in Tag, which SelectedObject, SelectedObjects and the tooltip all read
        /// back; the label's non-printable characters become spaces so the row text stays on one
        /// line. Subclasses override this to add sub-items.
        /// </summary>
        protected virtual ListViewItemEx NewListViewItem(IPersistableObject persistableObject)
        {
            ListViewItemEx listViewItem = new ListViewItemEx();

            listViewItem.Tag = persistableObject;
            listViewItem.Text = StringLibrary.ReplaceNonPrintableCharacters(persistableObject.Label, " ");

            return listViewItem;
        }

        protected SortOrder GetCurrentSortOrder()
        {
            // Reads the stored direction for the current column; the stored entries exist only
            // after InitializeColumnSortOrders has run.
            return (SortOrder)this.ColumnSortOrders[CurrentSortColumnIndex];
        }

        /// <summary>
        /// Flips the current column's direction and stores it, so the next click on the same column
        /// reverses again: Ascending becomes Descending, and anything else becomes Ascending.
        /// </summary>
        protected SortOrder GetNextSortOrder()
        {
            if (this.GetCurrentSortOrder() == SortOrder.Ascending)
            {
                this.ColumnSortOrders[CurrentSortColumnIndex] = SortOrder.Descending;
                return SortOrder.Descending;
            }

            this.ColumnSortOrders[CurrentSortColumnIndex] = SortOrder.Ascending;
            return SortOrder.Ascending;
        }

        protected void InitializeListView()
        {
            // Columns and rows are cleared before AddListViewColumns so that calling this again
            // does not duplicate columns.
            this.Columns.Clear();
            this.Items.Clear();
            this.AddListViewColumns();
            this.InitializeColumnSortOrders();
        }

        /// <summary>
        /// Rebuilds every row from CollectionBase inside BeginUpdate/EndUpdate so the list repaints
        /// once, then tries to keep the previously selected row index.
        /// </summary>
        protected void RefreshListView()
        {
            this.BeginUpdate();
            // SelectedIndex is -1 when none or several rows are selected, so a multi-row selection
            // is lost and the first branch below selects row 0.
            int selectedIndex = this.SelectedIndex;
            this.Items.Clear();
            for (int i = 0; i < this.CollectionBase.Count; i++)
            {
                ListViewItemEx listViewItem = NewListViewItem(this.CollectionBase.GetByIndex(i));

                // Objects whose item reports ShouldDisplay as false get no row, so row indexes can
                // differ from collection indexes.
                if (listViewItem.ShouldDisplay)
                {
                    // Items.Count before the add is the new row's index, so the colour alternates
                    // over shown rows even when some objects are skipped.
                    if (UserInterfaceOptions.UseAlternatingRowBackcolor && MathLibrary.IsOdd(Items.Count))
                    {
                        listViewItem.BackColor = Color.FromArgb(UserInterfaceOptions.AlternatingRowBackColor);
                    }
                    this.Items.Add(listViewItem);
                }
            }

            // With nothing selected before, the first row is selected as long as the collection is
            // not empty.
            if (selectedIndex == -1 && this.CollectionBase.Count > 0)
            {
                this.SelectedIndex = 0;
            }

            // The old index is kept when the collection still has more objects than that index;
            // e.g. 5 objects with row 2 selected gives row 2 again.
            if (this.CollectionBase.Count > selectedIndex && selectedIndex != -1)
            {
                this.SelectedIndex = selectedIndex;
            }
            else if (this.CollectionBase.Count > 0 && selectedIndex != -1)
            {
                // When the collection shrank past the old index, the row before it is chosen: 5
                // objects with row 4 selected, one removed, gives row 3. The setter ignores an
                // index that has no row.
                selectedIndex = selectedIndex - 1;
                this.SelectedIndex = selectedIndex;
            }
            this.EndUpdate();
        }

        protected int GetColumnWidth(string label)
        {
            // Example: snapshot widths 100 and 300 (total 400) on a control 820 wide give (820 -
            // 20) × 0.25 = 200 and × 0.75 = 600.
            return (int)(this.GetColumnWidthProportion(label) * (this.Width - 20));
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Builds one line per sub-item in the form "Header: value", joined by "\n"; e.g. columns
        /// Name and Size give "Name: label\nSize: 10".
        /// </summary>
        private void SetToolTip(ListViewItem listViewItem)
        {
            int index = 0;
            string toolTip = string.Empty;

            foreach (ListViewItem.ListViewSubItem subItem in listViewItem.SubItems)
            {
                if (index > 0)
                {
                    toolTip += "\n";
                    toolTip += this.Columns[index].Text + ": " + subItem.Text;
                }
                else
                {
                    // The first line uses the object's Label as it is, not the row text, which has
                    // had non-printable characters replaced.
                    toolTip += this.Columns[index].Text + ": " + ((IPersistableObject)listViewItem.Tag).Label;
                }
                index++;
            }

            this.ToolTip.SetToolTip(this, toolTip);
        }

        /// <summary>
        /// Text of 250 characters or fewer comes back unchanged; longer text is cut into
        /// 250-character pieces joined by CRLF, e.g. 600 characters give pieces of 250, 250 and
        /// 100.
        /// </summary>
        private string AdjustTextLength(string text)
        {
            if (text.Length == 0)
            {
                return string.Empty;
            }
            else if (text.Length <= 250)
            {
                return text;
            }

            string sText = string.Empty;
            int start = 0;
            int length = text.Length;
            int sublength = 0;
            do
            {
                sublength = Math.Min(250, length);
                sText += text.Substring(start, sublength);
                if (length > 250)
                {
                    sText += "\r\n";
                }
                start += 250;
                length -= 250;

            }
            while (length > 0);

            return sText;
        }

        private void InitializeEvents()
        {
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CollectionListViewBase_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CollectionListViewBase_KeyUp);
            this.ColumnClick += new ColumnClickEventHandler(this.CollectionListViewBase_ColumnClick);
            this.MouseMove += new MouseEventHandler(CollectionListViewBase_MouseMove);
        }

        /// <summary>
        /// Each removal builds a new delegate for the same method on this instance, which matches
        /// the one added in InitializeEvents and so removes it.
        /// </summary>
        private void DisposeEvents()
        {
            this.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.CollectionListViewBase_KeyDown);
            this.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.CollectionListViewBase_KeyUp);
            this.ColumnClick -= new ColumnClickEventHandler(this.CollectionListViewBase_ColumnClick);
            this.MouseMove -= new MouseEventHandler(CollectionListViewBase_MouseMove);
        }
        #endregion

        #region Private OnEventNames
        /// <summary>
        /// Raised with this control as sender and a new empty EventArgs; nothing happens when there
        /// are no subscribers.
        /// </summary>
        private void OnSaveShortCutPressed()
        {
            // if there are no event subscribers, then this value will be null
            if (this.m_saveShortCutPressed != null)
            {
                this.m_saveShortCutPressed(this, new EventArgs());
            }
        }
        private void OnNewShortCutPressed()
        {
            // if there are no event subscribers, then this value will be null
            if (this.m_newShortCutPressed != null)
            {
                this.m_newShortCutPressed(this, new EventArgs());
            }
        }
        private void OnEditShortCutPressed()
        {
            // if there are no event subscribers, then this value will be null
            if (this.m_editShortCutPressed != null)
            {
                this.m_editShortCutPressed(this, new EventArgs());
            }
        }
        private void OnDeleteShortCutPressed()
        {
            // if there are no event subscribers, then this value will be null
            if (this.m_deleteShortCutPressed != null)
            {
                this.m_deleteShortCutPressed(this, new EventArgs());
            }
        }
        private void OnSelectAllShortCutPressed()
        {
            // if there are no event subscribers, then this value will be null
            if (this.m_selectAllShortCutPressed != null)
            {
                this.m_selectAllShortCutPressed(this, new EventArgs());
            }
        }
        private void OnSortChanged()
        {
            // if there are no event subscribers, then this value will be null
            if (this.m_sortChanged != null)
            {
                this.m_sortChanged(this, new EventArgs());
            }
        }
        #endregion

        #region CopyToClipboard
        /// <summary>
        /// Each selected object's ToString is written followed by CRLF, so an empty selection puts
        /// an empty string on the clipboard.
        /// </summary>
        public void ExecuteCopySelectedRowsToClipboardCommand()
        {
            ICollectionBase selectedObjects = this.SelectedObjects;
            string dataObject = string.Empty;
            foreach (object item in (IEnumerable)selectedObjects)
            {
                dataObject = dataObject + item.ToString() + "\r\n";
            }
            try
            {
                // Passing true asks the clipboard to keep the text after the application exits;
                // any failure, such as the clipboard being in use, ends in the error message
                // below.
                System.Windows.Forms.Clipboard.SetDataObject(dataObject, true);
            }
            catch
            {
                MessageBox.Show("Copy to clipboard failed. Please try again.", "Copy to Clipboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region TableColumn Metadata
        private void InitializeColumnSortOrders()
        {
            // A new list is built on every column rebuild, so all sort directions start over as
            // Ascending.
            m_columnSortOrders = new ArrayList();

            for (int i = 0; i <= this.Columns.Count; i++)
            {
                this.ColumnSortOrders.Add(SortOrder.Ascending);
            }

            // Resets the current column to the subclass default so it refers to a column of the
            // new set.
            this.CurrentSortColumnIndex = DefaultCurrentSortColumnIndex;
        }

        /// <summary>
        /// Snapshot of the current widths keyed by header text; two columns with the same header
        /// text make Hashtable.Add throw.
        /// </summary>
        private void RefreshColumnWidthsMap()
        {
            this.ColumnWidthsMap.Clear();
            this.TotalColumnsWidth = 0;

            foreach (ColumnHeader column in this.Columns)
            {
                this.TotalColumnsWidth += column.Width;
                this.ColumnWidthsMap.Add(column.Text, column.Width);
            }
        }

        private float GetColumnWidthProportion(string label)
        {
            // Looks up the width by header text and divides by the snapshot total;
            // RefreshColumnWidthsMap must run first, or the label is missing from the map.
            return (float)((int)this.ColumnWidthsMap[label]) / (float)this.TotalColumnsWidth;
        }
        #endregion

        #region Public Object Properties
        /// <summary>
        /// Returns the first selected row's object, or null when nothing is selected.
        /// </summary>
        public IPersistableObject SelectedObject
        {
            get
            {
                if (this.SelectedItems.Count > 0)
                {
                    return (IPersistableObject)this.SelectedItems[0].Tag;
                }

                return null;
            }
            set
            {
                // The setter clears the current selection, then selects and focuses the first row
                // whose object Equals the value; if no row matches, nothing stays selected.
                this.SelectedItems.Clear();

                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (((IPersistableObject)this.Items[i].Tag).Equals(value))
                    {
                        this.Items[i].Selected = true;
                        this.Items[i].Focused = true;
                        break;
                    }
                }
            }
        }

        public ICollectionBase SelectedObjects
        {
            get
            {
                // Uses the subclass collection type, and adds objects in SelectedItems order; with
                // nothing selected the collection is empty but not null.
                ICollectionBase selectedObjectsList = this.NewCollection();

                if (this.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem selectedItem in this.SelectedItems)
                    {
                        selectedObjectsList.Add((IPersistableObject)selectedItem.Tag);
                    }
                }

                return selectedObjectsList;
            }
        }

        public int SelectedIndex
        {
            //returns -1 if more than one row/ collection item selected, or zero rows selected
            get
            {
                if (this.SelectedIndices.Count == 1)
                {
                    return this.SelectedIndices[0];
                }
                return -1;
            }
            // Negative or out-of-range values are ignored, and other selected rows stay selected,
            // since nothing is deselected here.
            set
            {
                if (value >= 0)
                {
                    if (this.Items.Count > value)
                    {
                        this.Items[value].Selected = true;
                        this.Items[value].Focused = true;
                    }
                }
            }
        }

        protected int CurrentSortColumnIndex
        {
            get
            {
                return m_currentSortColumnIndex;
            }
            set
            {
                m_currentSortColumnIndex = value;
            }
        }
        #endregion

        #region Private and Protected Properties
        /// <summary>
        /// Throws until SetInitialColumnWidths has been called.
        /// </summary>
        protected ArrayList InitialColumnWidths
        {
            get
            {
                if (m_initialColumnWidths == null)
                {
                    throw new NullReferenceException("Must set this property before accessing it.");
                }
                return this.m_initialColumnWidths;
            }
        }

        protected IUserInterfaceOptions UserInterfaceOptions
        {
            get
            {
                return this.m_userInterfaceOptions;
            }
        }

        protected ICollectionBase CollectionBase
        {
            get
            {
                return this.m_collectionBase;
            }
        }

        private IUserOptions UserOptions
        {
            get
            {
                return this.m_userOptions;
            }
        }
        private ArrayList ColumnSortOrders
        {
            get
            {
                return this.m_columnSortOrders;
            }
        }
        /// <summary>
        /// The following properties create their objects on first access, so the fields are never
        /// read while still null.
        /// </summary>
        private Hashtable ColumnWidthsMap
        {
            get
            {
                if (this.m_columnWidthsMap == null)
                {
                    this.m_columnWidthsMap = new Hashtable();
                }
                return this.m_columnWidthsMap;
            }
        }
        private IList ComponentCollection
        {
            get
            {
                if (this.m_componentCollection == null)
                {
                    this.m_componentCollection = new ArrayList();
                }
                return this.m_componentCollection;
            }
        }
        private ToolTip ToolTip
        {
            get
            {
                if (this.m_toolTip == null)
                {
                    // Passing this control as container adds the ToolTip to ComponentCollection
                    // through IContainer.Add.
                    this.m_toolTip = new ToolTip(this);
                }
                return this.m_toolTip;
            }
        }
        private ListViewItem LastItemEntered
        {
            get
            {
                return this.m_lastItemEntered;
            }
            set
            {
                this.m_lastItemEntered = value;
            }
        }
        private Timer Timer
        {
            get
            {
                if (this.m_timer == null)
                {
                    // Created once with a one-second interval and this control as its container;
                    // Dispose removes the same Tick handler.
                    this.m_timer = new Timer(this);
                    this.m_timer.Interval = 1000;
                    this.m_timer.Tick += new EventHandler(Timer_Tick);
                }
                return this.m_timer;
            }
        }
        private int TotalColumnsWidth
        {
            get
            {
                return this.m_totalColumnsWidth;
            }
            set
            {
                this.m_totalColumnsWidth = value;
            }
        }
        #endregion
    }
}
