/*
 * Identifies an exchange driver by its exchange type and channel number as a serializable data
 * contract. The parameterless constructor sets both parts to Unknown, and the setters are private.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    [DataContract(Namespace = Namespaces.DataContracts_2010_02_03)]
    public class ExchangeDriverId
    {
		public ExchangeDriverId(DataExchangeType exchangeType, DataExchangeChannelNumber channelNumber)
		{
			ExchangeType = exchangeType;
			ChannelNumber = channelNumber;
		}


		public ExchangeDriverId() : this(DataExchangeType.Unknown, DataExchangeChannelNumber.Unknown) { }
		

		[DataMember]
		public DataExchangeType ExchangeType { get; private set; }


        [DataMember]
        public DataExchangeChannelNumber ChannelNumber { get; private set; }
    }
}
