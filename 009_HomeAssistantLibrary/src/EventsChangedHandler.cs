/*
 * Delegate type for notifications that a set of events changed.
 */
namespace HomeAssistantLibrary
{
	public delegate void EventsChangedHandler(object sender, EventsChangedEventArgs e);
}
