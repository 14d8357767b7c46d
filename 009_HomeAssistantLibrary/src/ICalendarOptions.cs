/*
 * Read-write switches for calendar display: today marker and circle, week numbers, and event list
 * annotations.
 */
namespace HomeAssistantLibrary {
	public interface ICalendarOptions {
		bool ShowToday { get; set; }
		bool ShowTodayCircle { get; set; }
		bool ShowWeekNumbers { get; set; }
		bool AnnotateMultiEventDaysInEventList { get; set; }
		bool AnnotateRecurringEventsInEventList { get; set; }
	}
}
