/*
 * Three outcomes a backup operation can report: succeeded, failed or skipped.
 */
namespace HomeAssistantLibrary {
	public enum BackupResult {
		Succeeded,
		Failed,
		Skipped
	}
}
