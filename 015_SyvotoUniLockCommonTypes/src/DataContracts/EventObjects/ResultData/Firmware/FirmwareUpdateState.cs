namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware
{
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.DataContracts.Enums;

	/// <summary>
	/// Progress of a firmware update; only the members marked as data members are serialized.
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class FirmwareUpdateState : IPollerEventDataContainer
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="FirmwareUpdateState" /> class.
		/// </summary>
		public FirmwareUpdateState()
		{
			// A new state starts out as NoUpdate and busy. DataOffset and Busy are not serialized,
			// so a deserialized copy gets neither of these constructor values.
			StatusNumber = SoftwareUpdateNumber.NoUpdate;
			FullSoftware = new FullSoftwareType();

			DataOffset = 0;
			Busy = true;
		}

		/// <summary>
		///     Gets or sets the oid of the object for having data to save.
		/// </summary>
		/// <value>The OID.</value>
		[DataMember]
		public long OID { get; set; }

		/// <summary>
		///     Gets or sets the status number.
		/// </summary>
		/// <value>The status number.</value>
		[DataMember]
		public SoftwareUpdateNumber StatusNumber { get; set; }

		/// <summary>
		///     Gets or sets the full software.
		/// </summary>
		/// <value>The full software.</value>
		[DataMember]
		public IFullSoftware FullSoftware { get; set; }

		/// <summary>
		///     Gets or sets the percent completed.
		/// </summary>
		/// <value>The percent completed.</value>
		[DataMember]
		public byte PercentageCompleted { get; set; }

		/// <summary>
		///     Gets or sets a value indicating whether [quick firmware update in progress].
		/// </summary>
		/// <value>
		///     <c>true</c> if [quick firmware update in progress]; otherwise, <c>false</c>.
		/// </value>
		[DataMember]
		public bool QuickFirmwareUpdateInProgress { get; set; }

		/// <summary>
		///     Gets or sets the data offset.
		/// </summary>
		/// <value>The data offset.</value>
		public uint DataOffset { get; set; }

		/// <summary>
		///     Gets or sets a value indicating whether this <see cref="FirmwareUpdateState" /> is busy.
		/// </summary>
		/// <value><c>true</c> if busy; otherwise, <c>false</c>.</value>
		public bool Busy { get; set; }

		/// <summary>
		///     Gets a value indicating whether [ready to send software].
		/// </summary>
		/// <value>
		///     <c>true</c> if [ready to send software]; otherwise, <c>false</c>.
		/// </value>
		public bool ReadyToSendSoftware
		{
			get
			{
				// Sending is allowed when there is no update, when the image is valid, or when an
				// update has started but is no longer busy.
				return StatusNumber == SoftwareUpdateNumber.NoUpdate || StatusNumber == SoftwareUpdateNumber.ImageValid || (StatusNumber == SoftwareUpdateNumber.UpdateStarted && !Busy);
			}
		}

		/// <summary>
		/// Copies from source.
		/// </summary>
		/// <param name="source">The source.</param>
		public void CopyFrom(FirmwareUpdateState source)
		{
			// key fields
			OID = source.OID;

			// other fields
			StatusNumber = source.StatusNumber;
			// Copies into the existing FullSoftware object rather than replacing it. A null source
			// throws.
			FullSoftware.CopyFrom(source.FullSoftware);
			PercentageCompleted = source.PercentageCompleted;
			QuickFirmwareUpdateInProgress = source.QuickFirmwareUpdateInProgress;
			DataOffset = source.DataOffset;
			Busy = source.Busy;
		}
	}
}
