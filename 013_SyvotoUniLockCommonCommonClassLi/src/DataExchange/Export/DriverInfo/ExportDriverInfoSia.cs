/*
 * Describes the SIA export channel that ExchangeDriverInfoFactory returns for
 * ExportChannelType.Sia, overriding the four virtual members of ExportDriverInfo.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export.DriverInfo
{
    /// <summary>
    /// With no access modifier the class is internal; code outside this assembly gets it only as
    /// IExchangeDriverInfo through the factory.
    /// </summary>
    class ExportDriverInfoSia : ExportDriverInfo
    {
        public override ExportChannelType ChannelType
        {
            get { return ExportChannelType.Sia; }
        }

        public override string Title
        {
            get { return UnilockResources.EXPORT_CHANNEL_TITEL_SIA; }
        }

        public override string Description
        {
            get { return UnilockResources.EXPORT_CHANNEL_DESCRIPTION_SIA; }
        }

        public override string UserManual
        {
            get { return "Manual-Eksport-Logninger-SIA-DCS.pdf"; }
        }
    }
}
