/*
 * Picks the export or import setup factory for a DataExchangeType, creating each one on first
 * request and reusing it on later calls to the same ExchangeDriverSetupFactory instance.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public class ExchangeDriverSetupFactory
    {
        private ExportDriverSetupFactory m_ExportDriverSetupFactory = null;
        private ImportDriverSetupFactory m_ImportDriverSetupFactory = null;

        public IExchangeDriverSetupFactory Get(DataExchangeType exchangeType)
        {
            switch (exchangeType)
            {
                case DataExchangeType.Export: return GetExportDriverSetupFactory();
                case DataExchangeType.Import: return GetImportDriverSetupFactory();
                // Any value other than Export or Import throws ArgumentOutOfRangeException.
                default: throw new System.ArgumentOutOfRangeException(string.Format("Type = {0}", exchangeType));
            }
        }

        private ExportDriverSetupFactory GetExportDriverSetupFactory()
        {
            // The ?? assignment builds the factory only while the field is still null, then
            // returns the stored one.
            return m_ExportDriverSetupFactory ?? (m_ExportDriverSetupFactory = new ExportDriverSetupFactory());
        }

        private ImportDriverSetupFactory GetImportDriverSetupFactory()
        {
            return m_ImportDriverSetupFactory ?? (m_ImportDriverSetupFactory = new ImportDriverSetupFactory());
        }
    }
}
