namespace HomeAssistantLibrary
{
	using WELBELIX.MenuFacade;
	using WELBELIX.TaskScheduler;
	using WELBELIX.CommonLibrary.Enumerations;

	/// <summary>
	/// Provides methods to translate various enumerations into string form
	/// </summary>
	public class EnumerationText
	{
		public EnumerationText()
		{
		}

		/// <summary>
		/// Get the recurrence interval as a string
		/// </summary>
		/// <param name="recurrenceInterval">The recurrence interval enumeration</param>
		/// <returns>The recurrence interval as a string</returns>
		public static string RecurrenceIntervalToString(RecurrenceInterval recurrenceInterval)
		{
			switch (recurrenceInterval)
			{
				case RecurrenceInterval .None:
					return "None";
				case RecurrenceInterval .Daily:
					return "Daily";
				case RecurrenceInterval .Weekly:
					return "Weekly";
				case RecurrenceInterval .Fortnightly:
					return "Fortnightly";
				case RecurrenceInterval .FourWeekly:
					return "Four Weekly";
				case RecurrenceInterval .Monthly:
					return "Monthly";
				case RecurrenceInterval .BiMonthly:
					return "Bi Monthly";
				case RecurrenceInterval .Quarterly:
					return "Quarterly";
				case RecurrenceInterval .HalfYearly:
					return "Half Yearly";
				case RecurrenceInterval .Yearly:
					return "Yearly";
				case RecurrenceInterval.RuleBased:
					return "Rule Based";
				default:
					// Unlisted values give an empty string, not the value's name.
					return string.Empty;
			}
		}

		/// <summary>
		/// Get the task priority as a string
		/// </summary>
		/// <param name="taskPriority">The task priority enumeration</param>
		/// <returns>The task priority as a string</returns>
		public static string TaskPriorityToString(TaskPriority taskPriority)
		{
			switch (taskPriority)
			{
				case TaskPriority .High:
					return "High";
				case TaskPriority .Low:
					return "Low";
				case TaskPriority .Normal:
					return "Normal";
				case TaskPriority .UberAlles:
					return "Uber Alles";
				default:
					// Unlisted values give "Unknown" here, unlike the other helpers, which give an
					// empty string.
					return "Unknown";
			}
		}

		/// <summary>
		/// Get the task time trigger as a string
		/// </summary>
		/// <param name="taskTimeTrigger">The task time trigger enumeration</param>
		/// <returns>The task time trigger as a string</returns>
		public static string TaskTimeTriggerToString(TaskTimeTrigger taskTimeTrigger)
		{
			switch (taskTimeTrigger)
			{
				case TaskTimeTrigger .AtLogon:
					return "At Logon";

				case TaskTimeTrigger.Daily:
					return "Daily";

				case TaskTimeTrigger.Weekly:
					return "Weekly";

				default:
					// Unlisted triggers give "Unknown".
					return "Unknown";
			}
		}

		/// <summary>
		/// Get the appearance as a string
		/// </summary>
		/// <param name="applicationAppearance">The appearance enumeration</param>
		/// <returns>The appearance as a string</returns>
		public static string ApplicationAppearanceToString(ApplicationAppearance applicationAppearance)
		{
			switch (applicationAppearance)
			{
				case ApplicationAppearance .Standard:
					return "Standard";
				case ApplicationAppearance .Office2002:
					return "Office 2002";
				case ApplicationAppearance .Office2003:
					return "Office 2003";
				default:
					// Unlisted appearances give an empty string.
					return string.Empty;
			}
		}

		/// <summary>
		/// Get the color scheme as a string
		/// </summary>
		/// <param name="colorScheme">The color scheme enumeration</param>
		/// <returns>The color scheme as a string</returns>
		public static string ColorSchemeToString(ColorScheme colorScheme)
		{
			switch (colorScheme)
			{
				case ColorScheme .Automatic:
					return "Automatic";
				case ColorScheme .Blue:
					return "Blue";
				case ColorScheme .Olive:
					return "Olive";
				case ColorScheme .Silver:
					return "Silver";
				case ColorScheme .Standard:
					return "Standard";
				default:
					// Unlisted schemes give an empty string.
					return string.Empty;
			}
		}

		/// <summary>
		/// Get the SortOrder as a string
		/// </summary>
		/// <param name="sortOrder">The SortOrder enumeration</param>
		/// <returns>The SortOrder as a string</returns>
		public static string SortOrderToString(SortOrder sortOrder)	
		{
			switch (sortOrder)
			{
				case SortOrder.Ascending:
					return "Ascending";
				case SortOrder.Descending:
					return "Descending";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Get the RuleEveryValue as a string
		/// </summary>
		/// <param name="ruleEveryValue">The RuleEveryValue enumeration</param>
		/// <returns>The RuleEveryValue as a string</returns>
		public static string RuleEveryValueToString(RuleEveryValue ruleEveryValue)
		{
			switch (ruleEveryValue)
			{
				case RuleEveryValue .First:
					return "First";
				case RuleEveryValue .Second:
					return "Second";
				case RuleEveryValue .Third:
					return "Third";
				case RuleEveryValue .Fourth:
					return "Fourth";
				case RuleEveryValue.Last:
					return "Last";
				default:
					// Unlisted values give an empty string.
					return string.Empty;
			}
		}

		/// <summary>
		/// Get the RuleMonthValue as a string
		/// </summary>
		/// <param name="ruleMonthValue">The RuleMonthValue enumeration</param>
		/// <returns>The RuleMonthValue as a string</returns>
		public static string RuleMonthValueToString(RuleMonthValue ruleMonthValue)
		{
			switch (ruleMonthValue)
			{
				case RuleMonthValue.EveryMonth:
					return "Every Month";
				case RuleMonthValue.January:
						return "January";
				case RuleMonthValue.February:
					return "February";
				case RuleMonthValue.March:
					return "March";
				case RuleMonthValue.April:
					return "April";
				case RuleMonthValue.May:
					return "May";
				case RuleMonthValue.June:
					return "June";
				case RuleMonthValue.July:
					return "July";
				case RuleMonthValue.August:
					return "August";
				case RuleMonthValue.September:
					return "September";
				case RuleMonthValue.October:
					return "October";
				case RuleMonthValue.November:
					return "November";
				case RuleMonthValue.December:
					return "December";
				default:
					// Unlisted values give an empty string.
					return string.Empty;
			}
		}
	}
}
