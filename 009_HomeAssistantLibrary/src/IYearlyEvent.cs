/*
 * Yearly event that exposes a count; YearlyEvent derives it from elapsed anniversaries.
 */
namespace HomeAssistantLibrary
{
	public interface IYearlyEvent
	{
		int Count {get;}
	}
}
