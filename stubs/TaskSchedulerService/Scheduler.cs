// Stand-in for the Windows Task Scheduler service, which these machines lack: it keeps each
// scheduled task as a text file named after the task in its Tasks folder, where a try can read
// it, and runs nothing.
using System;
using System.IO;

namespace TaskSchedulerService
{
	public static class Scheduler
	{
		/// <summary>
		/// The folder that holds the tasks: TaskScheduler/Tasks under the local application data.
		/// </summary>
		public static string TasksFolder
		{
			get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler"), "Tasks"); }
		}

		public static void Start()
		{
			Directory.CreateDirectory(TasksFolder);
		}

		/// <summary>
		/// Creates the task or replaces the one of that name.
		/// </summary>
		public static void SaveTask(string taskName, string definition)
		{
			File.WriteAllText(TaskFile(taskName), definition);
		}

		public static void DeleteTask(string taskName)
		{
			File.Delete(TaskFile(taskName));
		}

		private static string TaskFile(string taskName)
		{
			if (!Directory.Exists(TasksFolder))
			{
				throw new InvalidOperationException("The task scheduler service is not running.");
			}
			return Path.Combine(TasksFolder, taskName + ".job");
		}
	}
}
