/*
 * Units for custom periods; Days starts at 1, so zero names none.
 */
namespace HomeAssistantLibrary {
	public enum CustomPeriodValue {
		Days = 1,
		Weeks,
		Months,
		Years
	}
}
