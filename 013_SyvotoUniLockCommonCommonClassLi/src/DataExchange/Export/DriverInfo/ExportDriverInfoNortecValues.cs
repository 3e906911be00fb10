/*
 * Describes the Nortec values export channel, which ExchangeDriverInfoFactory returns for
 * ExportChannelType.NortecValues. Overriding ChannelType sets the inherited Type, and the title
 * and description come from resources.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export.DriverInfo
{
    public class ExportDriverInfoNortecValues : ExportDriverInfo
    {
        public override ExportChannelType ChannelType
        {
            get { return ExportChannelType.NortecValues; }
        }

        public override string Title
        {
            get { return UnilockResources.EXPORT_CHANNEL_TITEL_NORTEC; }
        }

        public override string Description
        {
            get { return UnilockResources.EXPORT_CHANNEL_DESCRIPTION_NORTEC; }
        }

        public override string UserManual
        {
            // Replaces the base class's null with a manual file name.
            get { return "Manual-Eksport-Nortec-vaskerisystem.pdf"; }
        }
    }   
}
