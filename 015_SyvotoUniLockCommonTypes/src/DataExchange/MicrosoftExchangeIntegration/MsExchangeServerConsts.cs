/*
 * Holds the Exchange Web Services endpoint address for Exchange Online (Microsoft 365).
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.MicrosoftExchangeIntegration
{
    public static class MsExchangeServerConsts
    {
        public const string EXCHANGE_365_SERVER_URI = "https://outlook.office365.com/EWS/exchange.asmx";
    }
}
