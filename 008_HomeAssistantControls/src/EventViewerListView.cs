using System.Windows.Forms;
using HomeAssistantLibrary;

namespace HomeAssistantControls
{
    /// <summary>
    /// List of the events that a viewer form shows (reminders or a calendar day), which may come
    /// from several event managers, so each row also names its event type.
    /// </summary>
    public class EventViewerListView : EventCollectionListViewBase
    {
        #region ColumnLabels Nested Type

        private struct ColumnLabels
        {
            public const string EventLabel = "Event Label";
            public const string Type = "Type";
            public const string NextDate = "Next Date";
        }

        #endregion

        #region Properties

        /// <summary>
        /// True in the reminders window, false in the calendar.
        /// </summary>
        public bool IsEventViewerForm { get; set; }

        protected override int DefaultCurrentSortColumnIndex => 2;

        #endregion

        #region Methods

        protected override void AddListViewColumns()
        {
            Columns.Add(ColumnLabels.EventLabel, (int) InitialColumnWidths[0], HorizontalAlignment.Left);
            Columns.Add(ColumnLabels.Type, (int) InitialColumnWidths[1], HorizontalAlignment.Left);
            Columns.Add(ColumnLabels.NextDate, (int) InitialColumnWidths[2], HorizontalAlignment.Left);
        }

        /// <summary>
        /// As in EventManagerListView, an overdue event shows the date it was missed.
        /// </summary>
        protected override ListViewItemEx NewListViewItem(IPersistableObject persistableObject)
        {
            ListViewItemEx listViewItem = base.NewListViewItem(persistableObject);
            var currentEventSchedule = (IEventSchedule) persistableObject;

            listViewItem.SubItems.Add(((IEvent) persistableObject).Manager.SingularLabel);
            if (((IEventStatus) persistableObject).IsOverdue)
            {
                listViewItem.SubItems.Add((currentEventSchedule.IsRecurring ? currentEventSchedule.PreviousDate : currentEventSchedule.ReferenceDate).ToShortDateString());
                listViewItem.ForeColor = System.Drawing.Color.FromArgb(UserInterfaceOptions.OverdueEventForeColor);
            }
            else
            {
                listViewItem.SubItems.Add(currentEventSchedule.NextDate.ToShortDateString());
            }

            return listViewItem;
        }

        protected override EventSortField ColumnLabelToSortField(string columnLabel)
        {
            switch (columnLabel)
            {
                case ColumnLabels.Type:
                    return EventSortField.Type;
                case ColumnLabels.NextDate:
                    return EventSortField.NextDate;
                default:
                    return EventSortField.Label;
            }
        }

        #endregion
    }
}
