/*
 * Base for setup factories: each subclass fixes its DataExchangeType when constructed and
 * implements Create to build an ExchangeDriverSetup from ExchangeDriverSetupInfo.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public abstract class ExchangeDriverSetupFactoryBase : IExchangeDriverSetupFactory
    {
        protected ExchangeDriverSetupFactoryBase(DataExchangeType exchangeType)
        {
            ExchangeType = exchangeType;
        }

        public abstract ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo);

        public DataExchangeType ExchangeType { get; private set; }
    }
}
