namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware
{
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.DataContracts.Enums;

	/// <summary>
	/// Modem status counters as reported by the device.
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class GsmStatus
	{
		/// <summary>
		///     Gets or sets the status of the modul.
		/// </summary>
		/// <value>The status of the modul.</value>
		[DataMember]
		public GSMModuleStatus ModulStatus { get; set; }

		/// <summary>
		///     Gets or sets the GSM fall out.
		/// </summary>
		/// <value>The GSM fall out.</value>
		[DataMember]
		public ushort GsmFallOut { get; set; }

		/// <summary>
		///     Gets or sets the GSM restarts.
		/// </summary>
		/// <value>The GSM restarts.</value>
		[DataMember]
		public ushort GsmRestarts { get; set; }

		/// <summary>
		/// Gets or sets the gsm on time.
		/// </summary>
		/// <value>The gsm on time.</value>
		[DataMember]
		public uint GsmOnTime { get; set; }

		/// <summary>
		/// Gets or sets the sms buffer size.
		/// </summary>
		/// <value>The sms buffer size.</value>
		[DataMember]
		public byte SmsBufferSize { get; set; }

		/// <summary>
		/// Unread sms.
		/// </summary>
		[DataMember]
		public byte UnreadSmsCount { get; set; }
	}
}
