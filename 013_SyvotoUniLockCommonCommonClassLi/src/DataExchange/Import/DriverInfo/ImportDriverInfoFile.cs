using Syvoto.UniLock.Common.UnilockCommonResources;
using UnilockDataExchange = Syvoto.UniLock.Common.Types.DataExchange.Import;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.DriverInfo
{
    /// <summary>
    /// Represents the description and origin (exporter) of the XmlImport import driver
    /// To be used when working with import drivers its configuration and state
    /// </summary>
    public class ImportDriverInfoFile : ImportDriverInfo
    {
        /// <summary>
        /// Ties this driver to FILE, and the base Type property reports this member's int value.
        /// </summary>
        public override Types.DataExchange.Import.ImportChannelType ChannelType
        {
            get
            {
                return UnilockDataExchange.ImportChannelType.FILE;
            }
        }
        public override string Title
        {
            get
            {
                return UnilockResources.IMPORT_CHANNEL_TITEL_FILE;
            }
        }
        public override string Description
        {
            get
            {
                return UnilockResources.IMPORT_CHANNEL_DESCRIPTION_FILE;
            }
        }

        /// <summary>
        /// ImportDriverInfoWebService returns the same manual file name, so both channels share one
        /// manual.
        /// </summary>
        public override string UserManual
        {
            get
            {
                return "Manual-Import-Objekter.pdf";
            }
        }

    }
}
