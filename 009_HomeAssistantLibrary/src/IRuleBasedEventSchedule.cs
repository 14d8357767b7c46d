/*
 * Rule parts for a schedule: which occurrence, which weekday, and which month or every month.
 */
using System;

namespace HomeAssistantLibrary
{
	public interface IRuleBasedEventSchedule
	{
		RuleEveryValue RuleEveryValue {get; set;}
		DayOfWeek RuleDayOfTheWeek {get; set;}
		RuleMonthValue RuleMonthValue {get; set;}
	}
}
