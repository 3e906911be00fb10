/*
 * Describes the transaction-registration export channel, which ExchangeDriverInfoFactory returns
 * for ExportChannelType.TransactionRegistration. ChannelType feeds the inherited Type, the title
 * and description come from resources, and GetCompleteName uses this title.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export.DriverInfo
{
    public class ExportDriverInfoTransactionRegistration : ExportDriverInfo
    {
        public override ExportChannelType ChannelType
        {
            get { return ExportChannelType.TransactionRegistration; }
        }

        public override string Title
        {
            get { return UnilockResources.EXPORT_CHANNEL_TITEL_TRANSACTION_REGISTRATION; }
        }

        public override string Description
        {
            get { return UnilockResources.EXPORT_CHANNEL_DESCRIPTION_TRANSACTION_REGISTRATION; }
        }

        public override string UserManual
        {
            // Replaces the base class's null with a manual file name.
            get { return "Manual-Transaktionsregistrering.pdf"; }
        }
    }    
}
