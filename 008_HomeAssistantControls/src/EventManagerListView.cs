/*
 * Shows the events of one event manager as list rows, with columns for label, notice period,
 * recurrence, next date, days to go and public flag. A yearly manager adds a count column, and
 * developer mode adds twelve diagnostic columns. Three overrides of EventCollectionListViewBase
 * must stay in step: AddListViewColumns creates the headers, NewListViewItem appends one row's
 * sub-items in that same header order, and ColumnLabelToSortField maps a header's text back to a
 * sort field. Row font and colour follow the user interface options and each event's status.
 */
using System.Windows.Forms;
using HomeAssistantLibrary;

namespace HomeAssistantControls
{
    public class EventManagerListView : EventCollectionListViewBase
    {
        #region ColumnLabels Nested Type

        /// <summary>
        /// Header texts that ColumnLabelToSortField switches on. They must equal the literal
        /// strings passed to Columns.Add in AddListViewColumns; if one differs, sorting on that
        /// column falls back to Label.
        /// </summary>
        private struct ColumnLabels
        {
            public const string EventLabel = "Event Label";
            public const string NoticePeriod = "Notice Period";
            public const string Recurrence = "Recurrence";
            public const string NextDate = "Next Date";
            public const string IsPublic = "Public?";
            public const string DaysToGo = "Days To Go";
            public const string Version = "Version";
            public const string Guid = "Guid";
            public const string HasBeenSynchronized = "Has Been Synchronized";
            public const string IsDismissed = "Dismissed?";
            public const string DismissedDate = "Dismissed Date";
            /// <summary>
            /// Header of the developer column holding the raw NextDate, which can differ from the
            /// visible Next Date column when an event is overdue.
            /// </summary>
            public const string RealNextDate = "Next Date*";
            public const string ReferenceDate = "Reference Date";
            public const string PreviousDate = "Previous Date";
            public const string IsOverdue = "Overdue?";
            public const string IsExpired = "Expired?";
            public const string IsValidForReminder = "Valid For Reminder?";
            public const string ShouldShowReminder = "Should Show Reminder?";
        }

        #endregion

        public EventManagerListView()
        {
        }

        #region Properties

        /// <summary>
        /// Index 3 is "Next Date": the headers run Event Label 0, Notice Period 1, Recurrence 2,
        /// Next Date 3.
        /// </summary>
        protected override int DefaultCurrentSortColumnIndex => 3;

        /// <summary>
        /// An explicit cast, so it throws InvalidCastException if the bound collection does not
        /// implement IEventManager.
        /// </summary>
        private IEventManager EventManager => (IEventManager) EventCollection;

        #endregion

        #region Methods

        protected override void AddListViewColumns()
        {
            // Entries 0 to 6 of InitialColumnWidths size the seven standard columns in this order.
            // Each entry is unboxed to int, so it must hold an int.
            Columns.Add("Event Label", (int) InitialColumnWidths[0], HorizontalAlignment.Left);
            Columns.Add("Notice Period", (int) InitialColumnWidths[1], HorizontalAlignment.Left);
            Columns.Add("Recurrence", (int) InitialColumnWidths[2], HorizontalAlignment.Left);
            Columns.Add("Next Date", (int) InitialColumnWidths[3], HorizontalAlignment.Left);
            Columns.Add("Days To Go", (int) InitialColumnWidths[4], HorizontalAlignment.Left);
            Columns.Add("Public?", (int) InitialColumnWidths[5], HorizontalAlignment.Left);

            // The count column exists only for yearly managers, and its header text comes from the
            // manager's CountLabel. That is why ColumnLabelToSortField checks for it outside its
            // switch.
            if (EventManager is IYearlyEventManager)
            {
                Columns.Add(((IYearlyEventManager) EventManager).CountLabel, (int) InitialColumnWidths[6],
                    HorizontalAlignment.Left);
            }

            // Developer columns use fixed widths rather than InitialColumnWidths. Their order must
            // match the twelve sub-items that NewListViewItem appends in developer mode.
            if (EventManager.Owner.IsDeveloperMode)
            {
                Columns.Add("Reference Date", 100, HorizontalAlignment.Left);
                Columns.Add("Dismissed Date", 100, HorizontalAlignment.Left);
                Columns.Add("Next Date*", 100, HorizontalAlignment.Left);
                Columns.Add("Previous Date", 100, HorizontalAlignment.Left);
                Columns.Add("Dismissed?", 100, HorizontalAlignment.Left);
                Columns.Add("Overdue?", 100, HorizontalAlignment.Left);
                Columns.Add("Expired?", 100, HorizontalAlignment.Left);
                Columns.Add("Valid For Reminder?", 100, HorizontalAlignment.Left);
                Columns.Add("Should Show Reminder?", 100, HorizontalAlignment.Left);
                Columns.Add("Version", 100, HorizontalAlignment.Left);
                Columns.Add("Guid", 250, HorizontalAlignment.Left);
                Columns.Add("Has Been Synchronized", 100, HorizontalAlignment.Left);
            }
        }

        protected override ListViewItemEx NewListViewItem(IPersistableObject persistableObject)
        {
            // The sub-items added below fill the columns after the first, in the order
            // AddListViewColumns created them.
            ListViewItemEx listViewItem = base.NewListViewItem(persistableObject);

            // The same object is cast to IEvent, IEventSchedule, IEventStatus and, in developer
            // mode, ISynchronizableObject. It must implement all of them, or a cast throws
            // InvalidCastException.
            var currentEvent = (IEvent) persistableObject;

            // Bold applies only when the option is on and the event's ShouldShowReminder is true.
            // The new font is derived from the item's current font, with only its style changed.
            if (UserInterfaceOptions.DisplayBoldEvents && ((IEventSchedule) currentEvent).ShouldShowReminder)
            {
                listViewItem.Font = new System.Drawing.Font(listViewItem.Font, System.Drawing.FontStyle.Bold);
            }

            var currentEventSchedule = (IEventSchedule) persistableObject;

            listViewItem.SubItems.Add(currentEventSchedule.NoticePeriod.ToString());

            listViewItem.SubItems.Add(EnumerationText.RecurrenceIntervalToString(currentEventSchedule.RecurrenceInterval));

            var currentEventStatus = (IEventStatus) persistableObject;

            // An overdue event shows the date it was missed under "Next Date", not the upcoming
            // one: a recurring event's previous date, a one-off's own date.
            if (currentEventStatus.IsOverdue)
            {
                listViewItem.SubItems.Add((currentEventSchedule.IsRecurring ? currentEventSchedule.PreviousDate : currentEventSchedule.ReferenceDate).ToShortDateString());
            }
            else
            {
                listViewItem.SubItems.Add(currentEventSchedule.NextDate.ToShortDateString());
            }

            // An expired event shows the text "Expired" in the Days To Go column instead of a
            // number.
            if (currentEventStatus.IsExpired)
            {
                listViewItem.SubItems.Add("Expired");
            }
            else
            {
                listViewItem.SubItems.Add(currentEventSchedule.DaysToGo.ToString());
            }

            if (currentEvent.IsPublic)
            {
                listViewItem.SubItems.Add("Yes");
            }
            else
            {
                listViewItem.SubItems.Add("No");
            }

            // Adds the count only for yearly events. A count header exists only for a yearly
            // manager, so the two must agree for later sub-items to stay aligned.
            if (currentEvent is IYearlyEvent)
            {
                var currentYearlyEvent = (IYearlyEvent) persistableObject;
                listViewItem.SubItems.Add(currentYearlyEvent.Count.ToString());
            }

            // Colour precedence is due today, then overdue, then expired; otherwise the default
            // colour stays. For example, an event with DaysToGo 0 that is also overdue gets the
            // due-today colour. Option values are ARGB integers turned into colours by
            // Color.FromArgb.
            if (currentEventSchedule.DaysToGo == 0)
            {
                listViewItem.ForeColor = System.Drawing.Color.FromArgb(UserInterfaceOptions.DueTodayEventForeColor);
            }
            else if (currentEventStatus.IsOverdue)
            {
                listViewItem.ForeColor = System.Drawing.Color.FromArgb(UserInterfaceOptions.OverdueEventForeColor);
            }
            else if (currentEventStatus.IsExpired)
            {
                listViewItem.ForeColor = System.Drawing.Color.FromArgb(UserInterfaceOptions.ExpiredEventForeColor);
            }

            // These twelve sub-items follow the developer headers in the same order, from
            // Reference Date to Has Been Synchronized.
            if (EventManager.Owner.IsDeveloperMode)
            {
                var synchronizableObject = (ISynchronizableObject) persistableObject;

                listViewItem.SubItems.Add(currentEventSchedule.ReferenceDate.ToShortDateString());
                listViewItem.SubItems.Add(currentEventStatus.DismissedDate.ToShortDateString());
                listViewItem.SubItems.Add(currentEventSchedule.NextDate.ToShortDateString());
                listViewItem.SubItems.Add(currentEventSchedule.PreviousDate.ToShortDateString());
                listViewItem.SubItems.Add(currentEventStatus.IsDismissed.ToString());
                listViewItem.SubItems.Add(currentEventStatus.IsOverdue.ToString());
                listViewItem.SubItems.Add(currentEventStatus.IsExpired.ToString());
                listViewItem.SubItems.Add(currentEventStatus.IsValidForReminder.ToString());
                listViewItem.SubItems.Add(currentEventSchedule.ShouldShowReminder.ToString());
                listViewItem.SubItems.Add(synchronizableObject.Version.ToString());
                listViewItem.SubItems.Add(synchronizableObject.Guid.ToString());
                listViewItem.SubItems.Add(synchronizableObject.HasBeenSynchronized.ToString());
            }

            return listViewItem;
        }

        /// <summary>
        /// The fixed headers match through the ColumnLabels constants, and the count header is
        /// checked afterwards because its text comes from the manager. Anything else falls through
        /// to Label, including every developer column: "Guid", for instance, sorts by Label.
        /// </summary>
        protected override EventSortField ColumnLabelToSortField(string columnLabel)
        {
            switch (columnLabel)
            {
                case ColumnLabels.EventLabel:
                    return EventSortField.Label;
                case ColumnLabels.NoticePeriod:
                    return EventSortField.NoticePeriod;
                case ColumnLabels.Recurrence:
                    return EventSortField.Recurrence;
                case ColumnLabels.NextDate:
                    return EventSortField.NextDate;
                case ColumnLabels.IsPublic:
                    return EventSortField.IsPublic;
                case ColumnLabels.DaysToGo:
                    return EventSortField.DaysToGo;
            }

            if (EventManager is IYearlyEventManager &&
                columnLabel == ((IYearlyEventManager) EventManager).CountLabel)
            {
                return EventSortField.Count;
            }

            // Default
            return EventSortField.Label;
        }

        #endregion
    }
}
