/*
 * Builds the subject and plain-text body of automatic reminder e-mails from an event; the body
 * gives label, date, duration, days to go and notes on separate lines.
 */
using System;

namespace HomeAssistantLibrary {
	public class TextSupport {
		public TextSupport() { }

		public static string GetAutomaticEmailSubjectFor(IEvent eventObject) {
			return "WinReminders Reminder: " + eventObject.Label;
		}

		public static string GetAutomaticEmailBodyFor(IEvent eventObject) {
			// The event must also implement IEventSchedule and IEventStatus, or these casts throw
			// InvalidCastException.
			IEventSchedule eventSchedule = (IEventSchedule)eventObject;
			IEventStatus eventStatus = (IEventStatus)eventObject;

			string emailMessage = "This e-mail is an automatically generated e-mail sent to remind you " + 
				"about the following event: " + System.Environment.NewLine + "Event Label: " + 
				eventObject.Label + System.Environment.NewLine;

			// An overdue event reports its previous date, any other the first of its next dates,
			// in the current culture's long date form.
			if (eventStatus.IsOverdue)
				emailMessage += "Event Date: " + eventSchedule.PreviousDate.ToLongDateString() + System.Environment.NewLine;
			else
				emailMessage += "Event Date: " + eventSchedule.NextDates[ 0 ].ToLongDateString() + System.Environment.NewLine;
				
			emailMessage += "Event Duration (days): " + eventSchedule.Duration.ToString(System.Globalization.CultureInfo.InvariantCulture) + 
				System.Environment.NewLine + "Days To Go: " + eventSchedule.DaysToGo.ToString(
				System.Globalization.CultureInfo.InvariantCulture) + System.Environment.NewLine + "Event Notes: " + 
				System.Environment.NewLine + "~~~~~~~~~~~" + System.Environment.NewLine + eventObject.Notes;

			return emailMessage;
		}
	}
}
