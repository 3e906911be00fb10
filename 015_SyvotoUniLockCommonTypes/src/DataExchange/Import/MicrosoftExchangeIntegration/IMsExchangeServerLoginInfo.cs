using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration
{
   /// <summary>
   /// Interface is for the MsExchangeServer ServerAPI login information.
   /// </summary>
   public interface IMsExchangeServerLoginInfo : IExchangeLoginInfo
   {
      /// <summary>
      ///  Get/Set ServerConfig
      /// </summary>
      [DataMember]
      MsExchangeServerConfig ServerConfig { get; set; }
   }
}
