/*
 * Creates import setups. Create casts the stored channel type number to ImportChannelType and
 * passes the setup info to the matching setup class's static Create, so each class reads only the
 * items it needs. Any value without a case, such as None or an unknown number, falls back to the
 * plain ImportDriverSetup, which keeps only the channel number.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
    public class ImportDriverSetupFactory : ExchangeDriverSetupFactoryBase
    {
        /// <summary>
        /// Tells the base factory that it produces import setups.
        /// </summary>
        public ImportDriverSetupFactory()
            : base(DataExchangeType.Import)
        {
        }

        public override ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            // The cast is unchecked, so an int with no named member still reaches the default
            // branch.
            switch ((ImportChannelType)setupInfo.DataExchange.ChannelType)
            {
                // A WebService channel is served by the stream setup.
                case ImportChannelType.WebService:
                    return ImportDriverSetupStream.Create(setupInfo);
                case ImportChannelType.File:
                    return ImportDriverSetupFile.Create(setupInfo);

                case ImportChannelType.MsExchangeServer:
                    return ImportDriverSetupMsExchangeServer.Create(setupInfo);
                case ImportChannelType.Conventus:
                    return ImportDriverSetupConventus.Create(setupInfo);
                case ImportChannelType.Winkas:
                    return ImportDriverSetupWinkas.Create(setupInfo);
                case ImportChannelType.ActiveDirectory:
                    return ImportDriverSetupActiveDirectory.Create(setupInfo);
                case ImportChannelType.Pronestor:
                    return ImportDriverSetupPronestor.Create(setupInfo);
                default:
                    // The fallback setup is inactive and has channel type None.
                    return ImportDriverSetup.Create(setupInfo);
            }
        }
    }
}
