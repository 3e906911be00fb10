namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware
{
	using System.Runtime.Serialization;

	using Syvoto.SharedLibrary.Interfaces;

	/// <summary>
	///     Represents counter values for an UniLock.
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class DataCounters : ICopyable<DataCounters>
	{
		public DataCounters()
		{
			ToPc = new ChannelDataCounters();
			ToDevices = new ChannelDataCounters();
		}

		/// <summary>
		///     Gets or sets the data to PC.
		/// </summary>
		/// <value>The data to PC.</value>
		[DataMember]
		public ChannelDataCounters ToPc { get; set; }
		/// <summary>
		///     Gets or sets the devices to PC.
		/// </summary>
		/// <value>The devices to PC.</value>
		[DataMember]
		public ChannelDataCounters ToDevices { get; set; }

		/// <summary>
		///     Copies from source.
		/// </summary>
		/// <param name="source">The source.</param>
		public void CopyFrom(DataCounters source)
		{
			// A null source leaves the current counters as they were.
			if (source != null)
			{
				ToPc.CopyFrom(source.ToPc);
				ToDevices.CopyFrom(source.ToDevices);
			}
		}
	}
}
