using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export.DriverInfo
{
    /// <summary>
    /// Describes the object export channel; the factory returns it for
    /// ExportChannelType.SyvotoObjects. UserManual is a file name only, not a path.
    /// </summary>
    public class ExportDriverInfoSyvotoObjects : ExportDriverInfo
    {
        public override ExportChannelType ChannelType
        {
            get { return ExportChannelType.SyvotoObjects; }
        }

        public override string Title
        {
            get { return UnilockResources.EXPORT_CHANNEL_TITEL_OBJECTS; }
        }

        public override string Description
        {
            get { return UnilockResources.EXPORT_CHANNEL_DESCRIPTION_OBJECTS; }
        }

        public override string UserManual
        {
            get { return "Manual-Eksport-Objekter.pdf"; }
        }
    }
}
