/*
 * Describes the Salto export channel returned for ExportChannelType.Salto. Its overrides supply
 * the Type through ChannelType, a resource title and description, and a manual file name;
 * GetCompleteName is inherited and uses this title.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export.DriverInfo
{
    public class ExportDriverInfoSalto : ExportDriverInfo
    {
        public override ExportChannelType ChannelType
        {
            get { return ExportChannelType.Salto; }
        }

        public override string Title
        {
            get { return UnilockResources.EXPORT_CHANNEL_TITEL_SALTO; }
        }

        public override string Description
        {
            get { return UnilockResources.EXPORT_CHANNEL_DESCRIPTION_SALTO; }
        }

        public override string UserManual
        {
            get { return "Manual-Integration-Salto-Adgangskontrol.pdf"; }
        }
    }
}
