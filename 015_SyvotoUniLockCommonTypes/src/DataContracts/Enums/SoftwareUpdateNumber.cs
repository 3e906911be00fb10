/*
 * Stages of a software update, numbered 0 to 6 in order, followed by outcome codes 8, 9, 10, 12
 * and 14. The remaining names are aliases that reuse the stage numbers.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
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
		// Values that callers use and the list above lacks; the device status bytes 1-3 (see KLVBase) keep their numbers.
		[EnumMember]
		CodeImageIsValid = ImageValid,
		/// <summary>
		/// Completed is 8 and is not TransferDone (3), which TransferComplete names. No member has
		/// the value 7, 11 or 13.
		/// </summary>
		[EnumMember]
		Completed = 8,
		[EnumMember]
		Failed = 9,
		[EnumMember]
		GenericError = 10,
		[EnumMember]
		InstallationInitiated_FC30 = InstallingFirmware,
		[EnumMember]
		OK = 12,
		[EnumMember]
		SwUpdateCheckingChecksum = TransferDone,
		[EnumMember]
		SwUpdateIdle = 14,
		[EnumMember]
		SwUpdateInProgress = UpdateStarted,
		[EnumMember]
		SwUpdateNone = NoUpdate,
		[EnumMember]
		TransferComplete = TransferDone,
		[EnumMember]
		UpdatingImage = InstallingFirmware,
		[EnumMember]
		UploadInProgress = UpdateStarted,
		[EnumMember]
		Valid = ImageValid,
		[EnumMember]
		ValidatingUpdate = TransferDone,
	}
}
