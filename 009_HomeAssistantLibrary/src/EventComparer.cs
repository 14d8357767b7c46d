/*
 * Orders events for non-generic sorts by one chosen field, comparing through a Comparer built on
 * the current culture so labels follow that culture's rules. When the chosen field ties, the two
 * events are ordered by label, and that tie-break stays ascending even for a descending sort,
 * because only a non-zero primary result is negated. Both arguments must be EventBase, otherwise
 * ArgumentException is thrown.
 */
using System;
using System.Collections;
using System.Globalization;

namespace HomeAssistantLibrary
{
	public class EventComparer : IComparer
	{
		private EventSortField m_sortField = EventSortField.Label;
		private SortOrder m_sortOrder = SortOrder.Ascending;
		
		public EventComparer(EventSortField sortField, SortOrder sortOrder)
		{
			m_sortField = sortField;
			m_sortOrder = sortOrder;
		}

        int IComparer.Compare(object x, object y)
        {
            IComparer comparer = new Comparer(CultureInfo.CurrentCulture);
            int result = 0;

            if (!(x is EventBase) || !(y is EventBase))
            {
                throw new System.ArgumentException("EventComparer must compare EventBase objects.");
            }

            EventBase eventObject1 = (EventBase)x;
            EventBase eventObject2 = (EventBase)y;

            switch (m_sortField)
            {
                case EventSortField.Label:
                    {
                        result = comparer.Compare(eventObject1.Label, eventObject2.Label);
                        break;
                    }
                case EventSortField.NoticePeriod:
                    {
                        result = comparer.Compare(eventObject1.NoticePeriod, eventObject2.NoticePeriod);
                        break;
                    }
                // Recurrence sorts by the enum's underlying integer value.
                case EventSortField.Recurrence:
                    {
                        int interval1 = (int)eventObject1.RecurrenceInterval;
                        int interval2 = (int)eventObject2.RecurrenceInterval;

                        result = comparer.Compare(interval1, interval2);
                        break;
                    }
                // Overdue events are placed by the occurrence they missed rather than by their
                // next date.
                case EventSortField.NextDate:
                    {
                        DateTime date1 = this.GetSortDate(eventObject1);
                        DateTime date2 = this.GetSortDate(eventObject2);

                        result = comparer.Compare(date1, date2);
                        break;
                    }
                case EventSortField.Dismissed:
                    {
                        // Booleans compare false before true, so undismissed events come first in
                        // ascending order.
                        result = comparer.Compare(eventObject1.IsDismissed, eventObject2.IsDismissed);
                        break;
                    }
                case EventSortField.IsPublic:
                    {
                        result = comparer.Compare(eventObject1.IsPublic, eventObject2.IsPublic);
                        break;
                    }
                case EventSortField.Type:
                    {
                        result = comparer.Compare(eventObject1.Manager.EventManagerType, eventObject2.Manager.EventManagerType);
                        break;
                    }
                case EventSortField.DaysToGo:
                    {
                        result = comparer.Compare(eventObject1.DaysToGo, eventObject2.DaysToGo);
                        break;
                    }
                case EventSortField.Count:
                    {
                        // Only yearly events have a count; non-yearly events sort before yearly ones,
                        // and two non-yearly events compare equal and fall through to the label order.
                        if (eventObject1 is IYearlyEvent && eventObject2 is IYearlyEvent)
                        {
                            IYearlyEvent yearlyEvent1 = (IYearlyEvent)eventObject1;
                            IYearlyEvent yearlyEvent2 = (IYearlyEvent)eventObject2;

                            result = comparer.Compare(yearlyEvent1.Count, yearlyEvent2.Count);
                        }
                        else if (eventObject1 is IYearlyEvent)
                        {
                            result = 1;
                        }
                        else if (eventObject2 is IYearlyEvent)
                        {
                            result = -1;
                        }

                        break;
                    }
            }

            // A sort field with no case above leaves result at 0, so those events sort by label
            // alone.
            if (result == 0)
            {
                // Further sort any items that appear to be the same by the label to ensure further 
                // order is maintained.
                result = comparer.Compare(eventObject1.Label, eventObject2.Label);
            }
            else if (m_sortOrder == SortOrder.Descending)
            {
                result = -result;
            }

            return result;
        }

        private DateTime GetSortDate(EventBase eventObject)
        {
            if (eventObject.IsOverdue)
            {
                return eventObject.PreviousDate;
            }
            else
            {
                return eventObject.NextDate;
            }
        }
	}
}
