/*
 * Defines the void callback signature for events that pass a sender and ManagerChangedEventArgs.
 */
namespace HomeAssistantControls
{
	#region SelectedManagerChangedHandler delegate
	public delegate void SelectedManagerChangedHandler(object sender, ManagerChangedEventArgs e);
	#endregion
}
