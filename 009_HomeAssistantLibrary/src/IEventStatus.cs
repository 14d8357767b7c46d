/*
 * Status of an event: reminder validity, expiry, overdue state, and dismissal with its date.
 */
using System;

namespace HomeAssistantLibrary
{
	public interface IEventStatus
	{
		bool IsValidForReminder { get; }
		bool IsExpired { get; }
		bool IsOverdue { get; }
		bool IsDismissed { get; set; }
		DateTime DismissedDate { get; }
	}
}
