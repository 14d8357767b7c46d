using System;

namespace WELBELIX.CommonLibrary.Support
{
	/// <summary>
	/// Provides date and timespan computation utilities.
	/// </summary>
	public class DateCalculator
	{
		#region Constructors
		public DateCalculator () { }
		#endregion

		#region Public methods
		public static DateTime GetNewDate(DateTime dateTime, int days)
		{
			return dateTime.AddDays(days);
		}

		public static int DateDifferenceInWholeYears ( DateTime dateTimeOne, DateTime dateTimeTwo )
		{
			int years = Math.Abs ( dateTimeTwo.Year - dateTimeOne.Year );

			if ( dateTimeOne > dateTimeTwo )
			{
				DateTime tempTime = dateTimeTwo;
				dateTimeTwo = dateTimeOne;
				dateTimeOne = tempTime;
			}

			if ( dateTimeTwo.Month < dateTimeOne.Month )
				return years - 1;

			if ( dateTimeTwo.Month == dateTimeOne.Month && dateTimeTwo.Day < dateTimeOne.Day )
				return years - 1;

			return years;
		}

		public static DateTime DateForDayAndMonthAndAgeOrCount(int day, int month, int count)
		{
			DateTime today = DateTime.Today;
			int year = today.Year - count;
			if (month > today.Month)
				--year;

			if (month == today.Month && day > today.Day)
				--year;

			try
			{
				return new DateTime(year, month, day);
			}
			catch
			{
				DateTime dateTime = DateTime.MinValue;
				return dateTime.AddDays(1);
			}
		}

		// Returns number of days between date one and date two.
		// The WholeDaysOffset is correct only when date one occurs before date two.
		// Value will always be non-zero.  
		// If dates are adjacent to each other then -1 or 1 will be returned.
		public static int DateDifferenceInDays ( DateTime dateTimeOne, DateTime dateTimeTwo )
		{
			long ticks = dateTimeTwo.Ticks - dateTimeOne.Ticks;

			int wholeDaysOffset = (int)( ticks / TimeSpan.TicksPerDay );

			if ( wholeDaysOffset < 0 )
				wholeDaysOffset = wholeDaysOffset - 1;
			else
				wholeDaysOffset = wholeDaysOffset + 1;

			return wholeDaysOffset;
		}

		public static int DateDifferenceInDays ( DateTime dateTimeOne, DateTime dateTimeTwo, WeekDays WeekDays )
		{
			int count = 0;

			DateTime startDateTime = dateTimeOne;
			DateTime endDateTime = dateTimeTwo;
			bool make_negative = false;

			if ( startDateTime.Date > endDateTime.Date )
			{
				startDateTime = dateTimeTwo;
				endDateTime = dateTimeOne;
				make_negative = true;
			}

			if ( WeekDays.Sunday )
				UpdateRunningTotal ( ref count, DayOfWeek.Sunday, startDateTime, endDateTime );

			if ( WeekDays.Monday )
				UpdateRunningTotal( ref count, DayOfWeek.Monday, startDateTime, endDateTime );

			if ( WeekDays.Tuesday )
				UpdateRunningTotal( ref count, DayOfWeek.Tuesday, startDateTime, endDateTime );

			if ( WeekDays.Wednesday )
				UpdateRunningTotal( ref count, DayOfWeek.Wednesday, startDateTime, endDateTime );

			if ( WeekDays.Thursday )
				UpdateRunningTotal( ref count, DayOfWeek.Thursday, startDateTime, endDateTime );

			if ( WeekDays.Friday )
				UpdateRunningTotal( ref count, DayOfWeek.Friday, startDateTime, endDateTime );

			if ( WeekDays.Saturday )
				UpdateRunningTotal( ref count, DayOfWeek.Saturday, startDateTime, endDateTime );

			if ( make_negative )
				count = -count;

			return count;
		}

		private static void UpdateRunningTotal(ref int runningTotal, DayOfWeek dayOfWeek, DateTime startDateTime, DateTime endDateTime)
		{
			// Find the first occurance of dayOfWeek after startDateTime

			DateTime tempDateTime = startDateTime;
			while ( tempDateTime.DayOfWeek != dayOfWeek )
				tempDateTime = tempDateTime.AddDays(1);

			// By now tempDateTime is at the first instance of dayOfWeek after startDateTime
			// Check if the first instance of dayOfWeek occurs on or before our end datetime endDateTime.
			DateTime firstInstanceDateTime = tempDateTime.Date;
			TimeSpan span = endDateTime.Date.Subtract(firstInstanceDateTime);

			// Add this instance if the first instance occurs on or before endDateTime.
			if (span.Days >= 0)
				++runningTotal;

			// Now find how many more instances of this week day occur between the first instance and endDateTime.
			TimeSpan span2 = endDateTime.Date.Subtract(firstInstanceDateTime);
			double numberOfWeeks = (int)(span2.Days / 7.0);

			// Add number of whole weeks between first instance and endDateTime.
			runningTotal += (int) numberOfWeeks;
		}
		#endregion
	}
}
