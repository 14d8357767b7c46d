/*
 * Lists the fields an event collection can be sorted by.
 */
using System;

namespace HomeAssistantLibrary
{
	public enum EventSortField
	{
		Label,
		NoticePeriod,
		Recurrence,
		NextDate,
		Dismissed,
		IsPublic,
		Count,
		Type,
		DaysToGo
	}
}
