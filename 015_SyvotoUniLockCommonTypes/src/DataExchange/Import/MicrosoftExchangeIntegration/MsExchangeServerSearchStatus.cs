using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration
{
   /// <summary>
   /// Enum class
   /// </summary>
   [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
   public enum MsExchangeServerSearchStatus
   {
      /// <summary>
      /// Unknown error.
      /// </summary>
      [EnumMember] Unknown = 0,
      /// <summary>
      /// Searching status.
      /// </summary>
      [EnumMember] Searching = 1,
      /// <summary>
      /// Success status.
      /// </summary>
      [EnumMember] Success = 2,
      /// <summary>
      /// Failed status.
      /// </summary>
      [EnumMember] Failed = 3,
      // Other spellings that callers use for the members above.
      NotSet = Unknown,
      OK = Success,
   }
}
