/*
 * Manager of yearly events that exposes a label text for the count.
 */
namespace HomeAssistantLibrary
{
	public interface IYearlyEventManager
	{
		string CountLabel { get;}
	}
}
