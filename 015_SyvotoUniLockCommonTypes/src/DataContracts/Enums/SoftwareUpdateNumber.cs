using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// This enum has no DataContract attribute, so the EnumMember marks depend on how it gets
	/// serialized elsewhere. The values 0 to 6 are explicit.
	/// </summary>
	public enum SoftwareUpdateNumber
	{
		[EnumMember]
		Unknown = 0,
		[EnumMember]
		NoUpdate = 1,
		[EnumMember]
		UpdateStarted = 2,
		[EnumMember]
		TransferDone = 3,
		[EnumMember]
		ImageValid = 4,
		[EnumMember]
		FileNotFound = 5,
		[EnumMember]
		InstallingFirmware = 6,
		[EnumMember]
		SwUpdateIdle = 7,
		[EnumMember]
		GenericError = 8,
		[EnumMember]
		Failed = 9,
		SwUpdateNone = NoUpdate,
		SwUpdateInProgress = UpdateStarted,
		UploadInProgress = UpdateStarted,
		SwUpdateCheckingChecksum = TransferDone,
		Completed = ImageValid
	}
}
