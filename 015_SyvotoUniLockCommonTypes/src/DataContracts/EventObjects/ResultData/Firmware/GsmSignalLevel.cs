/*
 * Holds GSM signal data with no logic: two byte levels and five ushort statistics counters, each
 * marked DataMember so it travels in the serialized contract.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware
{
	using System.Runtime.Serialization;

	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class GsmSignalLevel
	{
		[DataMember]
		public byte CurrentSignalLevel { get; set; }

		[DataMember]
		public byte AverageSignalLevel { get; set; }

		/// <summary>
		/// Each counter is a ushort, so it holds 0 to 65535.
		/// </summary>
		[DataMember]
		public ushort StatInterval_00_04 { get; set; }

		[DataMember]
		public ushort StatInterval_05_10 { get; set; }

		[DataMember]
		public ushort StatInterval_11_15 { get; set; }

		[DataMember]
		public ushort StatInterval_16_20 { get; set; }

		[DataMember]
		public ushort StatInterval_21_31 { get; set; }
	}
}
