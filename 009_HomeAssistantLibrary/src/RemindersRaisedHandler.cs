/*
 * Delegate type for the application's RemindersRaised event.
 */
namespace HomeAssistantLibrary
{
	public delegate void RemindersRaisedHandler(object sender, RemindersRaisedEventArgs e);
}
