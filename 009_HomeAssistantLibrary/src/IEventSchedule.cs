/*
 * Scheduling view of an event: reference date, notice period, recurrence, derived next and
 * previous dates, and days remaining.
 */
using System;

namespace HomeAssistantLibrary
{
	public interface IEventSchedule
	{
		bool ShouldShowReminder {get;}
		DateTime ReferenceDate { get; set; }
		int NoticePeriod { get; set; }
		RecurrenceInterval RecurrenceInterval {get; set;}
		DateTime NextDate {get;}
		DateTime PreviousDate { get; }
		bool IsRecurring {get;}

		int DaysToGo {get;}
	}
}
