/*
 * Describes an exchange driver as an id (exchange type plus channel number) paired with a name
 * (exchange type plus export or import channel type). It also derives a numeric object id from the
 * id. Each constructor routes through the protected id/name constructor, which computes Oid from
 * Id.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class ExchangeDriverInfo
    {
        public ExchangeDriverInfo(DataExchangeType exchangeType, ExportChannelType channelType, DataExchangeChannelNumber channelNumber)
            : this(new ExchangeDriverId(exchangeType, channelNumber), new ExchangeDriverName(exchangeType, channelType))
        {
        }

        public ExchangeDriverInfo(DataExchangeType exchangeType, ImportChannelType channelType, DataExchangeChannelNumber channelNumber)
            : this(new ExchangeDriverId(exchangeType, channelNumber), new ExchangeDriverName(exchangeType, channelType))
        {
        }

        public ExchangeDriverInfo()
            : this(new ExchangeDriverId(), new ExchangeDriverName())
        {
        }

        /// <summary>
        /// If info or either of its parts is null, a default id or name is used instead.
        /// </summary>
        protected ExchangeDriverInfo(ExchangeDriverInfo info)
            : this(info?.Id ?? new ExchangeDriverId(), info?.Name ?? new ExchangeDriverName())
        {
        }

        protected ExchangeDriverInfo(ExchangeDriverId id, ExchangeDriverName name)
        {
            Id = id;
            Name = name;
            Oid = GetOid(Id);
        }

        [DataMember]
        public ExchangeDriverId Id { get; private set; }

        [DataMember]
        public ExchangeDriverName Name { get; private set; }

        [DataMember]
        public long Oid { get; private set; }

        public static long GetOid(ExchangeDriverId id)
        {
            // Without an exchange type or a channel there is no slot, so 0 is returned instead of
            // an offset.
            if (id.ExchangeType == DataExchangeType.NONE || id.ChannelNumber == DataExchangeChannelNumber.Channel_NA)
            {
                return 0;
            }
            long baseOID = UniLockOID.GetBaseOID(UniLockObjectType.DataExchange);
            // Each exchange type gets a block of four: an exchange type value of 2 with a channel
            // value of 3 gives (2-1)*4+3 = 7 past the DataExchange base OID.
            long index = ((long)id.ExchangeType - 1) * 4 + (int)id.ChannelNumber;
            return baseOID + index;
        }
    }

}
