using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration
{
   /// <summary>
   /// Enum class.
   /// </summary>
   [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
   public enum MsExchangeServerConfig
   {
      /// <summary>
      /// The system is located on the local network.
      /// </summary>
      [EnumMember] Local = 1,
      /// <summary>
      /// The system is located on the online network.
      /// </summary>
      [EnumMember] Online = 2,
      // Other spellings and values that callers use.
      ExchangeOnline = Online,
      [EnumMember]
      None = 0,
      OnPremises = Local,
   }
}
