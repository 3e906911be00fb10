/*
 * Describes the Winkas import channel by overriding ChannelType, Title, Description and UserManual
 * of ImportDriverInfo. ExchangeDriverInfoFactory returns it for ImportChannelType.Winkas, and
 * ExchangeExternalResourceNaming pairs that type with the WINKAS_RESOURCES text.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.DriverInfo
{
    public class ImportDriverInfoWinkas : ImportDriverInfo
    {
        public override ImportChannelType ChannelType
        {
            get { return ImportChannelType.Winkas; }
        }

        public override string Title
        {
            get { return UnilockResources.IMPORT_CHANNEL_TITEL_WINKAS; }
        }

        public override string Description
        {
            get { return UnilockResources.IMPORT_CHANNEL_DESCRIPTION_WINKAS; }
        }

        public override string UserManual
        {
            get { return "Manual-Integration-WinKAS.pdf"; }
        }
    }
}
