/*
 * Read-write options for a print job: whether events or tasks are printed, a days-to-go range, how
 * events and tasks are grouped, whether expired and overdue events appear, one include flag per
 * event category including the five custom ones, and whether completed tasks are printed or struck
 * out.
 */
namespace HomeAssistantLibrary {
	public interface IPrintSettings {
		PrintType TypeOfPrint { get; set; }
		int DaysToGoRange { get; set; }
		EventGroupingMethod EventGrouping { get; set; }
		bool IncludeExpiredEvents { get; set; }
		bool IncludeOverdueEvents { get; set; }
		bool PrintAnniversaries { get; set; }
		bool PrintAppointments { get; set; }
		bool PrintBillsAndPayments { get; set; }
		bool PrintBirthdays { get; set; }
		bool PrintCustom1 { get; set; }
		bool PrintCustom2 { get; set; }
		bool PrintCustom3 { get; set; }
		bool PrintCustom4 { get; set; }
		bool PrintCustom5 { get; set; }
		bool PrintHolidays { get; set; }
		bool PrintMeetings { get; set; }
		bool PrintMiscellaneous { get; set; }
		bool PrintSocialEngagements { get; set; }
		bool PrintSpecialEvents { get; set; }
		bool PrintTaskEvents { get; set; }
		bool PrintTravel { get; set; }
		bool PrintCompletedTasks { get; set; }
		bool StrikeOutCompletedTasks { get; set; }
		TaskGroupingMethod TaskGrouping { get; set; }
	}
}
