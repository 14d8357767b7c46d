using System;
using System.Collections;
using System.Windows.Forms;

using HomeAssistantLibrary;
using WELBELIX.CommonLibrary.Icons;
using WELBELIX.CommonLibrary;
using WELBELIX.MenuFacade;
using WELBELIX.TaskScheduler;
using ApplicationAppearance = WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance;

namespace HomeAssistantControls
{
	/// <summary>
	/// Summary description for FormLibrary.
	/// </summary>
	public class FormLibrary
	{
		public FormLibrary()
		{
		}

		/// <summary>
		/// Get the correct "new" icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon GetNewIcon_16()
		{
			// Windows XP gets the plain _16 icon and every other Windows version gets the _16_256
			// variant. Every icon getter below follows this same rule, so adding a new icon means
			// supplying both variants in IconFactory.
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.NewIcon_16;
			else
				return IconFactory.Instance.NewIcon_16_256;
		}

		/// <summary>
		/// Get the correct "edit" icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon GetEditIcon_16()
		{
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.EditIcon_16;
			else
				return IconFactory.Instance.EditIcon_16_256;
		}

		/// <summary>
		/// Get the correct "delete" icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon GetDeleteIcon_16()
		{
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.DeleteIcon_16;
			else
				return IconFactory.Instance.DeleteIcon_16_256;
		}

		/// <summary>
		/// Get the correct "forward" icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon GetForwardIcon_16()
		{
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.ForwardIcon_16;
			else
				return IconFactory.Instance.ForwardIcon_16_256;
		}

		/// <summary>
		/// Gets the open icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon GetOpenIcon_16()
		{
			// The "open" action uses the file icon rather than an icon named for opening.
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.FileIcon_16;
			else
				return IconFactory.Instance.FileIcon_16_256;
		}

		/// <summary>
		/// Gets the save icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon GetSaveIcon_16()
		{
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.SaveIcon_16;
			else
				return IconFactory.Instance.SaveIcon_16_256;
		}

        /// <summary>
        /// Gets the exit icon.
        /// </summary>
        /// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
        public static System.Drawing.Icon ExitIcon_16()
        {
            // The exit action uses the close icon pair.
            if (EnvironmentLibrary.GetIsWindowsXPOrSibling())
                return IconFactory.Instance.CloseIcon_16;
            else
                return IconFactory.Instance.CloseIcon_16_256;
        }

		/// <summary>
		/// Gets the view icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon ViewIcon_16()
		{
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.ViewIcon_16;
			else
				return IconFactory.Instance.ViewIcon_16_256;
		}

		/// <summary>
		/// Gets the Calendar icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon CalendarIcon_16()
		{
			// The calendar action uses the month-view calendar icon, and the date calculator below
			// uses the multiweek one.
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.CalendarMonthIcon_16;
			else
				return IconFactory.Instance.CalendarMonthIcon_16_256;
		}

		/// <summary>
		/// Gets the Date Calculator icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon DateCalculatorIcon_16()
		{
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.CalendarMultiweekIcon_16;
			else
				return IconFactory.Instance.CalendarMultiweekIcon_16_256;
		}

		/// <summary>
		/// Gets the TaskList icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon TaskListIcon_16()
		{
			// The task list action uses the properties icon pair.
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.PropertiesIcon_16;
			else
				return IconFactory.Instance.PropertiesIcon_16_256;
		}

		/// <summary>
		/// Gets the options icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon OptionsIcon_16()
		{
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.GeneralOptionsIcon_16;
			else
				return IconFactory.Instance.GeneralOptionsIcon_16_256;
		}

		/// <summary>
		/// Gets the security icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon SecurityIcon_16()
		{
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.SecurityIcon_16;
			else
				return IconFactory.Instance.SecurityIcon_16_256;
		}

		/// <summary>
		/// Gets internet update icon.
		/// </summary>
		/// <returns>Icon (could be 16 index color or 16x16 256 color icon</returns>
		public static System.Drawing.Icon InternetUpdateIcon_16()
		{
			if(EnvironmentLibrary.GetIsWindowsXPOrSibling())
				return IconFactory.Instance.InternetUpdateIcon_16;
			else
				return IconFactory.Instance.InternetUpdateIcon_16_256;
		}

        /// <summary>
        /// Display a specific WinReminder help topic.
        /// </summary>
        /// <param name="handle">HWND handle.</param>
        /// <param name="applicationName">Name of application.</param>
        /// <param name="helpFileName">chm file name</param>
        /// <param name="htmlName">html file name with chm</param>
        public static void DisplayHelpTopic(IntPtr handle, string applicationName, string helpFileName, string htmlName)
        {
            // The topic is looked up under the html folder inside the help file. For example,
            // htmlName "options.htm" is requested as html\options.htm. When ShowHelp reports
            // false, the user sees a warning instead of an exception, and nothing is returned to
            // the caller.
            if(!HelpLibrary.ShowHelp(helpFileName, handle, HelpLibrary.HelpWindowStyle.Topic, @"html\" + htmlName))
            {
				MessageBox.Show("Unable to display help.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Displays a message box with the results of an attempted load operation.
        /// </summary>
        /// <param name="result">Result to being displayed.</param>
        /// <param name="applicationName">Application name.</param>
        /// <param name="supressLoadAndSaveMessages">Whether to suppress the success message.</param>
        /// <param name="warnAboutNetworkProblems">Whether to displaying a warning.</param>
        public static void DisplayLoadMessage(LoadResult result, string applicationName, bool supressLoadAndSaveMessages, bool warnAboutNetworkProblems)
        {
            // Only the success message obeys supressLoadAndSaveMessages. Failed, TooNewFileFormat
            // and Cancelled are always shown as errors, whatever the flags say. A LoadResult value
            // not listed here shows no message at all.
            switch(result)
            {
				case LoadResult.Succeeded:
				{
					if(!supressLoadAndSaveMessages)
						MessageBox.Show("Load operation succeeded.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				}
				case LoadResult.Failed:
				{
					MessageBox.Show("Load operation failed.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				}
				case LoadResult.NewerVersion:
				{
					MessageBox.Show("Newer file format encountered.\n\nPlease update WinReminders to the latest version and try again.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				}
				// Local data is still loaded in this case, so it is only a warning. It appears
				// only when warnAboutNetworkProblems is true; otherwise the fallback is silent.
				case LoadResult.FailedNetworkOnly:
				{
					if(warnAboutNetworkProblems)
						MessageBox.Show("Load operation failed for specified network location.\n\nLocal data was loaded successfully.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
				}
				case LoadResult.LoadAborted:
				{
					MessageBox.Show("Load operation aborted.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				}
            }
        }

        /// <summary>
        /// Displays a message box with the results of an attempted save operation.
        /// </summary>
        /// <param name="result">Result to being displayed.</param>
        /// <param name="applicationName">Application name.</param>
        /// <param name="supressLoadAndSaveMessages">Whether to suppress the success and no-edits messages.</param>
        /// <param name="warnAboutNetworkProblems">Whether to displaying a warning.</param>
        public static void DisplaySaveMessage(SaveCloseResult result, string applicationName, bool supressLoadAndSaveMessages, bool warnAboutNetworkProblems)
        {
            // The suppress flag hides both Success and ClosedNoChanges, because neither needs user
            // action. Failed and Cancelled always show an error. Unlisted results show nothing.
            switch(result)
            {
				case SaveCloseResult.Succeeded:
				{
					if(!supressLoadAndSaveMessages)
						MessageBox.Show("Save operation succeeded.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				}
				case SaveCloseResult.Failed:
				{
					MessageBox.Show("Save operation failed.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				}
				// The local save still succeeded here, so this is a warning, and it is shown only
				// when warnAboutNetworkProblems is true.
				case SaveCloseResult.FailedNetworkOnly:
				{
					if(warnAboutNetworkProblems)
						MessageBox.Show("Save operation failed for specified network location.\n\nLocal data was saved successfully.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
				}
				case SaveCloseResult.SaveAborted:
				{
					MessageBox.Show("Save operation aborted.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				}
				case SaveCloseResult.NoSaveRequired:
				{
					if(!supressLoadAndSaveMessages)
						MessageBox.Show("No edits to save.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				}
            }
        }

		/// <summary>
		/// Get a list of task priority choices.
		/// </summary>
		/// <returns></returns>
		public static IList GetTaskPriorityChoiceList()
		{
			// Each entry is a DictionaryEntry whose Key is the enum value and whose Value is the
			// display text, so a bound list can use Value for display and Key for the selected
			// value. A new list is built on every call, and items follow the order of
			// SupportedTaskPriorities.
			ArrayList result = new ArrayList();

			foreach(TaskPriority taskPriority in SupportedTaskPriorities)
				result.Add(new DictionaryEntry(taskPriority, EnumerationText.TaskPriorityToString(taskPriority)));
				 
			return result;
		}

		/// <summary>
		/// Get a list of task time trigger choices.
		/// </summary>
		/// <returns></returns>
		public static IList GetTaskTimeTriggerChoiceList()
		{
			// Same shape as the priority list. Items follow the order of
			// SupportedTaskTimeTriggers.
			ArrayList result = new ArrayList();

			foreach(TaskTimeTrigger taskTimeTrigger in SupportedTaskTimeTriggers)
				result.Add(new DictionaryEntry(taskTimeTrigger, EnumerationText.TaskTimeTriggerToString(taskTimeTrigger)));
				 
			return result;
		}

		/// <summary>
		/// Get a list of window choices.
		/// </summary>
		/// <returns></returns>
		public static IList GetApplicationAppearanceChoiceList()
		{
			// Same shape as the priority list. Items follow the order of
			// SupportedApplicationAppearances.
			ArrayList result = new ArrayList();

			foreach(ApplicationAppearance applicationAppearance in SupportedApplicationAppearances)
				result.Add(new DictionaryEntry(applicationAppearance, EnumerationText.ApplicationAppearanceToString(applicationAppearance)));
				 
			return result;
		}

		/// <summary>
		/// Gets a list of color scheme choices.
		/// </summary>
		/// <returns></returns>
		public static IList GetColorSchemeChoiceList()
		{
			// Same shape as the priority list. Items follow the order of SupportedColorSchemes.
			ArrayList result = new ArrayList();

			foreach(ColorScheme colorScheme in SupportedColorSchemes)
				result.Add(new DictionaryEntry(colorScheme, EnumerationText.ColorSchemeToString(colorScheme)));
				 
			return result;
		}

		/// <summary>
		/// Converts the filter operator enumeration to a data view string.
		/// </summary>
		/// <param name="filterOperator">Filter operator enumeration.</param>
		/// <returns>Filter operator row filter string.</returns>
		public static string FilterOperatorToString(FilterOperator filterOperator)
		{
			// The first six cases return comparison symbols such as "<>". The last four return
			// readable captions rather than symbols. Any operator not listed yields an empty
			// string, never null.
			switch(filterOperator)
			{
				case FilterOperator.Equal:
					return "=";
				case FilterOperator.NotEqual:
					return "<>";
				case FilterOperator.GreaterThan:
					return ">";
				case FilterOperator.LessThan:
					return "<";
				case FilterOperator.GreaterThanOrEqual:
					return ">=";
				case FilterOperator.LessThanOrEqual:
					return "<=";
				case FilterOperator.StartsWith:
					return "Starts with";
				case FilterOperator.EndsWith:
					return "Ends with";
				case FilterOperator.Contains:
					return "Contains";
				case FilterOperator.DoesntContain:
					return "Doesn't Contain";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Converts the filter enumeration to a string.
		/// </summary>
		/// <param name="taskFilter">Filter enumeration.</param>
		/// <returns>Filter enumeration string.</returns>
		public static string TaskFilterToString(TaskFilter taskFilter)
		{
			// Returns a display caption for each filter. An unlisted filter yields an empty
			// string, never null.
			switch(taskFilter)
			{
				case TaskFilter.CompletedTasks:
					return "Completed Tasks";
				case TaskFilter.High:
					return "High Priority";
				case TaskFilter.IncompleteTasks:
					return "Incomplete Tasks";
				case TaskFilter.Low:
					return "Low Priority";
				case TaskFilter.None:
					return "No Filter";
				case TaskFilter.Normal:
					return "Normal Priority";
				case TaskFilter.UberAlles:
					return "Uber Alles Priority";
				case TaskFilter.Category:
					return "Category";
				case TaskFilter.Composite:
					return "Composite";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Supported recurrence intervals.
		/// </summary>
		public static RecurrenceInterval[] SupportedRecurrenceIntervals
		{
			get
			{
				// Every getter here builds a fresh array on each call, so a caller can reorder or
				// change the result without affecting other callers. The array order is the order
				// offered to the user; here None comes first and RuleBased last.
				return new RecurrenceInterval[]{
												   RecurrenceInterval.None,
												   RecurrenceInterval.Daily,
												   RecurrenceInterval.Weekly,
												   RecurrenceInterval.Fortnightly,
												   RecurrenceInterval.FourWeekly,
												   RecurrenceInterval.Monthly,
												   RecurrenceInterval.BiMonthly,
												   RecurrenceInterval.Quarterly,
												   RecurrenceInterval.HalfYearly,
												   RecurrenceInterval.Yearly,
												   RecurrenceInterval.RuleBased
											   };
			}
		}

		/// <summary>
		/// Supported task priorities.
		/// </summary>
		public static TaskPriority[] SupportedTaskPriorities
		{
			get
			{
				// Listed from lowest to highest. GetTaskPriorityChoiceList shows them in this
				// order.
				return new TaskPriority[]{
											 TaskPriority.Low,
											 TaskPriority.Normal,
											 TaskPriority.High,
											 TaskPriority.UberAlles
										 };
			}
		}

		/// <summary>
		/// Supported task time triggers.
		/// </summary>
		public static TaskTimeTrigger[] SupportedTaskTimeTriggers
		{
			get
			{
				return new TaskTimeTrigger[]{
												TaskTimeTrigger.Daily,
												TaskTimeTrigger.Weekly,
												TaskTimeTrigger.AtLogon
											};
			}
		}

		/// <summary>
		/// Supported application appearances.
		/// </summary>
		public static ApplicationAppearance[] SupportedApplicationAppearances
		{
			get
			{
				return new ApplicationAppearance[]{
												   ApplicationAppearance.Standard,
												   ApplicationAppearance.Office2002,
												   ApplicationAppearance.Office2003
											   };
			}
		}

		/// <summary>
		/// Supported color schemes.
		/// </summary>
		public static ColorScheme[] SupportedColorSchemes
		{
			get
			{
				return new ColorScheme[]{
											ColorScheme.Automatic,
											ColorScheme.Blue,
											ColorScheme.Olive,
											ColorScheme.Silver,
											ColorScheme.Standard
										};
			}
		}

		/// <summary>
		/// List of days of week.
		/// </summary>
		public static DayOfWeek[] SupportedDaysOfWeek
		{
			get
			{
				// The week starts on Monday here, while System.DayOfWeek numbers Sunday as 0. So
				// an index into this array is not the enum value: index 0 is Monday, whose value
				// is 1, and index 6 is Sunday, whose value is 0. Map through the array rather than
				// casting an index.
				return new DayOfWeek[]{
										  DayOfWeek.Monday,
										  DayOfWeek.Tuesday,
										  DayOfWeek.Wednesday,
										  DayOfWeek.Thursday,
										  DayOfWeek.Friday,
										  DayOfWeek.Saturday,
										  DayOfWeek.Sunday
									  };
			}
		}

		/// <summary>
		/// List of rule every recurrence values.
		/// </summary>
		public static RuleEveryValue[] SupportedRuleEveryValues
		{
			get
			{
				// Ordinal choices for rules such as "first Monday". Last is the fifth entry, at
				// index 4.
				return new RuleEveryValue[]{
											   RuleEveryValue.First,
											   RuleEveryValue.Second,
											   RuleEveryValue.Third,
											   RuleEveryValue.Fourth,
											   RuleEveryValue.Last
										   };
			}
		}

		/// <summary>
		/// List of rule month recurrence values.
		/// </summary>
		public static RuleMonthValue[] SupportedRuleMonthValues
		{
			get
			{
				// EveryMonth comes first, so January is at index 1 and December at index 12. Code that
				// treats the array index as a month number depends on EveryMonth staying in front.
				return new RuleMonthValue[]{
											   RuleMonthValue.EveryMonth,
											   RuleMonthValue.January,
											   RuleMonthValue.February,
											   RuleMonthValue.March,
											   RuleMonthValue.April,
											   RuleMonthValue.May,
											   RuleMonthValue.June,
											   RuleMonthValue.July,
											   RuleMonthValue.August,
											   RuleMonthValue.September,
											   RuleMonthValue.October,
											   RuleMonthValue.November,
											   RuleMonthValue.December
										   };
			}
		}
	}
}
