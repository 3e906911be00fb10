namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware
{
	using System.Runtime.Serialization;

	using Syvoto.SharedLibrary.Interfaces;

	/// <summary>
	/// Represents data counter values for a Counter unit.
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class DataCounterUnit : ICopyable<DataCounterUnit>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DataCounterUnit"/> class.
		/// </summary>
		public DataCounterUnit()
		{
			Bytes = new DataCounter();
			Packets = new DataCounter();
		}

		/// <summary>
		/// Gets or sets the bytes counter.
		/// </summary>
		/// <value>The bytes counter.</value>
		[DataMember]
		public DataCounter Bytes { get; set; }

		/// <summary>
		/// Gets or sets the packets counter.
		/// </summary>
		/// <value>The packets counter.</value>
		[DataMember]
		public DataCounter Packets { get; set; }

		/// <summary>
		/// Copies from source.
		/// </summary>
		/// <param name="source">The source.</param>
		public void CopyFrom(DataCounterUnit source)
		{
			// A null source leaves both counters as they were.
			if (source != null)
			{
				Bytes.CopyFrom(source.Bytes);
				Packets.CopyFrom(source.Packets);
			}
		}
	}
}
