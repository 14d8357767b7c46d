/*
 * Outcomes a load or import can report, including a network-only failure.
 */
namespace HomeAssistantLibrary
{
	public enum LoadResult
	{
		LoadAborted,
		Failed,
		FailedNetworkOnly,
		NewerVersion,
		Succeeded,
		NetworkFileMissing,
		None
	}
}
