/*
 * Models a schedule entry whose dates are worked out on demand. EventBase calls GetPreviousDate
 * and GetNextDate, which pick a step from RecurrenceInterval: a fixed number of days, months or
 * years, or a weekday rule such as a given weekday of a month. Previous dates come from
 * ReferenceDate and today's date. Next dates are the occurrence after the previous one, and while
 * the event is dismissed they skip one more occurrence. Each schedule setter marks the object
 * dirty and clears the dismissal. The same fields are written to a binary stream and to an
 * ArrayList memento.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary
{
	public class Event : EventBase, IRuleBasedEventSchedule
	{
		// Instance variables
		private RuleEveryValue m_ruleEveryValue = RuleEveryValue.First;
		private DayOfWeek m_ruleDayOfTheWeekValue = DayOfWeek.Monday;
		/// <summary>
		/// Month the rule applies in; EveryMonth means the current month, and any other value is
		/// cast to int and used as the month number passed to DateTime.
		/// </summary>
		private RuleMonthValue m_ruleMonthValue = RuleMonthValue.EveryMonth;

        public Event(IEventManager eventManager)
            : base(eventManager)
		{
		}

		/// <summary>
		/// Occurrence selector for rule-based schedules; a change marks the object dirty, while
		/// assigning the same value leaves both dirty and dismissed state untouched.
		/// </summary>
		public RuleEveryValue RuleEveryValue
		{
			get {return m_ruleEveryValue;}
			set
			{
                if (m_ruleEveryValue != value)
                {
			        // Set this object as being dirty.
			        MakeDirty(true);

			        // Set the value in the property
			        m_ruleEveryValue = value;

                    // The dismissal is cleared after the new value is stored, so the IsDismissed
                    // setter resets the dismissed date to the previous occurrence under the new
                    // rule rather than the old one.
                    this.IsDismissed = false;
                }
			}
		}

		public DayOfWeek RuleDayOfTheWeek
		{
			get {return m_ruleDayOfTheWeekValue;}
			set
			{
                if (m_ruleDayOfTheWeekValue != value)
                {
			        // Set this object as being dirty.
			        MakeDirty(true);

			        // Set the value in the property
			        m_ruleDayOfTheWeekValue = value;

                    this.IsDismissed = false;
                }
			}
		}

		public RuleMonthValue RuleMonthValue
		{
			get {return m_ruleMonthValue;}
			set
			{
                if (m_ruleMonthValue != value)
                {
			        // Set this object as being dirty.
			        MakeDirty(true);

			        // Set the value in the property
			        m_ruleMonthValue = value;

                    this.IsDismissed = false;
                }
			}
		}

        #region Public Instance Methods

		/// <summary>
		/// Reads the fields in the order Save writes them. The dismissed date is set last, because
		/// the schedule setters reset it.
		/// </summary>
		public override bool Load(BinaryReader binaryReader, int fileVersion)
		{
            try
            {
                this.Label = binaryReader.ReadString();
                m_guid = binaryReader.ReadString();
                m_version = binaryReader.ReadInt32();
                this.HasBeenSynchronized = binaryReader.ReadBoolean();
                // The guid, version and public flag are written to the fields directly, because
                // going through the IsPublic setter would replace the guid and zero the version
                // just read.
                m_isPublic = binaryReader.ReadBoolean();
                this.ReferenceDate = new DateTime(binaryReader.ReadInt64());
                this.NoticePeriod = binaryReader.ReadInt32();
                this.RecurrenceInterval = (RecurrenceInterval) binaryReader.ReadInt32();
                long dismissedDateTicks = binaryReader.ReadInt64();
                this.RuleEveryValue = (RuleEveryValue) binaryReader.ReadInt32();
                this.RuleDayOfTheWeek = (DayOfWeek) binaryReader.ReadInt32();
                this.RuleMonthValue = (RuleMonthValue) binaryReader.ReadInt32();
                m_dismissedDate = new DateTime(dismissedDateTicks);

                // The setters above marked the object dirty; clearing the flag makes a freshly
                // loaded event count as unchanged.
                MakeDirty(false);

                return true;
            }
            catch
            {
                // Any read failure, such as a truncated stream, returns false, and fields already
                // read keep their new values.
                return false;
            }
		}

		public override bool Save(BinaryWriter binaryWriter)
		{
            try
            {
			    // Base data goes first, then the fields in the order Load reads them, with enums
			    // written as ints and dates as tick counts.
			    base.Save(binaryWriter);

                binaryWriter.Write(this.Label);
                binaryWriter.Write(this.Guid);
                binaryWriter.Write(this.Version);
                binaryWriter.Write(this.HasBeenSynchronized);
                binaryWriter.Write(this.IsPublic);
			    binaryWriter.Write(this.ReferenceDate.Ticks);
                binaryWriter.Write(this.NoticePeriod);
                binaryWriter.Write((int) (this.RecurrenceInterval));
			    binaryWriter.Write(this.DismissedDate.Ticks);
			    binaryWriter.Write((int) (this.RuleEveryValue));
			    binaryWriter.Write((int) (this.RuleDayOfTheWeek));
			    binaryWriter.Write((int) (this.RuleMonthValue));

			    // Dirty is cleared only once every write has succeeded; if a write throws, the
			    // object stays dirty and false is returned.
			    MakeDirty(false);

                return true;
            }
            catch
            {
                return false;
            }
		}

		public override IMemento CreateMemento()
		{
            IMemento eventBaseMemento = base.CreateMemento();
            // The base memento's ArrayList is extended in place, so these seven values follow the
            // base entries; SetMemento reads them back from index 2 on, which holds only while the
            // base adds exactly two entries.
            ArrayList state = (ArrayList) eventBaseMemento.State;

            state.Add(this.IsPublic);
			state.Add(this.ReferenceDate);
			state.Add(this.NoticePeriod);
			state.Add(this.RecurrenceInterval);
			state.Add(this.RuleEveryValue);
			state.Add(this.RuleDayOfTheWeek);
			state.Add(this.RuleMonthValue);

			return eventBaseMemento;
		}

		public override void SetMemento(IMemento memento)
		{
			ArrayList state = (ArrayList) (memento.State);

            // Values go through the property setters, so each may mark the object dirty and clear
            // the dismissal; restoring a different IsPublic also issues a new guid and resets the
            // version to 0.
            this.IsPublic = (bool) (state[2]);
			this.ReferenceDate = (DateTime) (state[3]);
			this.NoticePeriod = (int) (state[4]);
			this.RecurrenceInterval = (RecurrenceInterval) (state[5]);
			this.RuleEveryValue = (RuleEveryValue) (state[6]);
			this.RuleDayOfTheWeek = (DayOfWeek) (state[7]);
			this.RuleMonthValue = (RuleMonthValue) (state[8]);

			base.SetMemento(memento);
		}

		public override String ToString()
		{
			string sep = "\t";
			string data;

			// Builds one tab-separated row: label, notice period, recurrence text, next date, days
			// to go, then Yes or No for dismissed and for public, with no tab after the last
			// column; an expired event prints Int32.MinValue as its days to go.
			data = this.Label + sep + 
                this.NoticePeriod + sep + 
                EnumerationText.RecurrenceIntervalToString(this.RecurrenceInterval) + sep + 
                this.NextDate.ToShortDateString() + sep + 
                this.DaysToGo + sep;

			if (this.IsDismissed)
			{
				data = data + "Yes" + sep;
			}
			else
			{
				data = data + "No" + sep;
			}

			if (this.IsPublic)
			{
				data = data + "Yes";
			}
			else
			{
				data = data + "No";
			}

			return data;
		}

		#endregion

		#region Protected Instance Methods

        protected override DateTime GetNextDate()
		{
			switch (this.RecurrenceInterval)
			{
				// With no recurrence the previous date is ReferenceDate minus one day, so this
				// yields ReferenceDate itself.
				case RecurrenceInterval.None:
				{
					return this.PreviousDate.AddDays(1);
				}
				case RecurrenceInterval.Daily:
				{
                    // A dismissed daily event skips one day: for example, with yesterday as the
                    // previous date, the next date is tomorrow instead of today.
                    if (this.IsDismissed)
                    {
                        return this.PreviousDate.AddDays(2);
                    }
                    else
                    {
                        return this.PreviousDate.AddDays(1);
                    }
				}
				case RecurrenceInterval.Weekly:
				{
					return this.GetNextDateForRecurrenceIntervalInDays(7);
				}
                case RecurrenceInterval.Fortnightly:
				{
					return this.GetNextDateForRecurrenceIntervalInDays(14);
				}
                case RecurrenceInterval.FourWeekly:
				{
					return this.GetNextDateForRecurrenceIntervalInDays(28);
				}
				case RecurrenceInterval.Monthly:
				{
					return this.GetNextDateForRecurrenceIntervalInMonths(1);
				}
                case RecurrenceInterval.BiMonthly:
				{
					return this.GetNextDateForRecurrenceIntervalInMonths(2);
				}
				case RecurrenceInterval.Quarterly:
				{
					return this.GetNextDateForRecurrenceIntervalInMonths(3);
				}
                case RecurrenceInterval.HalfYearly:
				{
					return this.GetNextDateForRecurrenceIntervalInMonths(6);
				}
				case RecurrenceInterval.Yearly:
				{
					return this.GetNextDateForRecurrenceIntervalInYears(1);
				}
				case RecurrenceInterval.RuleBased:
				{
					return this.GetRuleBasedNextDate();
				}
				default:
				{
					//Should never get here...
					throw new Exception("Unrecognized recurrence interval.");
				}
			}
		}

		protected override DateTime GetPreviousDate()
		{
			switch (this.RecurrenceInterval)
			{
				case RecurrenceInterval.None:
				{
					return this.ReferenceDate.AddDays(-1);
				}
				case RecurrenceInterval.Daily:
				{
					// On or before ReferenceDate the previous date is the day before it, so the
					// next date is ReferenceDate; after it, yesterday is the previous date and
					// today is the next.
					DateTime today = DateTime.Today;
	
					if (today <= this.ReferenceDate)
					{
						return this.ReferenceDate.AddDays(-1);
					}
					else
					{
						return today.AddDays(-1);
					}
				}
				case RecurrenceInterval.Weekly:
				{
					return this.GetPreviousDateForRecurrenceIntervalInDays(7);
				}
                case RecurrenceInterval.Fortnightly:
				{
					return this.GetPreviousDateForRecurrenceIntervalInDays(14);
				}
				case RecurrenceInterval.FourWeekly:
				{
					return this.GetPreviousDateForRecurrenceIntervalInDays(28);
				}
				case RecurrenceInterval.Monthly:
				{
					return this.GetPreviousDateForRecurrenceIntervalInMonths(1);
				}
                case RecurrenceInterval.BiMonthly:
				{
					return this.GetPreviousDateForRecurrenceIntervalInMonths(2);
				}
				case RecurrenceInterval.Quarterly:
				{
					return this.GetPreviousDateForRecurrenceIntervalInMonths(3);
				}
                case RecurrenceInterval.HalfYearly:
				{
					return this.GetPreviousDateForRecurrenceIntervalInMonths(6);
				}
				case RecurrenceInterval.Yearly:
				{
					return this.GetPreviousDateForRecurrenceIntervalInYears(1);
				}
				case RecurrenceInterval.RuleBased:
				{
					return this.GetRuleBasedPreviousDate();
				}
				default:
				{
					//Should never get here...
					throw new Exception("Unrecognized recurrence interval.");
				}
			}
		}

        #endregion

        #region Private Instance Methods

        /// <summary>
        /// Day-based steps add to the previous occurrence, and a dismissal skips one whole period:
        /// weekly with the previous occurrence three days ago gives four days ahead, or eleven when
        /// dismissed.
        /// </summary>
        private DateTime GetNextDateForRecurrenceIntervalInDays(int days)
		{
            if (this.IsDismissed)
            {
                return this.PreviousDate.AddDays(2 * days);
            }
            else
            {
                return this.PreviousDate.AddDays(days);
            }
		}

		/// <summary>
		/// Counts whole steps from ReferenceDate instead of adding to PreviousDate, so month-end
		/// clamping does not drift: with a reference on the 31st and monthly steps, an occurrence
		/// clamped to the 28th is followed by the 31st again.
		/// </summary>
		private DateTime GetNextDateForRecurrenceIntervalInMonths(int months)
		{
            int count = 0;
            // Stops at the first occurrence strictly after PreviousDate; when PreviousDate comes
            // before ReferenceDate the count stays 0 and ReferenceDate is returned, or the
            // occurrence after it when dismissed.
            while (this.ReferenceDate.AddMonths(count * months) <= this.PreviousDate)
            {
                count++;
            }

            if (this.IsDismissed)
            {
                return this.ReferenceDate.AddMonths((count + 1) * months);
            }
            else
            {
                return this.ReferenceDate.AddMonths(count * months);
            }
		}

		private DateTime GetPreviousDateForRecurrenceIntervalInDays(int days)
		{
			DateTime today = DateTime.Today;

			// On or before ReferenceDate the occurrence one period earlier is returned, so the
			// next date lands on ReferenceDate.
			if (today <= this.ReferenceDate)
			{
				return this.ReferenceDate.AddDays(-days);
			}
			else
			{
				DateTime date = this.ReferenceDate;
				// The jump of whole periods uses the day difference less two, and the loop below
				// only moves forward, so the jump must not pass the answer; for example, weekly
				// with a difference of 10 days gives mod 1 and date = reference + 7, and the loop
				// stops because reference + 14 is not before today.
				int modDays = DateCalculator.DateDifferenceInDays(date, today) - 2;
				int mod = modDays / days;

				if (mod > 0)
				{
					date = date.AddDays(mod * days);
				}

				// Strict less-than: an occurrence falling on today is not the previous date but
				// becomes the next date.
				while (date.AddDays(days) < today)
				{
					date = date.AddDays(days);
				}

				return date;
			}
		}

		/// <summary>
		/// Recomputes each candidate from ReferenceDate, as the next-date method does, and keeps
		/// the last one before today; if only ReferenceDate itself precedes today, it is returned.
		/// </summary>
		private DateTime GetPreviousDateForRecurrenceIntervalInMonths(int months)
		{
			DateTime today = DateTime.Today;

			if (today <= this.ReferenceDate)
			{
				return this.ReferenceDate.AddMonths(-months);
			}
			else
			{
				DateTime date = this.ReferenceDate;

				int count = 1;

				while (this.ReferenceDate.AddMonths(count * months) < today)
				{
					date = this.ReferenceDate.AddMonths(count * months);
					count++;
				}

				return date;
			}
		}

		/// <summary>
		/// Takes the rule's day in the current month, or in the fixed month of this year, and moves
		/// one month or one year on if that day has already passed; a day equal to today is kept.
		/// </summary>
		private DateTime GetRuleBasedNextDate()
		{
			DateTime result;

			if (this.RuleMonthValue != RuleMonthValue.EveryMonth)
			{
				result = this.GetDateForXthDayInMonth(DateTime.Today.Year, (int) this.RuleMonthValue);
			}
			else
			{
				result = this.GetDateForXthDayInMonth(DateTime.Today.Year, DateTime.Today.Month);
			}

			//If that was earlier than today, we need to use next year or month
			if (result < DateTime.Today)
			{
				if (this.RuleMonthValue != RuleMonthValue.EveryMonth)
				{
					result = this.GetDateForXthDayInMonth(DateTime.Today.Year + 1, (int) this.RuleMonthValue);
				}
				else if (DateTime.Today.Month == 12)
				{
					result = this.GetDateForXthDayInMonth(DateTime.Today.Year + 1, (int) RuleMonthValue.January);
				}
				else
				{
					result = this.GetDateForXthDayInMonth(DateTime.Today.Year, DateTime.Today.Month + 1);
				}
			}

            // When dismissed the result moves on one more month or year from the date found above,
            // wrapping December to January of next year.
            if (this.IsDismissed)
            {
                if (this.RuleMonthValue != RuleMonthValue.EveryMonth)
                {
                    result = this.GetDateForXthDayInMonth(result.Year + 1, (int)this.RuleMonthValue);
                }
                else if (result.Month == 12)
                {
                    result = this.GetDateForXthDayInMonth(result.Year + 1, 1);
                }
                else
                {
                    result = this.GetDateForXthDayInMonth(result.Year, result.Month + 1);
                }
            }

			return result;
		}

		/// <summary>
		/// Searches the other way from the next-date method, moving back when this period's day is
		/// still ahead; because a day equal to today is kept here too, on the rule's day both
		/// methods return today.
		/// </summary>
		private DateTime GetRuleBasedPreviousDate()
		{
			DateTime result = DateTime.Today;
			
			if (this.RuleMonthValue != RuleMonthValue.EveryMonth)
			{
				result = this.GetDateForXthDayInMonth(DateTime.Today.Year, (int) this.RuleMonthValue);
			}
			else
			{
				result = this.GetDateForXthDayInMonth(DateTime.Today.Year, DateTime.Today.Month);
			}

			//If that greater than today, we need to use last year or month
			if (result > DateTime.Today)
			{
				if (this.RuleMonthValue != RuleMonthValue.EveryMonth)
				{
					result = this.GetDateForXthDayInMonth(DateTime.Today.Year - 1, (int) this.RuleMonthValue);
				}
				else if (DateTime.Today.Month == 1)
				{
					result = this.GetDateForXthDayInMonth(DateTime.Today.Year - 1, (int) RuleMonthValue.December);
				}
				else
				{
					result = this.GetDateForXthDayInMonth(DateTime.Today.Year, DateTime.Today.Month - 1);
				}
			}

			return result;
		}

		/// <summary>
		/// Walks day by day from the 1st, counting days on RuleDayOfTheWeek until the count reaches
		/// the RuleEveryValue number; the loop moves one day past the match, hence the step back.
		/// For example, with a count of 2, Monday, and a month whose 1st is a Wednesday, Mondays
		/// fall on the 6th and 13th, the loop ends on the 14th, and the 13th is returned.
		/// </summary>
		private DateTime GetDateForXthDayInMonth(int year, int month)
		{
			DateTime date = new DateTime(year, month, 1);
			int dayCount = 0;
			int dayInMonth = (int) this.RuleEveryValue;
			
			do
			{
				if (date.DayOfWeek == this.RuleDayOfTheWeek)
				{
					dayCount ++;
				}
				
				date = date.AddDays(1);
			}
			while (dayInMonth > dayCount);

			date = date.AddDays(-1);

			// If we are looking for the last occurance of something in a month, 
			// and if adding 7 days puts us outside the current month, then 
			// back up to the real last occurance.
			if (this.RuleEveryValue == RuleEveryValue.Last && date.Month != month)
			{
				date = date.AddDays(-7);
			}

			return date;
		}

		#endregion

	}
}
