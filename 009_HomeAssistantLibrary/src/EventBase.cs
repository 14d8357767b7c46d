/*
 * Holds the schedule state shared by events (reference date, recurrence interval, notice period,
 * public flag, dismissed date and owning manager) and works out every status from it on each read,
 * using DateTime.Today and the GetPreviousDate and GetNextDate that subclasses supply. Nothing is
 * cached, so NextDate, IsOverdue, DaysToGo and the reminder flags can change from one day to the
 * next without any write. Dismissal is kept as a date: an event counts as dismissed while that
 * date is later than the previous occurrence, and the ReferenceDate and RecurrenceInterval setters
 * clear it. The reminder rules also read the owning manager's user options.
 */
using System;
using System.Resources;
using WELBELIX.TaskScheduler;
using WELBELIX.CommonLibrary;
using WELBELIX.MenuFacade;

namespace HomeAssistantLibrary
{
    public abstract class EventBase: PersistableObject, IEvent
	{
		// Instance variables
        protected bool m_isPublic = false;
		private int m_noticePeriod = 0;
		private RecurrenceInterval m_recurrenceInterval = RecurrenceInterval.None;
		private DateTime m_referenceDate = DateTime.MinValue;
        protected DateTime m_dismissedDate = DateTime.MinValue;
        private IEventManager m_eventManager = null;

		public EventBase(IEventManager eventManager)
		{
            m_eventManager = eventManager;
			// Set the reference date to today
			this.ReferenceDate = DateTime.Today;
		}

        #region Public Instance Properties

        public bool IsPublic
        {
            get { return m_isPublic; }
            set
            {
                if (m_isPublic != value)
                {
                    // Reset the guid to a new guid as this is a new event.
                    m_guid = System.Guid.NewGuid().ToString();
                    // Reset the version back to 0 as this is a new event.
                    m_version = 0;
                    m_isPublic = value;
                    // This event has not been synchronized
                    this.HasBeenSynchronized = false;
                    // Make the item as being dirty.
                    MakeDirty(true);
                }
            }
        }

        public IEventManager Manager
        {
            get { return m_eventManager; }
        }
		
		public bool ShouldShowReminder
		{
			get
			{
				// Shows when the next date falls inside the notice window or the event is overdue,
				// and only if IsValidForReminder allows it; with a notice of 3 days, a next date
				// two days away passes because today + 3 is on or after it.
				if (DateTime.Compare((DateTime.Today).AddDays(this.NoticePeriod), this.NextDate) >= 0 || this.IsOverdue == true)
				{
					if (this.IsValidForReminder == true)
					{
						return true;
					}
				}

				return false;
			}
		}

		public DateTime ReferenceDate
        {
            get {return m_referenceDate;}
			set
			{
                if (m_referenceDate != value)
                {
			        // Set this object as being dirty.
			        MakeDirty(true);

			        // Set the reference date value
			        m_referenceDate = value;

                    this.IsDismissed = false;
                }
			}
		}

		public int NoticePeriod
        {
            get { return m_noticePeriod; }
			set
			{
                if (m_noticePeriod != value)
                {
			        // Set this object as being dirty.
			        MakeDirty(true);

			        // Set the value of the notice period.
			        m_noticePeriod = value;
                }
			}
		}

		public virtual RecurrenceInterval RecurrenceInterval 
		{
			get {return m_recurrenceInterval;}
			set 
            {
                if (m_recurrenceInterval != value)
                {
                    // Set this object as being dirty.
                    MakeDirty(true);

				    // Set the value in the property.
				    m_recurrenceInterval = value;

                    this.IsDismissed = false;
                }
			}
		}

		public DateTime NextDate 
		{
			get {return GetNextDate();}
		}

		public DateTime PreviousDate
		{
			get {return GetPreviousDate();}
		}

		public bool IsRecurring
		{
			get {return this.RecurrenceInterval != RecurrenceInterval.None;}
		}

        public int DaysToGo
        {
            get
            {
                // Expired events report Int32.MinValue, which places them before every other value
                // in an ascending DaysToGo order.
                if (this.IsExpired)
				{
					return Int32.MinValue;
				}
				else if (this.IsOverdue)
				{
					// Overdue events are measured against the missed occurrence, or ReferenceDate
					// when not recurring, instead of the next one.
					if (this.RecurrenceInterval != RecurrenceInterval.None)
					{
                        return DateCalculator.DateDifferenceInDays(DateTime.Today, this.PreviousDate) + 1;
					}
					else
					{
                        return DateCalculator.DateDifferenceInDays(DateTime.Today, this.ReferenceDate) + 1;
					}
				}
				else
				{
                    return DateCalculator.DateDifferenceInDays(DateTime.Today, this.NextDate) - 1;
				}
            }
        }

		public bool IsValidForReminder
		{
			get
			{
                // With overdue reminders enabled, only a dismissed event that is not overdue is
                // held back; with them disabled, any overdue or dismissed event is. Manager and
                // its Owner must be set for the options to be read.
                if (this.Manager.Owner.UserOptions.DisplayRemindersForOverdueEvents == true)
				{
					if (this.IsOverdue == false && this.IsDismissed == true)
					{
						return false;
					}
				}
				else
				{
					if (this.IsOverdue == true || this.IsDismissed == true)
					{
						return false;
					}
				}

				return true;
			}
		}

		public bool IsExpired
		{
			get
			{
				// A one-off event expires once dismissed; recurring events never expire.
				if (this.IsRecurring == false && this.IsDismissed == true)
				{
					return true;
				}

				return false;
			}
		}

		public bool IsOverdue
		{
			get
			{
				// The checks run in order: a past, undismissed one-off event is overdue; any
				// dismissed event is not; an event whose next date is inside the notice window is
				// not, so an upcoming reminder takes precedence; otherwise a past previous
				// occurrence counts only if DismissedDate is earlier.
				if (DateTime.Compare(DateTime.Today, this.ReferenceDate) > 0 && this.IsRecurring == false && this.IsDismissed == false)
				{
					return true;
				}
				else if (this.IsDismissed == true)
				{
					return false;
				}
				else if (DateTime.Compare(DateTime.Today.AddDays(this.NoticePeriod), this.NextDate) >= 0)
				{
					return false;
				}
				else if (this.PreviousDate < DateTime.Today)
				{
					// Strictly earlier, because clearing IsDismissed stores exactly PreviousDate,
					// so an event un-dismissed during the current period is not reported overdue
					// for it.
					if (this.DismissedDate < this.PreviousDate)
					{
						return true;
					}
				}

				return false;
			}
		}

		public bool IsDismissed
		{
			get
			{
				// Dismissed while DismissedDate is later than the previous occurrence; once time
				// moves on and PreviousDate reaches that date, the dismissal lapses without any
				// write.
				if (DateTime.Compare(this.DismissedDate, this.PreviousDate) > 0)
				{
					return true;
				}

				return false;
			}
			set
			{
				if (value == true)
				{
					if (this.IsDismissed == false)
					{
						// Set this object as being dirty.
						MakeDirty(true);

						// Stores the current NextDate before anything changes; after this,
						// NextDate itself skips one occurrence because the getter now reports
						// dismissed.
						m_dismissedDate = this.NextDate;
					}
				}
				else
				{
					DateTime previousDate = this.PreviousDate;

					if (this.DismissedDate != previousDate)
					{
						// Set this object as being dirty.
						MakeDirty(true);

						// Storing exactly PreviousDate makes the getter false without recording
						// any earlier date.
						m_dismissedDate = previousDate;
					}
				}
			}
		}

        public DateTime DismissedDate
        {
            get { return m_dismissedDate; }
        }
        #endregion

        #region Protected Instance Methods

		protected abstract DateTime GetNextDate();

		protected abstract DateTime GetPreviousDate();

		protected DateTime GetPreviousDateForRecurrenceIntervalInYears(int years)
		{
			DateTime today = DateTime.Today;

			if (today <= this.ReferenceDate)
			{
				return this.ReferenceDate.AddYears(-years);
			}
			else
			{
				DateTime date = this.ReferenceDate;

                if (date.Year < (today.Year - years))
                {
                    // Jumps whole periods close to today before stepping; with years 2 and a
                    // reference nine years back, it adds ((9 - 2) / 2) * 2 = 6 years, and the loop
                    // then moves on to reference + 8 because reference + 10 is not before today.
                    date = date.AddYears(((today.Year - date.Year - years) / years) * years);
                }

				while (date.AddYears(years) < today)
				{
					date = date.AddYears(years);
				}

				return date;
			}
		}

        protected DateTime GetNextDateForRecurrenceIntervalInYears(int years)
		{
            // Adds to the previous occurrence, or two periods when dismissed; AddYears turns 29
            // February into the 28th in non-leap years.
            if (this.IsDismissed)
            {
                return this.PreviousDate.AddYears(2*years);
            }
            else
            {
                return this.PreviousDate.AddYears(years);
            }
		}

        #endregion
	}
}
