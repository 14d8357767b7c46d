/*
 * Static helpers for task filtering and for option lists. The choice-list methods turn a fixed
 * array of supported enum values into value-and-text pairs for a list. MeetsFilter decides whether
 * a task passes either a single simple filter or a composite of category, priority and
 * percent-complete tests. The composite tests go through the private MeetsComparison overloads.
 * The load and save methods keep both kinds of filter under the current user's registry, one value
 * name per setting, and each load method reads back the names its save method writes. Every
 * Supported* property builds a new array on each read.
 */
using System;
using System.Collections;
using Microsoft.Win32;
using System.Collections.Generic;
using WELBELIX.CommonLibrary.Enumerations;
using WELBELIX.TaskScheduler;

namespace HomeAssistantLibrary
{
	//////////////////////////////////////////////////////////
	/// <summary>
	/// Provides and Home Assistant support methods.
	/// </summary>
	public class HomeAssistantSupport
	{
		//////////////////////////////////////////////////////////
		public HomeAssistantSupport()
		{
		}

		//////////////////////////////////////////////////////////
		/// <summary>
		/// Returns a list of various task priority types supported in the
		/// application.
		/// </summary>
		public static IList GetTaskPriorityChoiceList()
		{
			// Create a collection to contain the list entries.
			ArrayList loValues = new ArrayList();

			// Fill the list now.
			TaskPriority[] loPriorityList =
				HomeAssistantSupport.SupportedTaskPriorities;
			// GetUpperBound(0) is the last index, so the inclusive loop visits every element once.
			// Each entry pairs the enum value (key) with its display text (value), in the array's
			// order, so UberAlles comes first.
			for (int i = 0 ; i <= loPriorityList.GetUpperBound(0) ; i++)
			{
				// Add the current entry.
				loValues.Add(
					new DictionaryEntry(
						loPriorityList[i],
						HomeAssistantEnumerationText.TaskPriorityToString(loPriorityList[i])));
			}

			return (loValues);
		}

		//////////////////////////////////////////////////////////
		/// <summary>
		/// Returns a list of various task time triggers types supported in the
		/// application.
		/// </summary>
		public static IList GetTaskTimeTriggerChoiceList()
		{
			// Create a collection to contain the list entries.
			ArrayList loValues = new ArrayList();

			// Fill the list now.
			TaskTimeTrigger[] loTriggerList =
				HomeAssistantSupport.SupportedTaskTimeTriggers;
			// Three entries result, in the order Daily, Weekly, AtLogon, each keyed by the enum
			// value.
			for (int i = 0 ; i <= loTriggerList.GetUpperBound(0) ; i++)
			{
				// Add the current entry.
				loValues.Add(
					new DictionaryEntry(
						loTriggerList[i],
						HomeAssistantEnumerationText.TaskTimeTriggerToString(loTriggerList[i])));
			}

			return (loValues);
		}

		//////////////////////////////////////////////////////////
		/// <summary>
		/// Returns a list of various next date view types.
		/// </summary>
		public static IList GetNextDateViewChoiceList()
		{
			// Create a collection to contain the list entries.
			ArrayList loValues = new ArrayList();

			// Fill the list now.
			NextDateViewType[] loTypeList =
				HomeAssistantSupport.SupportedNextDateViewTypes;

			// The source array has 69 entries: four named formats followed by Custom01 to
			// Custom65.
			for (int i = 0 ; i <= loTypeList.GetUpperBound(0) ; i++)
			{
				// Add the current entry.
				loValues.Add(
					new DictionaryEntry(
						loTypeList[i],
						HomeAssistantEnumerationText.NextDateViewTypeToString(loTypeList[i])));
			}

			return (loValues);
		}

		//////////////////////////////////////////////////////////
		public static string FilterOperatorToString(FilterOperator filterOperator)
		{
			// Which filter operator?
			switch(filterOperator)
			{
			// Comparison operators map to their symbols and text operators map to words; any other
			// value falls through to an empty string.
			case FilterOperator.Equal:
				return("=");
			case FilterOperator.NotEqual:
				return("<>");
			case FilterOperator.GreaterThan:
				return(">");
			case FilterOperator.LessThan:
				return("<");
			case FilterOperator.GreaterThanOrEqual:
				return(">=");
			case FilterOperator.LessThanOrEqual:
				return("<=");
			case FilterOperator.StartsWith:
				return("Starts with");
			case FilterOperator.EndsWith:
				return("Ends with");
			case FilterOperator.Contains:
				return("Contains");
			case FilterOperator.DoesntContain:
				return("Doesn't Contain");
			default:
				return(string.Empty);
			}
		}

		//////////////////////////////////////////////////////////
		public static string TaskFilterToString(TaskFilter taskFilter)
		{
			// Which task filter?
			switch (taskFilter)
			{
			// Any value without a case here, including one cast from an out-of-range int, maps to
			// an empty string.
			case TaskFilter.CompletedTasks:
				return("Completed Tasks");
			case TaskFilter.High:
				return("High Priority");
			case TaskFilter.IncompleteTasks:
				return("Incomplete Tasks");
			case TaskFilter.Low:
				return("Low Priority");
			case TaskFilter.None:
				return("No Filter");
			case TaskFilter.Normal:
				return("Normal Priority");
			case TaskFilter.UberAlles:
				return("Uber Alles Priority");
			case TaskFilter.Category:
				return("Category");
			case TaskFilter.Composite:
				return("Composite");
			default:
				return(string.Empty);
			}
		}

		//////////////////////////////////////////////////////////
		public static bool MeetsFilter(ITask taskObject, TaskCompositeFilterSettings taskCompositeFilterSettings, TaskFilter activeFilter, string filterCategory)
		{
			// Only the Composite case reads taskCompositeFilterSettings, and only the Category
			// case reads filterCategory, so the other filters ignore those arguments.
			switch(activeFilter)
			{
			// PercentComplete of 100 or more counts as completed, so a value of 120 also matches.
			// IncompleteTasks below is the exact complement.
			case TaskFilter.CompletedTasks:
				// Match on completed tasks?
				if (taskObject.PercentComplete >= 100)
				{
					return(true);
				}
				else
				{
					return(false);
				}
			case TaskFilter.High:
				// Match on high priority?
				if (taskObject.Priority == TaskPriority.High)
				{
					return(true);
				}
				else
				{
					return(false);
				}
			case TaskFilter.Low:
				// Match on low priority?
				if (taskObject.Priority == TaskPriority.Low)
				{
					return(true);
				}
				else
				{
					return(false);
				}
			// With no filter, every task passes.
			case TaskFilter.None:
				// Match only with no filter.
				return(true);
			case TaskFilter.Normal:
				// Match on normal priority?
				if (taskObject.Priority == TaskPriority.Normal)
				{
					return(true);
				}
				else
				{
					return(false);
				}	
			case TaskFilter.UberAlles:
				// Match on uber alles priority?
				if (taskObject.Priority == TaskPriority.UberAlles)
				{
					return(true);
				}
				else
				{
					return(false);
				}	
			case TaskFilter.IncompleteTasks:
				// Match on incomplete tasks?
				if (taskObject.PercentComplete < 100)
				{
					return(true);
				}
				else
				{
					return(false);
				}
			// This is an exact, case-sensitive string comparison, unlike the composite category
			// test, which lowercases both sides.
			case TaskFilter.Category:
				// Match on category?
				if (taskObject.Category == filterCategory)
				{
					return(true);
				}
				else
				{
					return(false);
				}
			// Each of the three tests passes automatically when its FilterOn flag is false;
			// otherwise its MeetsComparison result decides. A task passes only if all three pass.
			// For example, with only FilterOnPriority set, operator GreaterThan and value High, an
			// UberAlles task passes and a Normal one fails. All three tests run even when an
			// earlier one has already failed.
			case TaskFilter.Composite:
				// Match on only the things specified in the composite.
				bool lbResult = false;
				bool lbCategoryResult = false;
				bool lbPriorityResult = false;
				bool lbPercentCompleteResult = false;
				lbResult =
					(taskCompositeFilterSettings.FilterOnCategory == false ||
					(taskCompositeFilterSettings.FilterOnCategory == true &&
					HomeAssistantSupport.MeetsComparison(
					taskObject.Category,
					taskCompositeFilterSettings.CategoryOperator,
					taskCompositeFilterSettings.CategoryValueTokens)));
				// lbResult is reused for each test, so each result has to be copied out before the
				// next assignment overwrites it.
				lbCategoryResult = lbResult;
				lbResult =
					(taskCompositeFilterSettings.FilterOnPriority == false ||
					(taskCompositeFilterSettings.FilterOnPriority == true &&
					HomeAssistantSupport.MeetsComparison(
					taskObject.Priority,
					taskCompositeFilterSettings.PriorityOperator,
					taskCompositeFilterSettings.PriorityValue)));
				lbPriorityResult = lbResult;
				lbResult =
					(taskCompositeFilterSettings.FilterOnPercentComplete == false ||
					(taskCompositeFilterSettings.FilterOnPercentComplete == true &&
					HomeAssistantSupport.MeetsComparison(
					taskObject.PercentComplete,
					taskCompositeFilterSettings.PercentCompleteOperator,
					taskCompositeFilterSettings.PercentCompleteValue)));
				lbPercentCompleteResult = lbResult;
				if (
					(lbCategoryResult == true) && 
					(lbPriorityResult == true) &&
					(lbPercentCompleteResult == true))
				{
					return(true);
				}
				else
				{
					return(false);
				}
			// A filter value with no case here lets every task through rather than hiding them
			// all.
			default:
				// Unrecognized filter.
				return(true);
			}
		}

		///////////////////////////////////////////////////////////////
		public static void LoadSimpleFilter(string registrySettingsLocation, out TaskFilter activeFilter, out string filterCategory)
		{
			// Temporary...
			object loTemp;

			// Read the active filter from the registry.
			loTemp =
				WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"ActiveTaskFilter");
			// A missing value falls back to None; otherwise the stored value is cast straight to
			// TaskFilter, matching the int that SaveSimpleFilter writes.
			if (loTemp == null)
			{
				activeFilter = TaskFilter.None;
			}
			else
			{
				activeFilter = (TaskFilter) loTemp;
			}

			// Read the filter category from the registry.
			loTemp =
				WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"TaskFilterCategory");
			// A missing category becomes an empty string, so the out parameter is never left null
			// by this branch.
			if (loTemp == null)
			{
				filterCategory = string.Empty;
			}
			else
			{
				filterCategory = (string) loTemp;
			}
		}

		///////////////////////////////////////////////////////////////
		public static TaskCompositeFilterSettings LoadCompositeFilter(string registrySettingsLocation)
		{
			// A new settings object starts with all three flags false and all operators Equal, so
			// if nothing loads it passes every task.
			TaskCompositeFilterSettings loResult = new TaskCompositeFilterSettings();

			// A single try covers all nine reads. If one read returns null or the wrong type, it
			// throws, the later reads are skipped, and the settings read before it keep their
			// loaded values.
			try
			{
				// The flags are read back through ToString and bool.Parse, so stored text of
				// "True" or "False" in any case is accepted. Other text throws and ends the load.
				loResult.FilterOnCategory =
					bool.Parse(
					(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
					Registry.CurrentUser,
					registrySettingsLocation,
					"FilterOnCategory")).ToString());
				loResult.FilterOnPriority =
					bool.Parse(
					(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
					Registry.CurrentUser,
					registrySettingsLocation,
					"FilterOnPriority")).ToString());
				loResult.FilterOnPercentComplete =
					bool.Parse(
					(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
					Registry.CurrentUser,
					registrySettingsLocation,
					"FilterOnPercentComplete")).ToString());
				// Operators are cast directly from the stored value, mirroring the int casts in
				// SaveCompositeFilter.
				loResult.CategoryOperator =
					(FilterOperator)
					(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
					Registry.CurrentUser,
					registrySettingsLocation,
					"CategoryOperator"));
				loResult.PriorityOperator =
					(FilterOperator)
					(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
					Registry.CurrentUser,
					registrySettingsLocation,
					"PriorityOperator"));
				loResult.PercentCompleteOperator =
					(FilterOperator)
					(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
					Registry.CurrentUser,
					registrySettingsLocation,
					"PercentCompleteOperator"));
				// Assigning through the property also clears the cached category tokens.
				loResult.CategoryValue =
					(string)
					(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
					Registry.CurrentUser,
					registrySettingsLocation,
					"CategoryValue"));
				loResult.PriorityValue =
					(TaskPriority)
					(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
					Registry.CurrentUser,
					registrySettingsLocation,
					"PriorityValue"));
				loResult.PercentCompleteValue =
					(int)
					(WELBELIX.CommonLibrary.RegistryLibrary.GetValue(
					Registry.CurrentUser,
					registrySettingsLocation,
					"PercentCompleteValue"));
			}
			catch(Exception loError)
			{
				// The failure is logged rather than rethrown, and the caller still gets a usable,
				// possibly partly defaulted, settings object.
				WELBELIX.CommonLibrary.Support.Log.Current.LogFile.WriteHandledException(
					"HomeAssistantSupport", "LoadCompositeFilter", loError, "Failed to load filter.");
			}

			return(loResult);
		}

		///////////////////////////////////////////////////////////////
		public static void SaveSimpleFilter(string registrySettingsLocation, TaskFilter activeFilter, string filterCategory)
		{
			// Save the active task filter.
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"ActiveTaskFilter",
				(int) activeFilter);

			// Save the task filter category.
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"TaskFilterCategory",
				filterCategory);
		}

		///////////////////////////////////////////////////////////////
		public static void SaveCompositeFilter(string registrySettingsLocation, TaskCompositeFilterSettings filterSettings)
		{
			// Save whether we want to check for the applicability of each filter or not
			// and what each filter should use.
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"FilterOnCategory",
				filterSettings.FilterOnCategory);
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"FilterOnPriority",
				filterSettings.FilterOnPriority);
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"FilterOnPercentComplete",
				filterSettings.FilterOnPercentComplete);
			// Enum settings are written as ints so the load side can cast them back; the flags and
			// PercentCompleteValue are written as they are.
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"CategoryOperator",
				(int) filterSettings.CategoryOperator);
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"PriorityOperator",
				(int) filterSettings.PriorityOperator);
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"PercentCompleteOperator",
				(int) filterSettings.PercentCompleteOperator);
			// This reads through the CategoryValue getter, which turns an empty category into a
			// single space, so an empty category is saved as " ".
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"CategoryValue",
				filterSettings.CategoryValue);
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"PriorityValue",
				(int) filterSettings.PriorityValue);
			WELBELIX.CommonLibrary.RegistryLibrary.SetValue(
				Registry.CurrentUser,
				registrySettingsLocation,
				"PercentCompleteValue",
				filterSettings.PercentCompleteValue);
		}

		//////////////////////////////////////////////////////////
		private static bool MeetsComparison(
			string currentValue,
			FilterOperator filterOperator,
			List<string> filterValues)
		{
			// Get a lowercase copy of the value to filter on...
			string lsLowerCurrentValue = string.Copy(currentValue);
			// The tokens from CategoryValueTokens are already lowercase, so lowercasing this side
			// makes every text comparison case-insensitive; for example "Work" matches a token
			// entered as "WORK". A null category makes string.Copy throw before this line.
			lsLowerCurrentValue = lsLowerCurrentValue.ToLower();

			switch (filterOperator)
			{
				// Equal passes if the value matches any one of the tokens.
				case FilterOperator.Equal:
					foreach (string loString in filterValues)
					{
						// Does it match any of the tokens?
						if (lsLowerCurrentValue == loString)
						{
							return(true);
						}
					}
					return(false);
				// NotEqual passes only if the value matches none of the tokens. With an empty
				// token list it passes.
				case FilterOperator.NotEqual:
					bool lbFoundNotEqual = true;
					foreach (string loString in filterValues)
					{
						// Does it match any of the tokens?
						if (lsLowerCurrentValue == loString)
						{
							// Not a match.
							lbFoundNotEqual = false;
						}
					}
					return(lbFoundNotEqual);
				// Contains passes if any token is a substring. For the category "home office" and
				// the tokens "work" and "office", Contains is true and DoesntContain below is
				// false.
				case FilterOperator.Contains:
					foreach (string loString in filterValues)
					{
						// Does it match any of the tokens?
						if (lsLowerCurrentValue.IndexOf(loString) != -1)
						{
							return(true);
						}
					}
					return(false);
				case FilterOperator.DoesntContain:
					bool lbFoundDoesntContain = true;
					foreach (string loString in filterValues)
					{
						// Does it match any of the tokens?
						if (lsLowerCurrentValue.IndexOf(loString) != -1)
						{
							// Not a match.
							lbFoundDoesntContain = false;
						}
					}
					return(lbFoundDoesntContain);
				// StartsWith and EndsWith also pass on the first token that matches.
				case FilterOperator.StartsWith:
					foreach (string loString in filterValues)
					{
						// Does it match any of the tokens?
						if (lsLowerCurrentValue.StartsWith(loString))
						{
							return(true);
						}
					}
					return(false);
				case FilterOperator.EndsWith:
					foreach (string loString in filterValues)
					{
						// Does it match any of the tokens?
						if (lsLowerCurrentValue.EndsWith(loString))
						{
							return(true);
						}
					}
					return(false);
				// Ordering operators such as GreaterThan have no meaning for text, so they never
				// match a category.
				default:
					return(false);
			}
		}

		//////////////////////////////////////////////////////////
		private static bool MeetsComparison(
			TaskPriority currentValue,
			FilterOperator filterOperator,
			TaskPriority filterValue)
		{
			// TaskPriority lists the highest priority first, so the values go in the other way
			// round: GreaterThan High matches UberAlles.
			return(
				HomeAssistantSupport.MeetsComparison(
				(int) filterValue,
				filterOperator,
				(int) currentValue));
		}

		//////////////////////////////////////////////////////////
		private static bool MeetsComparison(
			int currentValue,
			FilterOperator filterOperator,
			int filterValue)
		{
			// Which filter operator?
			switch(filterOperator)
			{
			// This overload serves both priority and percent complete. For example,
			// GreaterThanOrEqual with a value of 50 passes a task at 75. The text operators fall
			// to the default case and never match.
			case FilterOperator.Equal:
				return(currentValue == filterValue);
			case FilterOperator.NotEqual:
				return(currentValue != filterValue);
			case FilterOperator.GreaterThan:
				return(currentValue > filterValue);
			case FilterOperator.GreaterThanOrEqual:
				return(currentValue >= filterValue);
			case FilterOperator.LessThan:
				return(currentValue < filterValue);
			case FilterOperator.LessThanOrEqual:
				return(currentValue <= filterValue);
			default:
				return(false);
			}
		}

		//////////////////////////////////////////////////////////
		#region Supported Types

		///////////////////////////////////////////////////////////////
		public static PrintType[] SupportedPrintTypes
		{
			get
			{
				// Each getter returns a new array, so a caller can change its copy without
				// affecting later reads.
				return (new PrintType[]
				{
					PrintType.Events,
					PrintType.Tasks
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static NextDateViewType[] SupportedNextDateViewTypes
		{
			get
			{
				// The order here becomes the order of GetNextDateViewChoiceList.
				return (new NextDateViewType[]
				{
					NextDateViewType.Short,
					NextDateViewType.Long,
					NextDateViewType.MonthDay,
					NextDateViewType.MonthYear,
					NextDateViewType.Custom01,
					NextDateViewType.Custom02,
					NextDateViewType.Custom03,
					NextDateViewType.Custom04,
					NextDateViewType.Custom05,
					NextDateViewType.Custom06,
					NextDateViewType.Custom07,
					NextDateViewType.Custom08,
					NextDateViewType.Custom09,
					NextDateViewType.Custom10,
					NextDateViewType.Custom11,
					NextDateViewType.Custom12,
					NextDateViewType.Custom13,
					NextDateViewType.Custom14,
					NextDateViewType.Custom15,
					NextDateViewType.Custom16,
					NextDateViewType.Custom17,
					NextDateViewType.Custom18,
					NextDateViewType.Custom19,
					NextDateViewType.Custom20,
					NextDateViewType.Custom21,
					NextDateViewType.Custom22,
					NextDateViewType.Custom23,
					NextDateViewType.Custom24,
					NextDateViewType.Custom25,
					NextDateViewType.Custom26,
					NextDateViewType.Custom27,
					NextDateViewType.Custom28,
					NextDateViewType.Custom29,
					NextDateViewType.Custom30,
					NextDateViewType.Custom31,
					NextDateViewType.Custom32,
					NextDateViewType.Custom33,
					NextDateViewType.Custom34,
					NextDateViewType.Custom35,
					NextDateViewType.Custom36,
					NextDateViewType.Custom37,
					NextDateViewType.Custom38,
					NextDateViewType.Custom39,
					NextDateViewType.Custom40,
					NextDateViewType.Custom41,
					NextDateViewType.Custom42,
					NextDateViewType.Custom43,
					NextDateViewType.Custom44,
					NextDateViewType.Custom45,
					NextDateViewType.Custom46,
					NextDateViewType.Custom47,
					NextDateViewType.Custom48,
					NextDateViewType.Custom49,
					NextDateViewType.Custom50,
					NextDateViewType.Custom51,
					NextDateViewType.Custom52,
					NextDateViewType.Custom53,
					NextDateViewType.Custom54,
					NextDateViewType.Custom55,
					NextDateViewType.Custom56,
					NextDateViewType.Custom57,
					NextDateViewType.Custom58,
					NextDateViewType.Custom59,
					NextDateViewType.Custom60,
					NextDateViewType.Custom61,
					NextDateViewType.Custom62,
					NextDateViewType.Custom63,
					NextDateViewType.Custom64,
					NextDateViewType.Custom65
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static EventGroupingMethod[] SupportedEventGroupingMethods
		{
			get
			{
				return (new EventGroupingMethod[]
				{
					EventGroupingMethod.ByCreationDate,
					EventGroupingMethod.ByDueDate
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static TaskGroupingMethod[] SupportedTaskGroupingMethods
		{
			get
			{
				// Only these three grouping methods are offered, even if the enum defines others.
				return (new TaskGroupingMethod[]
				{
					TaskGroupingMethod.ByCreationDate,
					TaskGroupingMethod.ByPriority,
					TaskGroupingMethod.ByTaskView
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static EmailSendFrequency[] SupportedEmailSendFrequencies
		{
			get
			{
				return (new EmailSendFrequency[]
				{
					EmailSendFrequency.OnlyOnTheActualDay,
					EmailSendFrequency.EveryDayUntilTheActualDay,
					EmailSendFrequency.EveryDayOfNoticePeriod,
					EmailSendFrequency.UntilDismissedOrDeleted
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static CustomPeriodValue[] SupportedCustomPeriodValues
		{
			get
			{
				// These are the units offered for a custom period.
				return (new CustomPeriodValue[]
				{
					CustomPeriodValue.Days,
					CustomPeriodValue.Weeks,
					CustomPeriodValue.Months,
					CustomPeriodValue.Years
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static RecurrenceInterval[] SupportedRecurrenceIntervals
		{
			get
			{
				// None comes first, so a list built from this array begins with no recurrence.
				return (new RecurrenceInterval[]
				{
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
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static TaskPriority[] SupportedTaskPriorities
		{
			get
			{
				// Highest priority comes first, and GetTaskPriorityChoiceList keeps this order.
				return (new TaskPriority[]
				{
					TaskPriority.UberAlles,
					TaskPriority.High,
					TaskPriority.Normal,
					TaskPriority.Low
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static TaskTimeTrigger[] SupportedTaskTimeTriggers
		{
			get
			{
				return (new TaskTimeTrigger[]
				{
					TaskTimeTrigger.Daily,
					TaskTimeTrigger.Weekly,
					TaskTimeTrigger.AtLogon
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static DayOfWeek[] SupportedDaysOfWeek
		{
			get
			{
				// Monday comes first here, even though DayOfWeek itself numbers Sunday as 0.
				return (new DayOfWeek[]
				{
					DayOfWeek.Monday,
					DayOfWeek.Tuesday,
					DayOfWeek.Wednesday,
					DayOfWeek.Thursday,
					DayOfWeek.Friday,
					DayOfWeek.Saturday,
					DayOfWeek.Sunday
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static RuleEveryValue[] SupportedRuleEveryValues
		{
			get
			{
				// These are the week positions a rule can name, ending with Last rather than a
				// fifth week.
				return (new RuleEveryValue[]
				{
					RuleEveryValue.First,
					RuleEveryValue.Second,
					RuleEveryValue.Third,
					RuleEveryValue.Fourth,
					RuleEveryValue.Last
				});
			}
		}

		///////////////////////////////////////////////////////////////
		public static RuleMonthValue[] SupportedRuleMonthValues
		{
			get
			{
				// default(RuleMonthValue) is the enum's zero value, listed ahead of the twelve
				// months.
				return (new RuleMonthValue[]
				{
					default(RuleMonthValue),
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
				});
			}
		}
		#endregion
	}
}
