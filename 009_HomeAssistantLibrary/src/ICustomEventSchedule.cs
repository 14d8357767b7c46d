/*
 * Custom recurrence as a count plus a unit, such as every 3 weeks.
 */
namespace HomeAssistantLibrary {
	public interface ICustomEventSchedule {
		int CustomEveryValue { get; set; }
		CustomPeriodValue CustomPeriodValue { get; set; }
	}
}
