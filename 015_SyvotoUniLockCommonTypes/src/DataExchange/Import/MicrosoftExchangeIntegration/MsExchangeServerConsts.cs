namespace Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration
{
   /// <summary>
   /// MsExchangeServer constants
   /// </summary>
   public static class MsExchangeServerConsts
   {
      /// <summary>
      /// 365 Exchange Server Uri
      /// </summary>
      public const string EXCHANGE_365_SERVER_URI = "https://outlook.office365.com/EWS/exchange.asmx";
   }
}
