/*
 * Base for export factories, plus the static selector that picks the concrete factory for a driver
 * setup. GetFactory switches on the setup's channel type. Most factories receive the setup and the
 * poller account, but the Nortec factory gets explicit values, the test factory gets only the
 * setup, and the Sia factory gets the poller objects finder instead. It returns null for a channel
 * type with no case, or for a Nortec channel whose setup is not ExportDriverSetupNortec, so
 * callers must check. Subclasses read the driver info, channel type and output format stored by
 * the constructor.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory
{
    public abstract class ExportFactory
    {
        protected ExportFactory(ExchangeDriverInfo driverInfo, ExportChannelType channelType, ExportOutputFormats outputFormat)
        {
            DriverInfo = driverInfo;
            ChannelType = channelType;
            OutputFormat = outputFormat;
        }

        public static IExportFactory GetFactory(ExportDriverSetup setup, IPollerObjectsFinder pollerObjectsFinder, PollerUserAccount pollerAccount)
        {
            IExportFactory factory = null;
            switch (setup.ChannelType)
            {
                case ExportChannelType.Nortec:
                    // The pattern match both checks and casts; a setup of any other type leaves
                    // factory null.
                    if (setup is ExportDriverSetupNortec nortec)
                    {
                        // The invert flag is read from the Nortec setup directly, while the OID
                        // and channel number come from setup.Info.
                        factory = new ExportFactoryNortec(nortec, nortec.InvertKeyCode, setup.Info.Oid, setup.ChannelType, setup.Info.Id.ChannelNumber);
                    }
                    break;

                case ExportChannelType.UniLockLog:
                    factory = new ExportFactoryUniLockLogExport(setup, pollerAccount);
                    break;

                case ExportChannelType.UniLockObjects:
                    factory = new ExportFactoryUniLockObjectExport(setup, pollerAccount);
                    break;

                case ExportChannelType.TransactionRegistration:
                    factory = new ExportFactoryTransactionRegistration(setup, pollerAccount);
                    break;

                // Only for testing
                case ExportChannelType.TestExport:
                    factory = new ExportFactoryTest(setup);
                    break;

                case ExportChannelType.AccessRegistration:
                    factory = new ExportFactoryAccessRegistration(setup, pollerAccount);
                    break;

                case ExportChannelType.Salto:
                    factory = new ExportFactorySalto(setup, pollerAccount);
                    break;

                case ExportChannelType.Nox:
                    factory = new ExportFactoryNox(setup, pollerAccount);
                    break;

                case ExportChannelType.Sia:
                    factory = new ExportFactorySia(setup, pollerObjectsFinder);
                    break;
            }
            return factory;
        }


        protected ExchangeDriverInfo DriverInfo { get; private set; }

        protected ExportChannelType ChannelType { get; private set; }

        protected ExportOutputFormats OutputFormat { get; private set; }

        /// <summary>
        /// False unless the setup implements IExportInvertKeyCode and has the flag set;
        /// GetNullMostSignificantBit below follows the same rule.
        /// </summary>
        protected static bool GetInverKeyCode(ExportDriverSetup setup)
        {
            return setup is IExportInvertKeyCode invertKey && invertKey.InvertKeyCode;
        }

        protected static bool GetNullMostSignificantBit(ExportDriverSetup setup)
        {
            return setup is IExportInvertKeyCode invertKey && invertKey.NullMostSignificantBit;
        }
    }
}
