/*
 * Describes the access-registration export channel, which ExchangeDriverInfoFactory returns for
 * ExportChannelType.AccessRegistration. Overriding ChannelType makes the inherited Type return
 * that value, and the title and description come from resources.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export.DriverInfo
{
    public class ExportDriverInfoAccessRegistration : ExportDriverInfo
    {
        public override ExportChannelType ChannelType
        {
            get { return ExportChannelType.AccessRegistration; }
        }

        public override string Title
        {
            get { return UnilockResources.EXPORT_CHANNEL_TITEL_ACCESS_REGISTRATION; }
        }

        public override string Description
        {
            get { return UnilockResources.EXPORT_CHANNEL_DESCRIPTION_ACCESS_REGISTRATION; }
        }

        public override string UserManual
        {
            // Unlike the base class, which returns null, this channel names a manual file.
            get { return "Manual-Adgangsregistrering.pdf"; }
        }
    }
}
