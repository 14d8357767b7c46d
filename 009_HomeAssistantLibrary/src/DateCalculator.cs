namespace HomeAssistantLibrary
{
	using System;

	/// <summary>
	/// Handles some frequently encountered date operations
	/// </summary>
	public class DateCalculator
	{
		public DateCalculator()
		{}

		/// <summary>
		/// Returns the date that is a given number of days after the datetime
		/// </summary>
		/// <param name="dateTime">The start date</param>
		/// <param name="days">Positive increments, negative decrements</param>
		/// <returns>The new date</returns>
		public static DateTime GetNewDate(DateTime dateTime, int days)
		{
			return dateTime.AddDays(days);
		}

		/// <summary>
		/// Returns the number of whole days between two dates, extended by one day
		/// in the direction of the difference.
		/// </summary>
		/// <param name="dateTimeOne">The first date</param>
		/// <param name="dateTimeTwo">The second date</param>
		/// <returns>The difference in days</returns>
		public static int DateDifferenceInDays(DateTime dateTimeOne, DateTime dateTimeTwo)
		{
			long differenceInTicks = dateTimeTwo.Ticks - dateTimeOne.Ticks;

			// Integer division truncates toward zero; the time of day counts, so 23 hours apart is
			// 0 whole days.
			int differenceInDays = (int)(differenceInTicks / TimeSpan.TicksPerDay);

			// One is added away from zero: the same instant gives 1, two days later gives 3, two
			// days earlier gives -3; zero goes up, never down.
			if (differenceInDays < 0)
			{
				differenceInDays --;
			}
			else
			{
				differenceInDays ++;
			}

			return differenceInDays;
		}

		/// <summary>
		/// Returns the difference, in days, between two dates - based on a given set of days of the week. 
		/// </summary>
		/// <param name="dateTimeOne">The first date</param>
		/// <param name="dateTimeTwo">The second date</param>
		/// <param name="WeekDays">Choose the days of the week</param>
		/// <returns>The count of the chosen days of the week between the two dates,
		/// negative if the second date is earlier than the first.</returns>
		public static int DateDifferenceInDays(DateTime dateTimeOne, DateTime dateTimeTwo, WeekDays WeekDays)
		{
			int runningTotal = 0;
			
			DateTime startDateTime = dateTimeOne;
			DateTime endDateTime = dateTimeTwo;
			bool dateTimeTwoIsFirst = false;

			// Order the start and end by date
			if (startDateTime.Date > endDateTime.Date)
			{
				startDateTime = dateTimeTwo;
				endDateTime = dateTimeOne;
				dateTimeTwoIsFirst = true;
			}


			if (WeekDays.Sunday)
			{
				DateCalculator.UpdateRunningTotal(ref runningTotal, DayOfWeek.Sunday, startDateTime, endDateTime);
			}

			if (WeekDays.Monday)
			{
				DateCalculator.UpdateRunningTotal(ref runningTotal, DayOfWeek.Monday, startDateTime, endDateTime);
			}

			if (WeekDays.Tuesday)
			{
				DateCalculator.UpdateRunningTotal(ref runningTotal, DayOfWeek.Tuesday, startDateTime, endDateTime);
			}

			if (WeekDays.Wednesday)
			{
				DateCalculator.UpdateRunningTotal(ref runningTotal, DayOfWeek.Wednesday, startDateTime, endDateTime);
			}
			if (WeekDays.Thursday)
			{
				DateCalculator.UpdateRunningTotal(ref runningTotal, DayOfWeek.Thursday, startDateTime, endDateTime);
			}

			if (WeekDays.Friday)
			{
				DateCalculator.UpdateRunningTotal(ref runningTotal, DayOfWeek.Friday, startDateTime, endDateTime);
			}

			if (WeekDays.Saturday)
			{
				DateCalculator.UpdateRunningTotal(ref runningTotal, DayOfWeek.Saturday, startDateTime, endDateTime);
			}

			// The count is taken forward, then negated when the inputs came in reverse order.
			if (dateTimeTwoIsFirst)
			{
				runningTotal = -runningTotal;
			}

			return runningTotal;
		}

		private static void UpdateRunningTotal(ref int runningTotal, DayOfWeek dayOfWeek, DateTime startDateTime, DateTime endDateTime)
		{
			DateTime nextDay = startDateTime;
			// Moves to the first matching weekday on or after the start, never more than six days.
			while (nextDay.DayOfWeek != dayOfWeek)
			{
				nextDay = nextDay.AddDays(1);
			}

			// Counts that first match when it falls on or before the end date.
			if (endDateTime.Date.Subtract(nextDay.Date).Days >= 0)
			{
				runningTotal ++;
			}

			// Adds a match for each further whole week left before the end. Example: Monday to
			// Monday two weeks on counts 1 plus 2, so 3 Mondays. A negative gap truncates to 0.
			double weeks = ((int)(endDateTime.Date.Subtract(nextDay.Date).Days / 7d));
			runningTotal += (int)weeks;

		}

	}
}
