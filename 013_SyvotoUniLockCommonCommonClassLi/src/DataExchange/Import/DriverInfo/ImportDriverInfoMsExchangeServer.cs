using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.DataExchange.Import;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.DriverInfo
{
    /// <summary>
    /// Represents the description and origin (exporter) of the MS_EXCHANGE_SERVER import driver
    /// To be used when working with import drivers its configuration and state
    /// </summary>
    public class ImportDriverInfoMsExchangeServer : ImportDriverInfo
    {
        /// <summary>
        /// Ties this driver to MS_EXCHANGE_SERVER, and the base Type property reports this member's
        /// int value.
        /// </summary>
        public override ImportChannelType ChannelType
        {
            get
            {
                return ImportChannelType.MS_EXCHANGE_SERVER;
            }
        }
        public override string Title
        {
            get
            {
                return UnilockResources.IMPORT_CHANNEL_TITEL_MS_EXCHANGE_SERVER;
            }
        }
        public override string Description
        {
            get
            {
                return UnilockResources.IMPORT_CHANNEL_DESCRIPTION_MS_EXCHANGE_SERVER;
            }
        }
        /// <summary>
        /// Only a file name is returned, with no folder. The base class returns null when there is
        /// no manual.
        /// </summary>
        public override string UserManual
        {
            get
            {
                return "Manual-Import-Outlook-Kalender.pdf";
            }
        }

    }
}
