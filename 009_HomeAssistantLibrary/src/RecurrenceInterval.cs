/*
 * Recurrence intervals, numbered 1 to 11, from None up to RuleBased.
 */
namespace HomeAssistantLibrary
{
	public enum RecurrenceInterval
	{
		None=1,
		Daily=2,
		Weekly=3,
		Fortnightly=4,
		FourWeekly=5,
		Monthly=6,
		BiMonthly=7,
		Quarterly=8,
		HalfYearly=9,
		Yearly =10,
		RuleBased=11
	}
}
