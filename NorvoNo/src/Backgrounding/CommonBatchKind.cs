/*
 * Numbering starts at one, so a default zero matches no member.
 */
namespace NorvoNo.Backgrounding
{
	public enum CommonBatchKind
    {
		Sync = 1,
		SaveBusinessCards,
		SaveFiles,
		DeviceRegistration,
		SaveRecords,
		FilterIndex,
		DeviceRegistrationSettings
	}
}
