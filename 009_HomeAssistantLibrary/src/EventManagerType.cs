/*
 * Kinds of event managers, plus the Unsynchronized and All values.
 */
namespace HomeAssistantLibrary
{
	public enum EventManagerType
	{
		BillsAndPayments,
		Birthdays,
		Anniversaries,
		Appointments,
		Others,
		SocialEngagements,
		Meetings,
		Holidays,
		Tasks,
		Unsynchronized,
		All
	}
}
