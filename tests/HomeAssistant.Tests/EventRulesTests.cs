using System;
using System.Linq;
using HomeAssistantLibrary;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// The rules that the event and task jobs rest on: recurrence and next dates, notice periods,
	/// dismissal and sorting.
	/// </summary>
	public class EventRulesTests
	{
		/// <summary>
		/// Read once so that every expected date in a run is counted from the same day, even if the
		/// run crosses midnight.
		/// </summary>
		private static readonly DateTime Today = DateTime.Today;

		/// <summary>
		/// Returns the new event as EventBase. Callers cast further (Event, YearlyEvent) only for
		/// manager types whose AddNew gives that subclass.
		/// </summary>
		private static EventBase Add(HomeAssistantApplication application, EventManagerType type, DateTime reference, RecurrenceInterval interval)
		{
			EventBase added = (EventBase)application.GetManager(type).AddNew();
			added.ReferenceDate = reference;
			added.RecurrenceInterval = interval;
			return added;
		}

		[Fact]
		public void NextAndPreviousDatesFollowTheRecurrenceAndDismissalSkipsOne()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				// A weekly event with a reference ten days back falls at -10, -3 and +4 days from
				// today. That makes the previous date -3 and the next date +4.
				EventBase weekly = Add(application, EventManagerType.Meetings, Today.AddDays(-10), RecurrenceInterval.Weekly);
				Assert.Equal(Today.AddDays(-3), weekly.PreviousDate);
				Assert.Equal(Today.AddDays(4), weekly.NextDate);
				weekly.IsDismissed = true;
				// Dismissing moves the next date one interval on, 4 + 7 = 11, and a recurring
				// event does not expire. Clearing the flag brings back +4.
				Assert.Equal(Today.AddDays(11), weekly.NextDate);
				Assert.False(weekly.IsExpired);
				weekly.IsDismissed = false;
				Assert.Equal(Today.AddDays(4), weekly.NextDate);

				// An occurrence that falls on today counts as the next date, not as a past one.
				Assert.Equal(Today, Add(application, EventManagerType.BillsAndPayments, Today.AddMonths(-2), RecurrenceInterval.Monthly).NextDate);
				// Starting on 31 January, the monthly next date lands on the last day of a shorter
				// month instead of running into the following one.
				DateTime monthEnd = Add(application, EventManagerType.BillsAndPayments, new DateTime(Today.Year - 1, 1, 31), RecurrenceInterval.Monthly).NextDate;
				Assert.Equal(DateTime.DaysInMonth(monthEnd.Year, monthEnd.Month), monthEnd.Day);
				// 28 days is exactly two fortnights, so the next date is today.
				Assert.Equal(Today, Add(application, EventManagerType.Others, Today.AddDays(-28), RecurrenceInterval.Fortnightly).NextDate);
				EventBase once = Add(application, EventManagerType.Appointments, Today.AddDays(5), RecurrenceInterval.None);
				Assert.Equal(Today.AddDays(5), once.NextDate);
				Assert.False(once.IsRecurring);

				// Birthdays come back as YearlyEvent and take Yearly whatever interval is set
				// here.
				YearlyEvent birthday = (YearlyEvent)Add(application, EventManagerType.Birthdays, Today.AddYears(-3).AddDays(2), RecurrenceInterval.None);
				Assert.Equal(RecurrenceInterval.Yearly, birthday.RecurrenceInterval);
				Assert.Equal(Today.AddDays(2), birthday.NextDate);
				Assert.Equal(2, birthday.Count);

				Event lastFriday = (Event)Add(application, EventManagerType.Others, Today, RecurrenceInterval.RuleBased);
				lastFriday.RuleEveryValue = RuleEveryValue.Last;
				lastFriday.RuleDayOfTheWeek = DayOfWeek.Friday;
				DateTime expected = LastFriday(Today.Year, Today.Month);
				// If this month's last Friday has already passed, the expected date is next
				// month's last Friday.
				if (expected < Today)
				{
					DateTime nextMonth = Today.AddMonths(1);
					expected = LastFriday(nextMonth.Year, nextMonth.Month);
				}
				Assert.Equal(expected, lastFriday.NextDate);
				lastFriday.IsDismissed = true;
				// Dismissing skips to the last Friday of the month after the expected one.
				Assert.Equal(LastFriday(expected.AddMonths(1).Year, expected.AddMonths(1).Month), lastFriday.NextDate);
			}
		}

		/// <summary>
		/// Walks back from the last day of the month, at most six steps.
		/// </summary>
		private static DateTime LastFriday(int year, int month)
		{
			DateTime date = new DateTime(year, month, DateTime.DaysInMonth(year, month));
			while (date.DayOfWeek != DayOfWeek.Friday)
			{
				date = date.AddDays(-1);
			}
			return date;
		}

		[Fact]
		public void RemindersShowFromTheNoticePeriodAndOneOffEventsExpireWhenDismissed()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				EventBase bill = Add(application, EventManagerType.BillsAndPayments, Today.AddDays(5), RecurrenceInterval.None);
				// The event is five days out. A notice period of 4 does not show it yet and 5
				// does, so the bound is inclusive.
				bill.NoticePeriod = 4;
				Assert.False(bill.ShouldShowReminder);
				bill.NoticePeriod = 5;
				Assert.True(bill.ShouldShowReminder);

				EventBase missed = Add(application, EventManagerType.Appointments, Today.AddDays(-1), RecurrenceInterval.None);
				Assert.True(missed.IsOverdue);
				Assert.True(missed.ShouldShowReminder);
				// Dismissing a past one-off event clears IsOverdue, expires it, sets DaysToGo to
				// int.MinValue and hides its reminder.
				missed.IsDismissed = true;
				Assert.False(missed.IsOverdue);
				Assert.True(missed.IsExpired);
				Assert.Equal(int.MinValue, missed.DaysToGo);
				Assert.False(missed.ShouldShowReminder);

				bill.ReferenceDate = Today.AddDays(6);
				Assert.False(bill.IsDismissed);
			}
		}

		[Fact]
		public void EventsAndTasksSortByTheChosenFieldAndOrder()
		{
			using (Stores stores = new Stores())
			{
				HomeAssistantApplication application = stores.NewApplication();
				IEventManager manager = application.GetManager(EventManagerType.Others);
				foreach (int days in new[] { 9, 2, 5 })
				{
					Add(application, EventManagerType.Others, Today.AddDays(days), RecurrenceInterval.None).Label = "In " + days;
				}
				manager.Sort(EventSortField.NextDate, SortOrder.Ascending);
				// The labels were added as 9, 2, 5. Ascending next date gives 2, 5, 9.
				Assert.Equal(new[] { "In 2", "In 5", "In 9" }, Enumerable.Range(0, 3).Select(i => manager[i].Label));
				manager.Sort(EventSortField.Label, SortOrder.Descending);
				// Descending by label gives the same order as descending date only because the
				// labels differ in one digit.
				Assert.Equal(new[] { "In 9", "In 5", "In 2" }, Enumerable.Range(0, 3).Select(i => manager[i].Label));

				ITaskManager tasks = application.TaskManager;
				foreach (TaskPriority priority in new[] { TaskPriority.Low, TaskPriority.UberAlles, TaskPriority.Normal })
				{
					ITask task = tasks.AddNew();
					task.Label = priority.ToString();
					task.Priority = priority;
				}
				// Ascending priority puts UberAlles first and Low last.
				tasks.Sort(TaskSortField.Priority, SortOrder.Ascending);
				Assert.Equal(new[] { TaskPriority.UberAlles, TaskPriority.Normal, TaskPriority.Low }, Enumerable.Range(0, 3).Select(i => tasks[i].Priority).ToArray());
			}
		}
	}
}
