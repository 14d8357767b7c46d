using System;

namespace WELBELIX.TaskScheduler
{
    using System;

    /// <summary>
    /// Defines the TaskTimeTriggers that can be specified for tasks
    /// </summary>
    public enum TaskTimeTrigger
    {
        /// <summary>
        /// The task will be triggered on a weekly basis
        /// </summary>
        Weekly = 2,
        /// <summary>
        /// The task will be triggered on a daily basis
        /// </summary>
        Daily = 1,
        /// <summary>
        /// The task will be triggered upon user logon
        /// </summary>
        AtLogon = 7
    }

    /// <summary>
    /// Schedule options for reminder tasks
    /// </summary>
    public interface IReminderScheduleOptions
    {
        /// <summary>
        /// Should a schedule be used for the reminder task
        /// </summary>
        bool UseReminderSchedule { get; set; }
        /// <summary>
        /// Gets/Sets the TaskTimeTrigger for the task being saved/updated
        /// </summary>
        TaskTimeTrigger TaskTrigger { get; set; }
        /// <summary>
        /// Gets/Sets the task start time for the task being saved/updated
        /// </summary>
        DateTime StartTime { get; set; }
        /// <summary>
        /// Gets/Sets the days in between daily triggers
        /// </summary>
        int DailyInterval { get; set; }
        /// <summary>
        /// Gets/Sets the weeks in between weekly triggers
        /// </summary>
        int WeeklyInterval { get; set; }
        /// <summary>
        /// Should the task trigger on Monday's
        /// </summary>
        bool Monday { get; set; }
        /// <summary>
        /// Should the task trigger on Tuesday's
        /// </summary>
        bool Tuesday { get; set; }
        /// <summary>
        /// Should the task trigger on Wednesday's
        /// </summary>
        bool Wednesday { get; set; }
        /// <summary>
        /// Should the task trigger on Thursday's
        /// </summary>
        bool Thursday { get; set; }
        /// <summary>
        /// Should the task trigger on Friday's
        /// </summary>
        bool Friday { get; set; }
        /// <summary>
        /// Should the task trigger on Saturday's
        /// </summary>
        bool Saturday { get; set; }
        /// <summary>
        /// Should the task trigger on Sunday's
        /// </summary>
        bool Sunday { get; set; }
    }
}
