/*
 * Choices for how often a reminder e-mail goes out around an event.
 */
namespace HomeAssistantLibrary {
	public enum EmailSendFrequency {
		FirstTimeInNoticePeriod,
		EveryDayOfNoticePeriod,
		OnlyOnTheActualDay,
		UntilDismissedOrDeleted,
		EveryDayUntilTheActualDay
	}
}
