/*
 * Turns enumeration values into display text, and date view styles into format strings, through
 * one static switch per enumeration. Each method returns a fixed literal for the values it lists
 * and falls back to an empty string or "Unknown" for anything else, so an unlisted value never
 * throws. The two date view methods share GetCustomDateString for the 65 custom styles, so a
 * custom style shows its own format pattern as its name.
 */
using System;
using WELBELIX.TaskScheduler;

namespace HomeAssistantLibrary {
	/// <summary>
	/// Only static members are used; the public constructor builds an instance with no state.
	/// </summary>
	public class HomeAssistantEnumerationText {
		public HomeAssistantEnumerationText() { }

		/// <summary>
		/// Any value without a case, such as an out-of-range cast, yields an empty string.
		/// </summary>
		public static string RecurrenceIntervalToString(RecurrenceInterval recurrenceInterval) {
			switch (recurrenceInterval) {
				case RecurrenceInterval.None:					return "None";
				case RecurrenceInterval.Daily:					return "Daily";
				case RecurrenceInterval.Weekly:					return "Weekly";
				case RecurrenceInterval.Fortnightly:			return "Fortnightly";
				case RecurrenceInterval.FourWeekly:				return "Four Weekly";
				case RecurrenceInterval.Monthly:				return "Monthly";
				case RecurrenceInterval.BiMonthly:				return "Bi Monthly";
				case RecurrenceInterval.Quarterly:				return "Quarterly";
				case RecurrenceInterval.HalfYearly:				return "Half Yearly";
				case RecurrenceInterval.Yearly:					return "Yearly";
				case RecurrenceInterval.RuleBased:				return "Rule Based";
				default:										return string.Empty;
			}
		}

		/// <summary>
		/// Unlisted priorities yield "Unknown" rather than an empty string, unlike the recurrence
		/// method above.
		/// </summary>
		public static string TaskPriorityToString(TaskPriority taskPriority) {
			switch (taskPriority) {
				case TaskPriority.High:							return "High";
				case TaskPriority.Low:							return "Low";
				case TaskPriority.Normal:						return "Normal";
				case TaskPriority.UberAlles:					return "Uber Alles";
				default:										return "Unknown";
			}
		}

		/// <summary>
		/// Only Daily, Weekly and AtLogon triggers have text; every other trigger value reads
		/// "Unknown".
		/// </summary>
		public static string TaskTimeTriggerToString(WELBELIX.TaskScheduler.TaskTimeTrigger taskTimeTrigger) {
			switch (taskTimeTrigger) {
				case WELBELIX.TaskScheduler.TaskTimeTrigger.Daily:		return "Daily";
				case WELBELIX.TaskScheduler.TaskTimeTrigger.Weekly:		return "Weekly";
				case WELBELIX.TaskScheduler.TaskTimeTrigger.AtLogon:		return "At log in";
				default:																return "Unknown";
			}
		}

		/// <summary>
		/// Values other than the two listed give an empty string.
		/// </summary>
		public static string SortOrderToString(SortOrder sortOrder) {
			switch (sortOrder) {
				case SortOrder.Ascending:						return "Ascending";
				case SortOrder.Descending:						return "Descending";
				default:										return string.Empty;
			}
		}

		/// <summary>
		/// Values other than Events and Tasks give an empty string.
		/// </summary>
		public static string PrintTypeToString(PrintType printType) { 
			switch (printType) {
				case PrintType.Events:							return "Events";
				case PrintType.Tasks:							return "Tasks";
				default:										return string.Empty;
			}
		}

		/// <summary>
		/// The four standard styles get a readable name; a custom style is named by its pattern, so
		/// Custom03 is shown as "MM/dd/yyyy".
		/// </summary>
		public static string NextDateViewTypeToString(NextDateViewType nextDateViewType) {
			switch (nextDateViewType) {
				case NextDateViewType.Long:						return "Long";
				case NextDateViewType.Short:					return "Short";
				case NextDateViewType.MonthDay:					return "Month-Day";
				case NextDateViewType.MonthYear:				return "Month-Year";
				default:										return GetCustomDateString(nextDateViewType);
			}
		}

		/// <summary>
		/// Standard styles map to .NET standard date format specifiers: D long date, d short date,
		/// M month and day, Y year and month, each laid out by whatever culture formats the date.
		/// Custom styles return a custom pattern from GetCustomDateString, ready to pass to
		/// DateTime.ToString.
		/// </summary>
		public static string NextDateViewTypeToFormatterString(NextDateViewType nextDateViewType) {
			switch (nextDateViewType) {
				case NextDateViewType.Long:						return "D";
				case NextDateViewType.Short:					return "d";
				case NextDateViewType.MonthDay:					return "M";
				case NextDateViewType.MonthYear:				return "Y";
				default:										return GetCustomDateString(nextDateViewType);
			}
		}

		/// <summary>
		/// Returns lowercase phrases rather than title text; any value other than ByCategory and
		/// ByDueDate gives an empty string.
		/// </summary>
		public static string EventGroupingMethodToString(EventGroupingMethod groupingMethod) {
			switch (groupingMethod) {
				case EventGroupingMethod.ByCategory:			return "category";
				case EventGroupingMethod.ByDueDate:				return "due date";
				default:										return string.Empty;
			}
		}
		
		/// <summary>
		/// Lowercase phrases again; values other than the three listed give an empty string.
		/// </summary>
		public static string TaskGroupingMethodToString(TaskGroupingMethod groupingMethod) {
			switch (groupingMethod) {
				case TaskGroupingMethod.ByCategory:				return "category";
				case TaskGroupingMethod.ByPriority:				return "priority";
				case TaskGroupingMethod.ByTaskView:				return "the current task list view";
				default:										return string.Empty;
			}
		}
		
		/// <summary>
		/// Values without a case here give an empty string.
		/// </summary>
		public static string EmailSendFrequencyToString(EmailSendFrequency emailSendFrequency) {
			switch (emailSendFrequency) {
				case EmailSendFrequency.EveryDayOfNoticePeriod:	return "Every day of notice period";
				case EmailSendFrequency.FirstTimeInNoticePeriod:return "First time inside notice period";
				case EmailSendFrequency.OnlyOnTheActualDay:		return "Only on the actual day";
				case EmailSendFrequency.UntilDismissedOrDeleted:return "Until dismissed or deleted";
				default:										return string.Empty;
			}
		}

		/// <summary>
		/// Plural unit names; zero or any value outside Days to Years gives an empty string.
		/// </summary>
		public static string CustomPeriodValueToString(CustomPeriodValue customPeriodValue) {
			switch (customPeriodValue) {
				case CustomPeriodValue.Days:					return "Days";
				case CustomPeriodValue.Weeks:					return "Weeks";
				case CustomPeriodValue.Months:					return "Months";
				case CustomPeriodValue.Years:					return "Years";
				default:										return string.Empty;
			}
		}

		/// <summary>
		/// Ordinal phrases for rule positions, plus "every last"; unlisted values give an empty
		/// string.
		/// </summary>
		public static string RuleEveryValueToString(RuleEveryValue ruleEveryValue) {
			switch (ruleEveryValue) {
				case RuleEveryValue.First:						return "every 1st";
				case RuleEveryValue.Second:						return "every 2nd";
				case RuleEveryValue.Third:						return "every 3rd";
				case RuleEveryValue.Fourth:						return "every 4th";
				case RuleEveryValue.Last:						return "every last";
				default:										return string.Empty;
			}
		}

		/// <summary>
		/// EveryMonth reads as a phrase; each of the twelve months reads as its English name.
		/// </summary>
		public static string RuleMonthValueToString(RuleMonthValue ruleMonthValue) {
			switch (ruleMonthValue) {
				case RuleMonthValue.EveryMonth:					return "every month";
				case RuleMonthValue.January:					return "January";
				case RuleMonthValue.February:					return "February";
				case RuleMonthValue.March:						return "March";
				case RuleMonthValue.April:						return "April";
				case RuleMonthValue.May:						return "May";
				case RuleMonthValue.June:						return "June";
				case RuleMonthValue.July:						return "July";
				case RuleMonthValue.August:						return "August";
				case RuleMonthValue.September:					return "September";
				case RuleMonthValue.October:					return "October";
				case RuleMonthValue.November:					return "November";
				case RuleMonthValue.December:					return "December";
				default:										return string.Empty;
			}
		}

		/// <summary>
		/// UK is spelled out as "United Kingdom" while USA stays as is; unlisted values give an
		/// empty string.
		/// </summary>
		public static string PredefinedEventCountryToString(PredefinedEventCountry predefinedEventCountry) {
			switch (predefinedEventCountry) {
				case PredefinedEventCountry.Australia:			return "Australia";
				case PredefinedEventCountry.Canada:				return "Canada";
				case PredefinedEventCountry.NewZealand:			return "New Zealand";
				case PredefinedEventCountry.UK:					return "United Kingdom";
				case PredefinedEventCountry.USA:				return "USA";
				case PredefinedEventCountry.International:		return "International";
				default:										return string.Empty;
			}
		}

		/// <summary>
		/// Reached only from the default branches of the two date view methods, so the four
		/// standard styles never arrive here. The patterns use .NET custom specifiers: d or dd day,
		/// ddd or dddd short or full weekday name, M or MM month number, MMM or MMMM short or full
		/// month name, yy or yyyy year; a slash stands for the culture's date separator when
		/// formatting.
		/// </summary>
		private static string GetCustomDateString(NextDateViewType nextDateViewType) {
			switch (nextDateViewType) {
				// Custom01 to Custom11: month before day, with or without a weekday in brackets.
				case NextDateViewType.Custom01:					return "M/d/yy";
				case NextDateViewType.Custom02:					return "MM/dd/yy";
				case NextDateViewType.Custom03:					return "MM/dd/yyyy";
				case NextDateViewType.Custom04:					return "M/d/yy (ddd)";
				case NextDateViewType.Custom05:					return "M/d/yyyy (ddd)";
				case NextDateViewType.Custom06:					return "M/d/yy (dddd)";
				case NextDateViewType.Custom07:					return "M/d/yyyy (dddd)";
				case NextDateViewType.Custom08:					return "MM/dd/yy (ddd)";
				case NextDateViewType.Custom09:					return "MM/dd/yyyy (ddd)";
				case NextDateViewType.Custom10:					return "MM/dd/yy (dddd)";
				case NextDateViewType.Custom11:					return "MM/dd/yyyy (dddd)";
				
				// Custom12 to Custom22: the same set with day before month.
				case NextDateViewType.Custom12:					return "d/M/yy";
				case NextDateViewType.Custom13:					return "dd/MM/yy";
				case NextDateViewType.Custom14:					return "dd/MM/yyyy";
				case NextDateViewType.Custom15:					return "d/M/yy (ddd)";
				case NextDateViewType.Custom16:					return "d/M/yyyy (ddd)";
				case NextDateViewType.Custom17:					return "d/M/yy (dddd)";
				case NextDateViewType.Custom18:					return "d/M/yyyy (dddd)";
				case NextDateViewType.Custom19:					return "dd/MM/yy (ddd)";
				case NextDateViewType.Custom20:					return "dd/MM/yyyy (ddd)";
				case NextDateViewType.Custom21:					return "dd/MM/yy (dddd)";
				case NextDateViewType.Custom22:					return "dd/MM/yyyy (dddd)";
				
				// Custom23 to Custom33: year first, then month and day.
				case NextDateViewType.Custom23:					return "yy/M/d";
				case NextDateViewType.Custom24:					return "yy/MM/dd";
				case NextDateViewType.Custom25:					return "yyyy/MM/dd";
				case NextDateViewType.Custom26:					return "yy/M/d (ddd)";
				case NextDateViewType.Custom27:					return "yyyy/M/d (ddd)";
				case NextDateViewType.Custom28:					return "yy/M/d (dddd)";
				case NextDateViewType.Custom29:					return "yyyy/M/d (dddd)";
				case NextDateViewType.Custom30:					return "yy/MM/dd (ddd)";
				case NextDateViewType.Custom31:					return "yyyy/MM/dd (ddd)";
				case NextDateViewType.Custom32:					return "yy/MM/dd (dddd)";
				case NextDateViewType.Custom33:					return "yyyy/MM/dd (dddd)";
				
				// Custom34 to Custom49: weekday name leading, month written as a name.
				case NextDateViewType.Custom34:					return "ddd d MMM yyyy";
				case NextDateViewType.Custom35:					return "ddd MMM d yyyy";
				case NextDateViewType.Custom36:					return "ddd dd MMM yyyy";
				case NextDateViewType.Custom37:					return "ddd MMM dd yyyy";
				case NextDateViewType.Custom38:					return "dddd d MMM yyyy";
				case NextDateViewType.Custom39:					return "dddd MMM d yyyy";
				case NextDateViewType.Custom40:					return "dddd dd MMM yyyy";
				case NextDateViewType.Custom41:					return "dddd MMM dd yyyy";
				case NextDateViewType.Custom42:					return "ddd d MMMM yyyy";
				case NextDateViewType.Custom43:					return "ddd MMMM d yyyy";
				case NextDateViewType.Custom44:					return "ddd dd MMMM yyyy";
				case NextDateViewType.Custom45:					return "ddd MMMM dd yyyy";
				case NextDateViewType.Custom46:					return "dddd d MMMM yyyy";
				case NextDateViewType.Custom47:					return "dddd MMMM d yyyy";
				case NextDateViewType.Custom48:					return "dddd dd MMMM yyyy";
				case NextDateViewType.Custom49:					return "dddd MMMM dd yyyy";
				
				// Custom50 to Custom65: month as a name with no leading weekday; some add the
				// weekday in brackets at the end.
				case NextDateViewType.Custom50:					return "MMM dd yyyy";
				case NextDateViewType.Custom51:					return "MMMM dd yyyy";
				case NextDateViewType.Custom52:					return "MMMM dd yyyy (ddd)";
				case NextDateViewType.Custom53:					return "MMMM dd yyyy (dddd)";
				case NextDateViewType.Custom54:					return "dd MMM yyyy";
				case NextDateViewType.Custom55:					return "dd MMMM yyyy";
				case NextDateViewType.Custom56:					return "dd MMMM yyyy (ddd)";
				case NextDateViewType.Custom57:					return "dd MMMM yyyy (dddd)";
				case NextDateViewType.Custom58:					return "MMM d yyyy";
				case NextDateViewType.Custom59:					return "MMMM d yyyy";
				case NextDateViewType.Custom60:					return "MMMM d yyyy (ddd)";
				case NextDateViewType.Custom61:					return "MMMM d yyyy (dddd)";
				case NextDateViewType.Custom62:					return "d MMM yyyy";
				case NextDateViewType.Custom63:					return "d MMMM yyyy";
				case NextDateViewType.Custom64:					return "d MMMM yyyy (ddd)";
				case NextDateViewType.Custom65:					return "d MMMM yyyy (dddd)";
				// Values outside the custom range return "Unknown", which both callers hand back
				// unchanged.
				default:										return "Unknown";
			}
		}
	}
}
