/*
 * Declares an event handler delegate that takes SetListItemTextEventArgs, and an enum naming three
 * kinds of viewer form.
 */
using System.Windows.Forms;

using WELBELIX.CommonLibrary.Enumerations;
using WELBELIX.CommonLibrary.Support.EventArgs;
using WELBELIX.MenuFacade;
using HomeAssistantControls.Properties;
using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	public delegate void SetListItemTextHandler(object sender, SetListItemTextEventArgs e);

	public enum ViewerFormType 
	{
		ReminderForm,
		CalendarForm,
		SearchEventsForm
	}
}
