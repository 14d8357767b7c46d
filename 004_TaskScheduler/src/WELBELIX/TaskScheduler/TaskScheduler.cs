namespace WELBELIX.TaskScheduler {
	/// <summary>
	/// Carries no state or members, so constructing it has no effect beyond allocation.
	/// </summary>
	public class TaskScheduler {
		public TaskScheduler() {
		}
	}
}
