using Syvoto.UniLock.Common.UnilockCommonResources;
using UnilockDataExchange = Syvoto.UniLock.Common.Types.DataExchange.Import;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.DriverInfo
{
    /// <summary>
    /// Represents the description and origin (exporter) of the ACTIVE_DIRECTORY import driver
    /// To be used when working with import drivers its configuration and state
    /// </summary>
    public class ImportDriverInfoActiveDirectory : ImportDriverInfo
    {
        /// <summary>
        /// Ties this driver to ACTIVE_DIRECTORY, and the base Type property reports this member's
        /// int value.
        /// </summary>
        public override Types.DataExchange.Import.ImportChannelType ChannelType
        {
            get
            {
                return UnilockDataExchange.ImportChannelType.ACTIVE_DIRECTORY;
            }
        }
        public override string Title
        {
            get
            {
                return UnilockResources.IMPORT_CHANNEL_TITEL_ACTIVE_DIRECTORY;
            }
        }
        public override string Description
        {
            get
            {
                return UnilockResources.IMPORT_CHANNEL_DESCRIPTION_ACTIVE_DIRECTORY;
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
                return "Manual-Integration-Active-Directory.pdf";
            }
        }
    }
}
