namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
   /// <summary>
   /// Interface for the log handler
   /// </summary>
   public interface IWinkasNotification
   {
      /// <summary>
      /// Description of the log
      /// </summary>
      string Description { get; }
   }
}
