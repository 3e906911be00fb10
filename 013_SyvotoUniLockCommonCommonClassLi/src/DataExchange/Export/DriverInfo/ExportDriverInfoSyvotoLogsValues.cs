using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export.DriverInfo
{
    /// <summary>
    /// Describes the log export channel; the factory returns it for
    /// ExportChannelType.SyvotoLogsValues. UserManual is a file name only, not a path.
    /// </summary>
    public class ExportDriverInfoSyvotoLogsValues : ExportDriverInfo
    {
        public override ExportChannelType ChannelType
        {
            get { return ExportChannelType.SyvotoLogsValues; }
        }

        public override string Title
        {
            get { return UnilockResources.EXPORT_CHANNEL_TITEL_LOGS; }
        }

        public override string Description
        {
            get { return UnilockResources.EXPORT_CHANNEL_DESCRIPTION_LOGS; }
        }

        public override string UserManual
        {
            get { return "Manual-Eksport-Logninger.pdf"; }
        }
    }
}
