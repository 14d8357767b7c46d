/*
 * Outcomes of a save, or of a close that may need a save.
 */
namespace HomeAssistantLibrary
{
	public enum SaveCloseResult
	{
		CloseCanceled,
		SaveSkipped,
		SaveAborted,
		NoSaveRequired,
		Failed,
		FailedNetworkOnly,
		Succeeded
	}
}
