using Syvoto.UniLock.Common.UnilockCommonResources;
using UnilockDataExchange = Syvoto.UniLock.Common.Types.DataExchange.Import;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.DriverInfo
{
    /// <summary>
    /// Represents the description and origin (exporter) of the OBJECT_MANAGEMENT_SERVICE import driver. To be used when working with import drivers its configuration and state
    /// </summary>
    public class ImportDriverInfoWebService : ImportDriverInfo
    {
        /// <summary>
        /// Ties this driver to OBJECT_MANAGEMENT_SERVICE, and the base Type property reports this
        /// member's int value.
        /// </summary>
        public override Types.DataExchange.Import.ImportChannelType ChannelType
        {
            get
            {
                return UnilockDataExchange.ImportChannelType.OBJECT_MANAGEMENT_SERVICE;
            }
        }
        public override string Title
        {
            get
            {
                return UnilockResources.IMPORT_CHANNEL_TITEL_WEB_SERVICE;
            }
        }
        public override string Description
        {
            get
            {
                return UnilockResources.IMPORT_CHANNEL_DESCRIPTION_WEB_SERVICE;
            }
        }
        /// <summary>
        /// ImportDriverInfoFile returns the same manual file name, so both channels share one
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
