/*
 * Chooses the concrete export setup class by casting the stored ChannelType to ExportChannelType
 * and calling that class's static Create with the same setupInfo. A channel type without its own
 * case falls to ExportDriverSetupFile.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

    public class ExportDriverSetupFactory : ExchangeDriverSetupFactoryBase
    {
        /// <summary>
        /// Tells the base factory that this factory serves DataExchangeType.Export.
        /// </summary>
        public ExportDriverSetupFactory()
            : base( DataExchangeType.Export )
        {
        }

        public override ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            switch ((ExportChannelType) setupInfo.DataExchange.ChannelType)
            {
                case ExportChannelType.Nortec:               return ExportDriverSetupNortec.Create(setupInfo);
                case ExportChannelType.UniLockLog:           return ExportDriverSetupUniLockLogs.Create(setupInfo);
                case ExportChannelType.UniLockObject:        return ExportDriverSetupUniLockObjects.Create(setupInfo);
                case ExportChannelType.TransactionRegistration: return ExportDriverSetupTransaction.Create(setupInfo);
                case ExportChannelType.AccessRegistration:   return ExportDriverSetupAccessRegistration.Create(setupInfo);
                case ExportChannelType.Salto:                return ExportDriverSetupSalto.Create(setupInfo);
                case ExportChannelType.Nox:                  return ExportDriverSetupNox.Create(setupInfo);
                case ExportChannelType.Sia:                  return ExportDriverSetupSia.Create(setupInfo);

                // Also catches int values that match no ExportChannelType member, because the cast
                // above does not validate them.
                default:                                     return ExportDriverSetupFile.Create(setupInfo);
            }
        }
    }
}
