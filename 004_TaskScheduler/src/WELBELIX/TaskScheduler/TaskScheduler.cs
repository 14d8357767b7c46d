using System;
using System.Linq;
using System.Text;

namespace WELBELIX.TaskScheduler {
	/// <summary>
	/// Creates and deletes the scheduled tasks of the Task Scheduler service (here its stand-in,
	/// TaskSchedulerService.Scheduler).
	/// </summary>
	public class TaskScheduler {
		public TaskScheduler() {
		}

		public void StartTaskSchedulerService() {
			TaskSchedulerService.Scheduler.Start();
		}

		/// <summary>
		/// Creates (or replaces) the task that runs the application with its parameters as the
		/// options schedule it: every DailyInterval days, every WeeklyInterval weeks on the ticked
		/// days, or at the user's log-on; the first two at StartTime.
		/// </summary>
		public void CreateTask(string userName, string taskName, string applicationName, string parameters, string comment, IReminderScheduleOptions options) {
			StringBuilder definition = new StringBuilder();
			definition.AppendLine("User=" + userName);
			definition.AppendLine("Application=" + applicationName);
			definition.AppendLine("Parameters=" + parameters);
			definition.AppendLine("Comment=" + comment);
			definition.AppendLine("Trigger=" + options.TaskTrigger);
			if (options.TaskTrigger != TaskTimeTrigger.AtLogon) {
				definition.AppendLine("StartTime=" + options.StartTime.ToString("HH:mm"));
			}
			if (options.TaskTrigger == TaskTimeTrigger.Daily) {
				definition.AppendLine("Interval=" + options.DailyInterval);
			}
			if (options.TaskTrigger == TaskTimeTrigger.Weekly) {
				definition.AppendLine("Interval=" + options.WeeklyInterval);
				definition.AppendLine("Days=" + WeekDays(options));
			}
			TaskSchedulerService.Scheduler.SaveTask(taskName, definition.ToString());
		}

		public void DeleteTask(string taskName) {
			TaskSchedulerService.Scheduler.DeleteTask(taskName);
		}

		private static string WeekDays(IReminderScheduleOptions options) {
			bool[] ticked = {options.Monday, options.Tuesday, options.Wednesday, options.Thursday, options.Friday, options.Saturday, options.Sunday};
			string[] names = {"Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday"};
			return string.Join(",", names.Where((name, day) => ticked[day]).ToArray());
		}
	}
}
