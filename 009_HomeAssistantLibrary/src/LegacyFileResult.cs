/*
 * Possible results about a legacy file: yes, no, unauthorized shared access, missing, or failed.
 */
namespace HomeAssistantLibrary {
	public enum LegacyFileResult {
		Yes,
		No,
		UnauthorizedSharedAccess,
		DoesNotExist,
		Failed
	}
}
