/*
 * Describes an import channel that the base class registers as ImportChannelType.WebService and
 * that stores nothing beyond the channel number and active flag. Create reads those two values
 * from the exchange setup info, and Clone copies them into a new instance.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
    [DataContract(Namespace = Globals.ExchangeDataContractNamespace)]
    public class ImportDriverSetupStream : ImportDriverSetup
    {
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            return new ImportDriverSetupStream(setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive);
        }

        public ImportDriverSetupStream(DataExchangeChannelNumber channelNumber, bool active)
            : base(ImportChannelType.WebService, channelNumber, active) { }

        /// <summary>
        /// Defaults to an inactive setup on an unknown channel.
        /// </summary>
        public ImportDriverSetupStream() : this(DataExchangeChannelNumber.Unknown, false) { }

        public override IExchangeDriverSetup Clone()
        {
            return new ImportDriverSetupStream(Info.Id.ChannelNumber, Active);
        }
    }
}
