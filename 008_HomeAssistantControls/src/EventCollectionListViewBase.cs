using HomeAssistantLibrary;

namespace HomeAssistantControls
{
    /// <summary>
    /// List of the events of an event collection; the events' counterpart of TaskManagerListView.
    /// Derived lists name their columns and map each header to the field it sorts by.
    /// </summary>
    public abstract class EventCollectionListViewBase : CollectionListViewBase
    {
        #region Properties

        public IEvent SelectedEvent
        {
            get => (IEvent) SelectedObject;
            set => SelectedObject = value;
        }

        public EventCollection SelectedEvents => (EventCollection) SelectedObjects;

        protected IEventCollection EventCollection => (IEventCollection) CollectionBase;

        #endregion

        #region Methods

        public void AddAndSelectEvent(IEvent eventObject)
        {
            AddAndSelectObject(eventObject);
        }

        protected abstract EventSortField ColumnLabelToSortField(string columnLabel);

        protected override ICollectionBase NewCollection()
        {
            return new EventCollection();
        }

        /// <summary>
        /// Passing true advances to the next sort order; passing false reapplies the current order
        /// to the same column.
        /// </summary>
        protected override void Sort(bool nextSortOrder)
        {
            EventSortField eventSortField = ColumnLabelToSortField(Columns[CurrentSortColumnIndex].Text);
            EventCollection.Sort(eventSortField, nextSortOrder ? GetNextSortOrder() : GetCurrentSortOrder());
        }

        #endregion
    }
}
